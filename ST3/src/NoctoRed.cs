/*
 * Defines a tougher, faster flying enemy that moves diagonally through the same Normal,
 * SlowingDown and Stopped cycle as NoctoBlue. move() advances it each tick and, at every square
 * boundary, snaps it to the grid and steps the speed states. collisionAction() chooses a new
 * random direction when a boundary reports a wall and when a stop ends. Its durations are three
 * quarters of NoctoBlue's, so it covers ground a third faster in each state. reset() restores
 * health, counters and speed so a reused instance begins in Normal.
 */
#region Using Directives

using System.Collections.Generic;
using System.Drawing;

#endregion


namespace ST3
{
    public class NoctoRed : Enemy1x1, IFlying
    {
        #region Fields

        /// <summary>
        /// Slow squares completed; reaches 2 in the slowdown before the stop and again in the one
        /// after.
        /// </summary>
        private uint slowDownMovementCycles;
        /// <summary>
        /// Stopped periods completed. A value of 0 or 2 is what separates the first slow phase from
        /// the second.
        /// </summary>
        private uint stopMovementCycles;
        private State speed;
        private enum State
        {
            Normal,
            SlowingDown,
            Stopped
        }

        #endregion


        #region Constructors

        public NoctoRed(PointF location, TextureValue textureValue, SpriteValue spriteValue)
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
            slowDownMovementCycles = 0;
            stopMovementCycles = 0;
            speed = State.Normal;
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
                    // Walls are the only collision type that forces a turn at a boundary.
                    if (collision == Collision.Wall)
                    {
                        collisionAction();
                    }
                }


                if (speed == State.Normal)
                {
                    // 1.125 time units per square when Normal and 1.875 when SlowingDown. With
                    // desiredDistance 32 and elapsedTime 0.1, a Normal tick adds about 2.84.
                    distanceMoved += desiredDistance * Game.elapsedTime / (float)1.125;
                    movementValue = desiredDistance * Game.elapsedTime / (float)1.125;
                }
                else if (speed == State.SlowingDown)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / (float)1.875;
                    movementValue = desiredDistance * Game.elapsedTime / (float)1.875;
                }
                else        // Stopped
                {
                    // The stop still runs the timer (3.75 units per period) so it ends on
                    // schedule, but movementValue 0 keeps the enemy still.
                    distanceMoved += desiredDistance * Game.elapsedTime / (float)(3.75);
                    movementValue = 0.0f;
                }

                if (distanceMoved > desiredDistance)
                {
                    // Guards the overshoot trim so a stopped enemy's zero step is not made
                    // negative.
                    if (movementValue != 0.0f)
                    {
                        movementValue -= distanceMoved - desiredDistance;
                    }
                    changeLocation();
                    distanceMoved = 0.0f;
                    // Adding 0.1 before truncating pulls a coordinate like 127.96 to 128 instead
                    // of 127.
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);
                    snapToGrid();


                    // Change Movement Speed
                    switch (speed)
                    {
                        case State.Normal:
                            // Leaves Normal only when Game.Random(20) returns 0 at a boundary, so
                            // a Normal run lasts a random number of squares.
                            if (Game.Random(20) == 0)       // 1 out of 20 chance
                            {
                                speed = State.SlowingDown;
                            }
                            break;
                        case State.SlowingDown:
                            slowDownMovementCycles++;
                            // After the second slow square, the enemy stops if no stop has
                            // happened yet; if the stop is already done, it returns to Normal and
                            // clears both counters for the next cycle.
                            if (slowDownMovementCycles == 2 && stopMovementCycles == 0)
                            {
                                speed = State.Stopped;
                            }
                            else if (slowDownMovementCycles == 2 && stopMovementCycles == 2)
                            {
                                speed = State.Normal;
                                slowDownMovementCycles = 0;
                                stopMovementCycles = 0;
                            }
                            break;
                        case State.Stopped:
                            stopMovementCycles++;
                            if (stopMovementCycles == 2)
                            {
                                speed = State.SlowingDown;
                                slowDownMovementCycles = 0;
                                // Every stop ends with a new random direction, wall or not.
                                collisionAction();
                            }
                            break;
                    }

                }
                else
                {
                    changeLocation();
                }


                // Frames 0 and 1 swap each quarter square, using 32 as the square length.
                if (distanceMoved <= 32 * 0.25f)
                {
                    textureOffset = 0;
                }
                else if (distanceMoved > 32 * 0.25f && distanceMoved <= 32 * 0.5f)
                {
                    textureOffset = 1;
                }
                else if (distanceMoved > 32 * 0.5f && distanceMoved <= 32 * 0.75f)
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
            // Builds every direction from UpperLeft to LowerRight by integer value, leaving out
            // the current one so a turn always changes course.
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
			// Keeps drawing while the pick hits a wall; each failed pick is swapped with the last
			// entry and dropped, so it is not drawn again.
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
				   // With no candidates left the enemy has nowhere to go and holds still.
				   movingDirection = Direction.None;
				}
			}
        }


        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Random value plus 4: the cases 4, 5 and 6 pick three diagonals and every other value
            // picks LowerRight.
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
                texels[i].s[0] = ((float)(i % 2 + 6) * 16.0f) / (float)Constants.enemyTextureSize.Width;
                // Columns 6 and 7 of the textureValue row, chosen by i % 2 + 6, repeat across all
                // eight entries.
                texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f)) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = (((float)(i % 2 + 6) * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Height;
            }
        }
        
		#endregion
    }
}
