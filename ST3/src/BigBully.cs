/*
 * Drives a two-by-two enemy with eleven health that walks the grid toward its Target, one step of
 * desiredDistance at a time. Each frame move() advances the step. At each step boundary it calls
 * collisionAction(), which ranks the four directions around the target and keeps the first one
 * checkAllCollisions() finds clear. Frames are chosen from movingDirection and how far the step
 * has gone. setupTextureCoordinates() picks a random starting direction and fills eight
 * 32-pixel-wide frames from the enemy sheet.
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
    public class BigBully : Enemy2x2, ITileWalker
    {
        /// <summary>
        /// Health 11 here and in reset() must stay equal, since reset() restores it after
        /// base.reset().
        /// </summary>
        public BigBully(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 11;
            collisionType = Collision.Enemy_Two_and_One_Half_Hearts;

            giveHeart = 0.08f;
            giveStar = 0.2f;
        }

        public override void reset()
        {
            base.reset();

            Health = 11;
        }

        /// <summary>
        /// Runs once per frame. A pending hit is always processed, but walking waits for stallTime
        /// to reach MAX_STALL_TIME and stops once Health is zero or less.
        /// </summary>
        protected override void move()
        {
            if (hit)
                enemyHit();

            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // Re-plans only at step boundaries, so turns happen on grid positions.
                if (distanceMoved == 0)
                {
                    collisionAction();
                }
                // A full step takes 2.5 units of Game.elapsedTime; movementValue holds this
                // frame's share of it.
                distanceMoved += desiredDistance * Game.elapsedTime / 2.5f;
                movementValue = desiredDistance * Game.elapsedTime / 2.5f;
                if (distanceMoved > desiredDistance)
                {
                    // Clips the overshoot: with desiredDistance 32, a frame share of 4 that takes
                    // distanceMoved from 30 to 34 becomes 2.
                    movementValue -= distanceMoved - desiredDistance;

                    if (collision == Collision.None)
                    {
                        changeLocation();
                    }

                    distanceMoved = 0;
                    // Adding 0.1 before truncating turns 63.95 into 64 but keeps 63.5 at 63.
                    // snapToGrid() then realigns.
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

                // A stopped BigBully (None) is drawn as 1, giving offsets 2 and 3, the pair
                // setupTextureCoordinates assigns to Down.
                int tempMovingDirection = (int)movingDirection;
                if (movingDirection == Direction.None)
                {
                    tempMovingDirection = 1;
                }

                // Frames alternate every 8 units of the step: 0 to 8 and 16 to 24 show the even
                // frame, while 8 to 16 and above 24 show the odd one.
                if (distanceMoved <= 8)
                {
                    textureOffset = tempMovingDirection * 2;
                }
                else if (distanceMoved > 8 && distanceMoved <= 16)
                {
                    textureOffset = tempMovingDirection * 2 + 1;
                }
                else if (distanceMoved > 16 && distanceMoved <= 24)
                {
                    textureOffset = tempMovingDirection * 2;
                }
                else
                {
                    textureOffset = tempMovingDirection * 2 + 1;
                }
            }
        }

        protected override void collisionAction()
        {
            // Skips re-planning unless the last check collided or the target's bounding-box corner
            // lines up with this enemy's on either axis. Otherwise the current direction carries
            // on.
            if (collision != Collision.None || Target.boundingBox.min.X == boundingBox.min.X ||
                            Target.boundingBox.min.Y == boundingBox.min.Y)
            {//have to do this in order to avoid locking up

                //determine closest direction to user... move the enemy in the direction of the user as much as possible
                PointF distance = new PointF();
                distance.X = Math.Abs((int)Location.X - (int)Target.boundingBox.min.X);
                distance.Y = Math.Abs((int)Location.Y - (int)Target.boundingBox.min.Y);

                List<Direction> directions = new List<Direction>();
                // Ranks the larger-gap axis first, and ties go to horizontal. For example, from
                // (0,0) with the target at (16,64) the order starts Up, Right.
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
                // Opposites of both picks are appended as last resorts, so the example becomes Up,
                // Right, Down, Left.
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

                // After each checkAllCollisions() call, collision is taken as the verdict for the
                // direction just set.
                movingDirection = directions[0];
                checkAllCollisions();

                if (collision != Collision.None)
                {
                    // The first clear fallback wins. If all four are blocked, the BigBully sets
                    // None and stands for that step, since move() skips changeLocation() while
                    // collision is set; it re-plans at the next boundary.
                    for (j = 1; j < directions.Count; ++j)
                    {
                        movingDirection = directions[j];

                        checkAllCollisions();
                        if (collision == Collision.None)
                            break;
                    }
                    if (collision != Collision.None)
                    {
                        movingDirection = Direction.None;
                    }
                }
            }
        }
        

        /// <summary>
        /// Chooses a random starting direction and its first frame offset.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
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
                    break;
            }

            // Frame i spans 32 pixels from column i*32 and 32 pixels of height from the
            // textureValue row, so frame 3 covers 96 to 128 pixels over the sheet width.
            for (int i = 0; i < 8; ++i)
            {
                texels[i].s[0] = (i * 32.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f)) / (float)Constants.enemyTextureSize.Height;

                texels[i].s[1] = (i * 32.0f + 32.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f)+32.0f) / (float)Constants.enemyTextureSize.Height;
            }
        }
    }
}
