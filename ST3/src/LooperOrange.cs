/*
 * Defines an enemy that waits on its starting square, turning to face players, and charges along a
 * row or column once a grounded player lines up exactly with that square. move() runs every tick:
 * it handles hits, then runs either the slow idle timer, which only animates, or the fast charge,
 * which advances through changeLocation and snaps to the grid at each square boundary.
 * collisionAction() reverses the charge on contact. squareCount ends the charge on the third
 * square boundary at which the enemy sits on startingLocation. reset() clears attacking and
 * squareCount, so a reused instance starts idle.
 */
#region Using Directives

using System;
using System.Drawing;

#endregion


namespace ST3
{
    public class LooperOrange : Enemy1x1
    {
        #region Fields

        private bool attacking; 		// Is Attacking by chasing a Player
        /// <summary>
        /// Counts square boundaries during a charge at which the enemy sits exactly on
        /// startingLocation; when it reaches 3 the charge ends.
        /// </summary>
        private uint squareCount;
        
        #endregion
        
        
        #region Constructors

        public LooperOrange(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2f;
			collisionType = Collision.Enemy_Half_Heart;
			giveHeart = 0.04f;
			giveStar = 0.20f;
            textureOffset = 1;
            movingDirection = Direction.Down;
		}
        
		#endregion
        
        
        #region Methods

        public override void reset()
        {
			base.reset();
            Health = 2f;
            attacking = false;
            squareCount = 0;
        }


        protected override void move()
        {
            // Check if being hit
            if (hit == true)
            {
                enemyHit();
            }

            // Long Stall Time
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // Moving Slowly
                if (!attacking)
                {
                    // In the idle phase distanceMoved only drives the animation: movementValue is
                    // not set and changeLocation is not called, so the enemy stays put. With
                    // desiredDistance 32 and elapsedTime 0.1, each tick adds about 0.91.
                    distanceMoved += desiredDistance * Game.elapsedTime / (float)3.500;

                    // Each player re-aims the facing, so when nobody lines up, the last player in
                    // AllPlayers decides the direction; the loop breaks as soon as one player
                    // triggers a charge.
                    foreach (Player player in Game.AllPlayers)
                    {
                        PointF distance = new PointF();
                        // Distances are taken on truncated integer coordinates, and a tie
                        // (distance.Y equal to distance.X) favours the horizontal axis.
                        distance.X = Math.Abs((int)startingLocation.X - (int)player.boundingBox.min.X);
                        distance.Y = Math.Abs((int)startingLocation.Y - (int)player.boundingBox.min.Y);

                        if (distance.Y <= distance.X)
                        {
                            if (player.boundingBox.min.X > startingLocation.X)
                            {
                                movingDirection = Direction.Right;
                            }
                            else
                            {
                                movingDirection = Direction.Left;
                            }
                        }
                        else
                        {
                            if (player.boundingBox.min.Y > startingLocation.Y)
                            {
                                movingDirection = Direction.Up;
                            }
                            else
                            {
                                movingDirection = Direction.Down;
                            }
                        }

                        // Make sure that the player is at the same location if moving Vertical
                        if (!player.isJumping)
                        {
                            if (movingDirection == Direction.Up || movingDirection == Direction.Down)
                            {
                                // This is an exact float comparison: for a vertical charge the
                                // player's box must start on the same column as startingLocation,
                                // not merely overlap it.
                                if (player.boundingBox.min.X == startingLocation.X)
                                {
                                    // checkAllCollisions runs before the charge so that collision
                                    // holds a fresh result for the first square. Zeroing
                                    // distanceMoved makes the charge's first tick count as a
                                    // square boundary.
                                    checkAllCollisions();
                                    attacking = true;
                                    distanceMoved = 0.0f;
                                }
                            }
                            else if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                            {
                                if (player.boundingBox.min.Y == startingLocation.Y)
                                {
                                    checkAllCollisions();
                                    attacking = true;
                                    distanceMoved = 0.0f;
                                }
                            }
                        }
                        if (attacking)
                        { break; }
                    }

                    // Wraps the idle timer once it passes a full square, so the two-frame
                    // animation keeps cycling.
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0.0f;
                    }
                }


                // Moving Quickly to Attack
                if (attacking)
                {
                    // The enemy is grid-aligned only when distanceMoved is 0, so the position
                    // check and the bounce happen only at square boundaries.
                    if (distanceMoved == 0.0f)
                    {
                        // The charge begins at startingLocation with distanceMoved 0, so the very
                        // first tick already counts 1. Reaching 3 therefore means the enemy was
                        // found back on its start at two later boundaries.
                        if (boundingBox.min.X == startingLocation.X && boundingBox.min.Y == startingLocation.Y)
                        {
                            squareCount++;
                        }

                        if (collision != Collision.None)
                        {
                            collisionAction();
                        }
                    }


                    if (squareCount != 3)
                    {
                        // Each charge square takes 0.650 time units instead of the idle 3.500,
                        // about 5.4 times faster.
                        distanceMoved += desiredDistance * Game.elapsedTime / (float)0.650;
                        movementValue = desiredDistance * Game.elapsedTime / (float)0.650;
                        if (distanceMoved > desiredDistance)
                        {
                            // Trims the overshoot so the total travelled equals desiredDistance.
                            // For example, with desiredDistance 32, distanceMoved 30 and a step of
                            // 4, distanceMoved becomes 34 and movementValue becomes 4 - 2 = 2.
                            movementValue -= distanceMoved - desiredDistance;
                            // Movement is skipped while collision is set or onTile is true, so the
                            // enemy stays in place until collisionAction turns it at the next
                            // boundary.
                            if (collision == Collision.None && !onTile)
                            {
                                changeLocation();
                            }
                            distanceMoved = 0.0f;
                            // Adding 0.1 before truncating keeps float drift from losing a pixel:
                            // 63.95 becomes 64, not 63.
                            Location.X = (int)(Location.X + 0.1f);
                            Location.Y = (int)(Location.Y + 0.1f);
                            snapToGrid();

                        }
                        else if (collision == Collision.None && !onTile)
                        {
                            changeLocation();
                        }
                    }
                    else        // Square Count equals the Max
                    {
                        // Ends the charge on the same tick; because attacking is now false, the
                        // idle branch resumes on the next tick.
                        squareCount = 0;
                        attacking = false;
                    }
                }


                // With 32 as the square length, the first half of each square (up to 16) shows
                // frame direction * 2 and the second half shows direction * 2 + 1.
                if (distanceMoved <= 32 * 0.5f)
                {
                    textureOffset = (int)movingDirection * 2;
                }
                else
                {
                    textureOffset = (int)movingDirection * 2 + 1;
                }
            }
        }


        protected override void collisionAction()
        {
            // Turns to the opposite direction. Any value other than Up, Down or Left, Right
            // included, becomes Left.
            if (collision != Collision.None)
            {
                if (movingDirection == Direction.Up)
                {
                    movingDirection = Direction.Down;
                }
                else if (movingDirection == Direction.Down)
                {
                    movingDirection = Direction.Up;
                }
                else if (movingDirection == Direction.Left)
                {
                    movingDirection = Direction.Right;
                }
                else
                {
                    movingDirection = Direction.Left;
                }
            }
        }


        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Each of the 8 frames takes column i of the sprite row chosen by textureValue, 16
            // pixels wide and tall. For example, on a 256-pixel-wide sheet, frame 3 spans s from
            // 48/256 to 64/256.
            for (int i = 0; i < 8; i++)
            {
                texels[i].s[0] = ((float)i * 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f)) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = (((float)i * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Height;
            }
        }

        #endregion
    }
}
