/*
 * Defines an enemy that stays invisible until appear() is called, then paces left and right,
 * turning when blocked. move() advances it one square at a time and calls collisionAction() at
 * each square boundary. The first such call also checks whether the enemy sits exactly on a wall
 * in the current room. If it does, the enemy animates in place without moving or turning.
 * setupTextureCoordinates() picks a random starting side and fills only the frames used for left
 * and right.
 */
#region Using Directives

using System.Drawing;

#endregion


namespace ST3
{
    public class Minie : Enemy1x1
    {
        #region Fields

        /// <summary>
        /// Set once the wall-overlap test in collisionAction has run, so the room's wall list is
        /// scanned at most once per reset.
        /// </summary>
        private bool didInitialWallCheck;
        /// <summary>
        /// True when the enemy's bounding box equals a wall's; the enemy then keeps movementValue
        /// at 0 and never turns.
        /// </summary>
        private bool inWall;
            
        #endregion


		#region Constructors

		public Minie(PointF location, TextureValue textureValue, SpriteValue spriteValue) 
            : base(location, textureValue, spriteValue)
		{
            Health = 1;
			collisionType = Collision.Enemy_Half_Heart;
			giveHeart = 0.08f;
			giveStar = MAX_STALL_TIME;
            isVisible = false;
		}

		#endregion
        
        
        #region Methods

        public override void reset()
        {
			base.reset();
            Health = 1;
            isVisible = false;
            didInitialWallCheck = false;
            inWall = false;
        }


        public void appear()
        {
            isVisible = true;
            // Shows the first frame of the current direction's two-frame pair.
            textureOffset = (int)movingDirection * 2;
        }


        protected override void move()
        {
            // Check if being hit
            if (hit == true)
            {
                enemyHit();
            }
            

            // Normal Stall Time
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                if (distanceMoved == 0.0f)
                {
                    collisionAction();
                }
                

				// One square takes 0.700 time units. distanceMoved still advances while inWall, so
				// the boundary logic and the animation keep running.
				distanceMoved += desiredDistance * Game.elapsedTime / (float)0.700;
                if (!inWall)
                {
                    movementValue = desiredDistance * Game.elapsedTime / (float)0.700;
                }
                else
                {
                    movementValue = 0.0f;
                }
				if (distanceMoved > desiredDistance)
                {
                    // Skips the overshoot trim while in a wall: movementValue is 0 there, and the
                    // trim would make it negative.
                    if (movementValue != 0.0f)
                    {
                        movementValue -= distanceMoved - desiredDistance;
                    }
                    if (collision == Collision.None)
                    {
					    changeLocation();
                    }
                    distanceMoved = 0.0f;
					// Adds 0.1 before truncating, so a coordinate like 95.97 lands on 96 rather
					// than 95.
					Location.X = (int)(Location.X + 0.1f);
					Location.Y = (int)(Location.Y + 0.1f);
					snapToGrid();
				}
                else if (collision == Collision.None)
                {
					changeLocation();
				}


                // Set the Animation
                if (textureOffset == (int)movingDirection * 2)
                {
                    textureOffset = (int)movingDirection * 2 + 1;
                }
                else
                {
                    textureOffset = (int)movingDirection * 2;
                }
            }
        }


        protected override void collisionAction()
        {
            // Check if in Wall
            if(!didInitialWallCheck)
            {
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; i++)
                {
                    // The scan reads the current area and room from Game, so it reflects whichever
                    // room is current at the first boundary; it stops at the first match.
                    if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].boundingBox, 0, 0))
                    {
                        inWall = true;
                        break;
                    }
                }
                didInitialWallCheck = true;
            }


            // Only if not in Wall
            if (!inWall && collision != Collision.None)
            {
                // Tries the reverse horizontal direction, where anything other than Left becomes
                // Left. If that is blocked too, tempDir restores the original direction and the
                // enemy waits, retrying at the next boundary.
                Direction tempDir = movingDirection;
                if (movingDirection == Direction.Left)
                {
                    movingDirection = Direction.Right;
                }
                else
                {
                    movingDirection = Direction.Left;
                }

                checkAllCollisions();
                if (collision != Collision.None)
                {
                    movingDirection = tempDir;
                }
            }
        }


        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Split amongst the 2 Directions
            int randNumber = Game.Random(2);
            if (randNumber == 0)
            {
                textureOffset = 4;
                movingDirection = Direction.Left;
            }
            else
            {
                textureOffset = 6;
                movingDirection = Direction.Right;
            }


            // Entries 0 to 3 get an all-zero rectangle. Only entries 4 to 7, from columns 11 to 14
            // of the textureValue row, hold artwork, which matches the offsets 4 and 6 chosen
            // above.
            for (int i = 0; i < 4; i++)
            {
                texels[i].s[0] = 0;
                texels[i].t[0] = 0;
                texels[i].s[1] = 0;
                texels[i].t[1] = 0;
            }

            int j = 0;
            for (int i = 4; i < 8; i++)
            {
                texels[i].s[0] = ((float)(j + 11) * 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f)) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = (((float)(j + 11) * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Height;
                
                j++;
            }
        }
        
		#endregion
    }
}
