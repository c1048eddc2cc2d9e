/*
 * Defines a flying enemy that moves diagonally, changes course at random, and waits one square's
 * worth of time when it meets a wall before turning. move() runs each tick. At a square boundary,
 * a wall report starts the wait, or, if a wait was already running, picks a new direction and
 * resumes. collisionAction() draws random directions other than the current one until
 * checkAllCollisions() no longer reports a wall. reset() clears wallStall so a reused instance
 * starts moving.
 */
#region Using Directives

using System.Collections.Generic;
using System.Drawing;

#endregion


namespace ST3
{
    public class SpinnerGray : Enemy1x1, IFlying
    {
        #region Fields

        private bool wallStall; 		// Stalling against a Wall
       
        #endregion
        
        
        #region Constructors

        public SpinnerGray(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2;
			collisionType = Collision.Enemy_One_Heart;
			giveHeart = 0.04f;
			giveStar = 0.25f;
		}
        
		#endregion
        
        
        #region Methods

        public override void reset()
        {
			base.reset();
            Health = 2;
            wallStall = false;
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
                    // The first wall report at a boundary only sets wallStall. The turn comes at
                    // the next boundary, after the wait, if collision still reads Wall.
                    if (collision == Collision.Wall)
                    {
                        if (wallStall)
                        {
                            collisionAction();
                            wallStall = false;
                        }
                        else
                        {
                            wallStall = true;
                        }
                    }
                }


                // Can Move
                if (!wallStall)
                {
                    // One square per 0.8 time units; with desiredDistance 32 and elapsedTime 0.1,
                    // each tick adds 4.
                    distanceMoved += desiredDistance * Game.elapsedTime / (float)0.8;
                    movementValue = desiredDistance * Game.elapsedTime / (float)0.8;
                    if (distanceMoved > desiredDistance)
                    {
                        if (movementValue != 0.0f)
                        {
                            // Cuts the step back by the overshoot so the crossing step stops
                            // exactly on the square boundary.
                            movementValue -= distanceMoved - desiredDistance;
                        }
                        changeLocation();
                        distanceMoved = 0.0f;
                        // The added 0.1 lets truncation round a value like 31.95 up to 32 instead
                        // of down to 31.
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);
                        snapToGrid();

                        // After each completed square, the enemy also turns whenever
                        // Game.Random(10) returns 0, even without a wall.
                        if (Game.Random(10) == 0)    // 1 out of 10 chance
                        {
                            collisionAction();
                        }

                    }
                    else
                    {
                        changeLocation();
                    }
                }
                // Wall Stall
                else
                {
                    // The wait lasts one square at 1.0 time units. Wrapping distanceMoved to 0
                    // creates the next boundary, where the wall is checked again.
                    distanceMoved += desiredDistance * Game.elapsedTime / (float)1.0;
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0.0f;
                    }
                }


                // The first half of a square shows frame 0 and the second half frame 1; during the
                // wait the same timer keeps the animation going.
                if (distanceMoved <= 32 * 0.5f)
                {
                    textureOffset = 0;

                }
                else
                {
                    textureOffset = 1;
                }
            }
        }


        protected override void collisionAction()
        {
            List<Direction> availableDirections = new List<Direction>();
            // Candidate directions run from UpperLeft to LowerRight by integer value, leaving out
            // the current one.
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
			// Only walls reject a candidate. A rejected one is removed by swapping in the last
			// entry, and an empty list ends with Direction.None.
			while (collision == Collision.Wall && availableDirections.Count != 0)
            {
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
            // Values 4, 5 and 6 map to three diagonals, and anything else maps to LowerRight.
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
            for (int i = 0; i < 8; i++)
            {
                // Alternate between the 2 Frames every other Frame
                texels[i].s[0] = ((float)(i % 2 + 10) * 16.0f) / (float)Constants.enemyTextureSize.Width;
                // Even entries use column 10 and odd entries column 11 of the textureValue row,
                // one 16-pixel tile tall.
                texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f)) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = (((float)(i % 2 + 10) * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Height;
            }
        }
        
		#endregion
    }
}
