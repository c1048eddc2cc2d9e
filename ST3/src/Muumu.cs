/*
 * Defines a two-tile-tall ground enemy that walks toward its Target square by square. move()
 * advances it slowly, snapping to the grid at each square boundary, and at every boundary calls
 * collisionAction(). That method re-plans only when the enemy is blocked or lined up with Target
 * on either axis. The plan ranks four directions toward and away from Target and keeps the first
 * one checkAllCollisions() finds free, or Direction.None when all are blocked.
 * setupTextureCoordinates() picks a random starting direction and maps eight two-tile-tall frames.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;

#endregion


namespace ST3
{
    public class Muumu : Enemy1x2, ITileWalker
    {
        #region Constructors

        public Muumu(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 8;
			collisionType = Collision.Enemy_One_and_One_Half_Hearts;
			giveHeart = 0.08f;
			giveStar = 0.2f;
		}
        
		#endregion
        
        
        #region Methods

        public override void reset()
        {
			base.reset();
			Health = 8;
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

                    
				// One square takes 2.500 time units, so with desiredDistance 32 and elapsedTime
				// 0.1 each tick adds 1.28.
				distanceMoved += desiredDistance * Game.elapsedTime / (float)2.500;
                movementValue = desiredDistance * Game.elapsedTime / (float)2.500;
				if (distanceMoved > desiredDistance)
                {
                    // Trims movementValue by the overshoot, so the step that crosses the boundary
                    // ends exactly on it.
                    movementValue -= distanceMoved - desiredDistance;
                    if (collision == Collision.None)
                    {
					    changeLocation();
                    }
                    distanceMoved = 0.0f;
					// The +0.1 before truncation absorbs float error, so a position just under a
					// whole number rounds up to it.
					Location.X = (int)(Location.X + 0.1f);
					Location.Y = (int)(Location.Y + 0.1f);
					snapToGrid();
				}
                else if (collision == Collision.None)
                {
					changeLocation();
                }


                int dir;
                // Direction.None, which is set when every direction was blocked, falls back to the
                // Down frames for the animation offset.
                if (movingDirection == Direction.None)
                {
                    dir = (int)Direction.Down;
                }
                else
                {
                    dir = (int)movingDirection;
                }


                // Quarter of a Square
                if (distanceMoved <= 32 * 0.25f)
                {
                    textureOffset = dir * 2;
                }
                else if (distanceMoved > 32 * 0.25f && distanceMoved <= 32 * 0.5f)		// 2nd/4 of a Square
                {
                    textureOffset = dir * 2 + 1;
                }
                else if (distanceMoved > 32 * 0.5f && distanceMoved <= 32 * 0.75f)		// 3rd/4 of a Square
                {
                    textureOffset = dir * 2;
                }
                else																	// 4th/4 of a Square
                {
                    textureOffset = dir * 2 + 1;
                }
            }
        }
        
        

        // Handles Collisions
        protected override void collisionAction()
        {
            // Re-plans on any collision, or when Target's box shares a row or column with this
            // enemy's box. The enemy therefore turns toward Target as soon as it lines up, instead
            // of walking past.
            if (collision != Collision.None || Target.boundingBox.min.X == boundingBox.min.X || Target.boundingBox.min.Y == boundingBox.min.Y)
            {
                // Find Shortest Distance from Target
                PointF distance = new PointF();
                // Distances use Location truncated to whole numbers, while the alignment test
                // above compares boundingBox.min exactly.
                distance.X = Math.Abs((int)Location.X - (int)Target.boundingBox.min.X);
                distance.Y = Math.Abs((int)Location.Y - (int)Target.boundingBox.min.Y);

                List<Direction> triedDirections = new List<Direction>();
                // The axis with the larger gap comes first, and a tie favours horizontal. Example:
                // with Target's X 100 greater and its Y 20 greater, the list starts [Right, Up]
                // and is later extended to [Right, Up, Left, Down].
                if (distance.Y <= distance.X)
                {
                    if (Target.boundingBox.min.X > Location.X)
                    {
                        triedDirections.Add(Direction.Right);
                    }
                    else
                    {
                        triedDirections.Add(Direction.Left);
                    }

                    if(Target.boundingBox.min.Y > Location.Y)
                    {
                        triedDirections.Add(Direction.Up);
                    }
                    else
                    { 
                        triedDirections.Add(Direction.Down);
                    }
                }
                else
                {
                    if(Target.boundingBox.min.Y > Location.Y)
                    {
                        triedDirections.Add(Direction.Up);
                    }
                    else
                    { 
                        triedDirections.Add(Direction.Down);
                    }

                    if (Target.boundingBox.min.X > Location.X)
                    {
                        triedDirections.Add(Direction.Right);
                    }
                    else
                    {
                        triedDirections.Add(Direction.Left);
                    }
                }


                // Order By
                switch (triedDirections[0])
                {
                    case Direction.Up:
                        triedDirections.Add(Direction.Down);
                        break;
                    case Direction.Down:
                        triedDirections.Add(Direction.Up);
                        break;
                    case Direction.Left:
                        triedDirections.Add(Direction.Right);
                        break;
                    case Direction.Right:
                        triedDirections.Add(Direction.Left);
                        break;
                }
                switch (triedDirections[1])
                {
                    case Direction.Up:
                        triedDirections.Add(Direction.Down);
                        break;
                    case Direction.Down:
                        triedDirections.Add(Direction.Up);
                        break;
                    case Direction.Left:
                        triedDirections.Add(Direction.Right);
                        break;
                    case Direction.Right:
                        triedDirections.Add(Direction.Left);
                        break;
                }


                // Check for Wall Collision
                movingDirection = triedDirections[0];
                checkAllCollisions();
                if (collision != Collision.None)
                {
                    for (int i = 1; i < triedDirections.Count; i++)
                    {
                        movingDirection = triedDirections[i];
                        checkAllCollisions();
                        if (collision == Collision.None)
                        {
                            break;
                        }
                    }
                    if (collision != Collision.None)
                    {
                        // With all four directions blocked, Direction.None leaves it in place.
                        // distanceMoved still wraps, so collisionAction runs again at the next
                        // boundary.
                        movingDirection = Direction.None;
                    }
                }
            }
        }


        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // The cases compare the random value with Direction's integer values for Up, Down and
            // Left; any other value gives Right.
            int randDirIndex = Game.Random(4);
            switch (randDirIndex)
            {
                case (int)Direction.Up:
                    textureOffset = 0;
                    movingDirection = Direction.Up;
                    break;
                case (int)Direction.Down:
                    textureOffset = 2;
                    movingDirection = Direction.Down;
                    break;
                case (int)Direction.Left:
                    textureOffset = 4;
                    movingDirection = Direction.Left;
                    break;
                default:
                    textureOffset = 6;
                    movingDirection = Direction.Right;
                    break;
            }


            for(int i=0; i<8; i++)
            {
                texels[i].s[0] = (float)(i * 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f)) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((float)(i * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Width;
                // t[1] adds 32 rather than 16 because each frame is two 16-pixel tiles tall.
                texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f) + 32.0f) / (float)Constants.enemyTextureSize.Height;
            }
        }
        
		#endregion
    }
}
