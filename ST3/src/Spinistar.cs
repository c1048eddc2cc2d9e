/*
 * Defines an enemy that spins up in place before darting diagonally and bouncing off anything it
 * hits. wallStallAmount counts wind-up squares. Below 7, move() only advances a timer whose square
 * durations shrink, and changes frames. At 7 the enemy moves fast and turns through
 * collisionAction() whenever a boundary reports a collision. After 4 + wallBumps bounces,
 * collisionAction() resets the wind-up to 0 and draws a new wallBumps, so spinning in place and
 * bouncing alternate. reset() restores the counters and redraws wallBumps.
 */
#region Using Directives

using System.Collections.Generic;
using System.Drawing;

#endregion

namespace ST3
{
    public class Spinistar : Enemy1x1
    {
        #region Fields

        /// <summary>
        /// Wind-up progress: 0 to 6 are stall squares with their own speeds, and 7 means moving. It
        /// starts at 0, so a new Spinistar winds up first.
        /// </summary>
        private int wallStallAmount;
        /// <summary>
        /// The number of bounces beyond 4 allowed before the next wind-up; it is drawn at
        /// construction, on reset and at each new wind-up.
        /// </summary>
        private int wallBumps = Game.Random(4);
        /// <summary>
        /// Bounces since the last wind-up, compared against 4 + wallBumps.
        /// </summary>
        private int totalWallBumps;

        #endregion


        #region Constructors

        public Spinistar(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 1.0f;
            collisionType = Collision.Enemy_Half_Heart;
            giveHeart = 0.04f;
            giveStar = 0.25f;
        }

        #endregion


        #region Methods

        public override void reset()
        {
            base.reset();
            Health = 1.0f;
            wallStallAmount = 0;
            wallBumps = Game.Random(4);
            totalWallBumps = 0;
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
                if (distanceMoved == 0.0f)
                {
                    // Bounces only while moving; collisions at a boundary during the wind-up are
                    // ignored.
                    if (collision != Collision.None && wallStallAmount == 7)
                    {
                        totalWallBumps++;
                        collisionAction();
                    }
                }


                if (wallStallAmount == 7)
                {
                    // When moving, one square takes 0.650 time units, and changeLocation is called
                    // whatever collision holds.
                    distanceMoved += desiredDistance * Game.elapsedTime / (float)(0.650);
                    movementValue = desiredDistance * Game.elapsedTime / (float)(0.650);
                    if (distanceMoved > desiredDistance)
                    {
                        if (movementValue != 0.0f)
                        {
                            movementValue -= distanceMoved - desiredDistance;
                        }
                        changeLocation();
                        distanceMoved = 0.0f;
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);
                        snapToGrid();
                    }
                    else
                    {
                        changeLocation();
                    }

                    if (distanceMoved <= 32 * 0.25f)
                    {
                        textureOffset = 0;
                    }
                    else if (distanceMoved > 32 * 0.25f && distanceMoved <= 32 * 0.5f)
                    {
                        textureOffset = 2;
                    }
                    else if (distanceMoved > 32 * 0.5f && distanceMoved <= 32 * 0.75f)
                    {
                        textureOffset = 0;
                    }
                    else
                    {
                        textureOffset = 2;
                    }
                    // Returns so the wind-up timer below does not run while moving.
                    return;
                }


                // Stall a bit to not get stuck
                if (wallStallAmount < 2)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / (float)4.500;
                }
                else if (wallStallAmount == 2)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / (float)1.700;
                }
                else if (wallStallAmount <= 4)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / (float)1.700;
                }
                else if (wallStallAmount >= 5 && wallStallAmount <= 6)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / (float)(0.850);
                }

                // Each full stall square advances the wind-up by one; the seventh wrap sets it to
                // 7, and the enemy starts moving on the next tick.
                if (distanceMoved > desiredDistance)
                {
                    wallStallAmount++;
                    distanceMoved = 0f;
                }

                // Early in the wind-up, frames 0 and 1 alternate each quarter square. Square 2
                // holds frame 0. Later squares alternate frames 0 and 2, like the moving
                // animation.
                if (wallStallAmount < 2)
                {
                    if (distanceMoved <= 0.25 * 32)
                    {
                        textureOffset = 0;
                    }
                    else if (distanceMoved > 0.25 * 32 && distanceMoved <= 0.5 * 32)
                    {
                        textureOffset = 1;
                    }
                    else if (distanceMoved > 0.5 * 32 && distanceMoved <= 0.75 * 32)
                    {
                        textureOffset = 0;
                    }
                    else
                    {
                        textureOffset = 1;
                    }
                }
                else if (wallStallAmount == 2)
                {
                    textureOffset = 0;
                }
                else
                {
                    if (distanceMoved <= 0.25 * 32)
                    {
                        textureOffset = 0;
                    }
                    else if (distanceMoved > 0.25 * 32 && distanceMoved <= 0.5 * 32)
                    {
                        textureOffset = 2;
                    }
                    else if (distanceMoved > 0.5 * 32 && distanceMoved <= 0.75 * 32)
                    {
                        textureOffset = 0;
                    }
                    else
                    {
                        textureOffset = 2;
                    }
                }
            }
        }


        protected override void collisionAction()
        {
            // Stall a bit to not get stuck
            if (totalWallBumps == 4 + wallBumps)
            {
                movingDirection = Direction.None;
                wallStallAmount = 0;
                wallBumps = Game.Random(4);
                totalWallBumps = 0;
            }

            List<Direction> availableDirections = new List<Direction>();
            for (int i = (int)Direction.UpperLeft; i <= (int)Direction.LowerRight; i++)
            {
                if (i != (int)movingDirection)
                {
                    availableDirections.Add((Direction)i);
                }
            }


            // Move in some new direction
            int randIndex = Game.Random(availableDirections.Count);
			movingDirection = availableDirections[randIndex];
			checkAllCollisions();
			
			// Unlike the NoctoBlue, NoctoRed and SpinnerGray versions, here any collision type
			// rejects a candidate, not only walls.
			while (collision != Collision.None && availableDirections.Count != 0)
            {
				// Drops the rejected direction by copying the last entry over it and removing the
				// last slot.
				availableDirections[randIndex] = availableDirections[availableDirections.Count-1];
				availableDirections.RemoveAt(availableDirections.Count-1);

				if(availableDirections.Count != 0)
                {
					randIndex = Game.Random(availableDirections.Count);
					movingDirection = availableDirections[randIndex];
					checkAllCollisions();
				}
                else
                {
				    movingDirection = Direction.None;
				}
			}
        }


        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // The cases 4, 5 and 6 select three diagonals, and any other value of Random(4) + 4
            // selects LowerRight.
            int randDirIndex = Game.Random(4) + 4;
            switch (randDirIndex)
            {
                case 4:
                    movingDirection = Direction.UpperLeft;
                    break;
                case 5:
                    movingDirection = Direction.UpperRight;
                    break;
                case 6:
                    movingDirection = Direction.LowerLeft;
                    break;
                default:
                    movingDirection = Direction.LowerRight;
                    break;
            }

            textureOffset = 0;
            // Only frames 0 to 2 are mapped, from columns 8, 9 and 10, which matches the offsets
            // 0, 1 and 2 that move() sets.
            for (int i = 0; i < 3; i++)
            {
                texels[i].s[0] = ((float)(i + 8) * 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f)) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = (((float)(i + 8) * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Height;
            }
        }

        #endregion
    }
}
