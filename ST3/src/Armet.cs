/*
 * Drives a one-tile enemy with eight health that walks the grid toward its Target, one step of
 * desiredDistance at a time. Each frame move() advances the current step. At each step boundary
 * (distanceMoved is zero) it calls collisionAction(), which ranks the four directions around the
 * target's position and takes the first one checkAllCollisions() reports clear. Only the sideways
 * facing drives the sprite frame, so leftRightMovingDirection is tracked apart from
 * movingDirection and updated whenever a horizontal move is chosen. setupTextureCoordinates()
 * picks a random starting direction and builds the four horizontal walk frames from the enemy
 * texture sheet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Tao.OpenAl;
using Tao.OpenGl;
using Tao.FreeGlut;
using System.Windows.Forms;

namespace ST3
{
    public class Armet : Enemy1x1, ITileWalker
    {
        /// <summary>
        /// Only ever Left or Right; it keeps its value during vertical moves, so the sprite holds
        /// its last sideways facing.
        /// </summary>
        private Direction leftRightMovingDirection; //direction for texture coordinates when moving 

        /// <summary>
        /// The starting health of 8 must match reset(), which restores the same value after
        /// base.reset().
        /// </summary>
        public Armet(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 8;
            collisionType = Collision.Enemy_One_Heart;

            giveHeart = 0.08f;
            giveStar = 0.2f;
        }

        public override void reset()
        {
            base.reset();

            Health = 8;
        }

        /// <summary>
        /// Runs once per frame. A pending hit is processed first, but walking waits until stallTime
        /// reaches MAX_STALL_TIME and stops once Health is zero or less.
        /// </summary>
        protected override void move()
        {
            if (hit)
                enemyHit();

            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // Direction is only re-chosen at a step boundary, so the enemy never turns
                // mid-step and stays on grid positions.
                if (distanceMoved == 0)
                {
                    collisionAction();
                }

                // Each frame adds desiredDistance scaled by elapsed time over 4.75, so a full step
                // takes 4.75 units of Game.elapsedTime whatever desiredDistance is. movementValue
                // holds this frame's share of the step.
                distanceMoved += desiredDistance * Game.elapsedTime / 4.75f;
                movementValue = desiredDistance * Game.elapsedTime / 4.75f;
                if (distanceMoved > desiredDistance)
                {
                    // Trims the overshoot so the step totals exactly desiredDistance. For example,
                    // with desiredDistance 16, distanceMoved going from 14.5 to 17.5 on a frame
                    // share of 3 leaves movementValue at 1.5.
                    movementValue -= distanceMoved - desiredDistance;

                    if (collision == Collision.None)
                    {
                        changeLocation();
                    }

                    distanceMoved = 0;
                    // Adding 0.1 before truncating lifts drift such as 31.97 to 32, while 31.5
                    // still falls to 31. snapToGrid() then realigns.
                    Location.X = (int)(Location.X + 0.1f); //done to help with accumulated errors
                    Location.Y = (int)(Location.Y + 0.1f); //done to help with accumulated errors
                    snapToGrid();
                }
                else
                {
                    if (collision == Collision.None)
                    {
                        changeLocation();
                    }
                }

                // Two frames alternate every 8 units of the step: up to 8 and from 16 to 24 show
                // the even frame, while 8 to 16 and beyond 24 show the odd one. The offset comes
                // from leftRightMovingDirection, so vertical moves reuse the sideways frames.
                if (distanceMoved <= 8)
                {
                    textureOffset = (int)leftRightMovingDirection * 2;
                }
                else if (distanceMoved > 8 && distanceMoved <= 16)
                {
                    textureOffset = (int)leftRightMovingDirection * 2 + 1;
                }
                else if (distanceMoved > 16 && distanceMoved <= 24)
                {
                    textureOffset = (int)leftRightMovingDirection * 2;
                }
                else
                {
                    textureOffset = (int)leftRightMovingDirection * 2 + 1;
                }
            }
        }

        /// <summary>
        /// Re-plans only when the last check collided or the target's bounding-box corner shares an
        /// X or Y with this enemy's. Otherwise the previous movingDirection carries on.
        /// </summary>
        protected override void collisionAction()
        {
            if (collision != Collision.None || Target.boundingBox.min.X == boundingBox.min.X || 
                Target.boundingBox.min.Y == boundingBox.min.Y) 
                //have to do this in order to avoid locking up
            {
                //determine closest direction to user... move the enemy in the direction of the user as much as possible
                PointF distance = new PointF();
                // Gaps use truncated whole values of Location against the target's bounding-box
                // corner.
                distance.X = Math.Abs((int)Location.X - (int)Target.boundingBox.min.X);
                distance.Y = Math.Abs((int)Location.Y - (int)Target.boundingBox.min.Y);

                List<Direction> directions = new List<Direction>();
                // The axis with the larger gap is tried first, and ties go to horizontal. For
                // example, from (0,0) with the target at (48,16) the list starts Right, Up.
                if (distance.Y <= distance.X)
                {
                    if (Target.boundingBox.min.X > Location.X)
                    {
                        directions.Add(Direction.Right);
                    }
                    else
                    {
                        directions.Add(Direction.Left);
                    }
                    if (Target.boundingBox.min.Y > Location.Y)
                    {
                        directions.Add(Direction.Up);
                    }
                    else
                    {
                        directions.Add(Direction.Down);
                    }
                }
                else
                {
                    if (Target.boundingBox.min.Y > Location.Y)
                    {
                        directions.Add(Direction.Up);
                    }
                    else
                    {
                        directions.Add(Direction.Down);
                    }
                    if (Target.boundingBox.min.X > Location.X)
                    {
                        directions.Add(Direction.Right);
                    }
                    else
                    {
                        directions.Add(Direction.Left);
                    }
                }

                int j;
                // Appends the opposites of the first two picks as fallbacks, giving four entries.
                // For the example above the full order is Right, Up, Left, Down.
                switch (directions[0])
                {
                    case Direction.Up:
                        directions.Add(Direction.Down);
                        break;
                    case Direction.Down:
                        directions.Add(Direction.Up);
                        break;
                    case Direction.Left:
                        directions.Add(Direction.Right);
                        break;
                    case Direction.Right:
                        directions.Add(Direction.Left);
                        break;
                }

                switch (directions[1])
                {
                    case Direction.Up:
                        directions.Add(Direction.Down);
                        break;
                    case Direction.Down:
                        directions.Add(Direction.Up);
                        break;
                    case Direction.Left:
                        directions.Add(Direction.Right);
                        break;
                    case Direction.Right:
                        directions.Add(Direction.Left);
                        break;
                }

                // After each checkAllCollisions() call, collision is read as the verdict for the
                // movingDirection just set.
                movingDirection = directions[0]; 
                checkAllCollisions();
                if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                {
                    leftRightMovingDirection = movingDirection;
                }
                if (collision != Collision.None)
                {
                    // Tries the fallbacks in priority order and stops at the first clear one. If
                    // all four are blocked, movingDirection becomes None and the enemy stands for
                    // that step, because move() skips changeLocation() while collision is set.
                    for (j = 1; j < directions.Count; ++j)
                    {
                        movingDirection = directions[j];

                        checkAllCollisions();
                        if (collision == Collision.None)
                            break;
                    }

                    // Facing is taken from whichever direction the loop ended on. In the
                    // all-blocked case that is the last fallback tried, before movingDirection is
                    // cleared.
                    if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                    {
                        leftRightMovingDirection = movingDirection;
                    }
                    if (collision != Collision.None)
                    {
                        movingDirection = Direction.None;
                    }
                }
            }
        }
        

        /// <summary>
        /// Picks a random starting direction with its first frame offset, and sets the sideways
        /// facing to Left unless Right was drawn.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            leftRightMovingDirection = Direction.Left;
            //determine where to start
            switch ((Direction)(Game.Random(4)))
            {
                case Direction.Up:
                    textureOffset = 0;
                    movingDirection = Direction.Up;
                    break;
                case Direction.Down:
                    textureOffset = 2;
                    movingDirection = Direction.Down;
                    break;
                case Direction.Left:
                    textureOffset = 4;
                    movingDirection = Direction.Left;
                    break;
                case Direction.Right:
                    textureOffset = 6;
                    movingDirection = Direction.Right;
                    leftRightMovingDirection = Direction.Right;
                    break;
            }

            // Frame i maps to the 16-pixel cell at column i+6 of the sheet, so frame 4 spans 160
            // to 176 pixels divided by the sheet width. t spans one 16-pixel row chosen by
            // textureValue.
            for (int i = 4; i < 8; ++i)
            {
                //4,5,6,7 are all the left/right animations
                texels[i].s[0] = ((i + 6) * 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f)) / (float)Constants.enemyTextureSize.Height;

                texels[i].s[1] = ((i + 6) * 16.0f + 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Height;
            }
        }
    }
}
