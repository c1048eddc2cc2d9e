/*
 * Drives a one-tile enemy with two health that roams in random headings and chases its Target only
 * along a shared row or column. Movement and sprite layout match Biter; collisionType differs.
 * move() runs three phases: Moving walks whole steps, MoveOverOneSquare takes one step in a new
 * random heading after a blocked step, and Stall waits one step's time before Moving resumes.
 * collisionAction() enters the sidestep on collision and draws random headings, discarding blocked
 * ones until one is clear or none are left. setupTextureCoordinates() fills eight 16-pixel frames
 * from columns 8 to 15 of the enemy sheet.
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
    public class Bonedog : Enemy1x1
    {
        public enum State
        {
            Moving,
            MoveOverOneSquare, //moves over one square, used for when collision occurs while moving
            Stall
        }

        /// <summary>
        /// Starts as Moving by default; reset() sets it again along with a new random heading.
        /// </summary>
        private State state;

        public Bonedog(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2;
            collisionType = Collision.Enemy_One_Heart;

            giveHeart = 0.04f;
            giveStar = 0.2f;

            // Random initial heading; steering toward the target only happens when aligned on a
            // row or column.
            movingDirection = (Direction)Game.Random(4);
        }

        public override void reset()
        {
            base.reset();

            Health = 2;

            movingDirection = (Direction)Game.Random(4);
            state = State.Moving;
        }

        protected override void move()
        {
            if (hit)
                enemyHit();

            // A pending hit is processed even while stalled or dead, but walking waits for
            // stallTime to reach MAX_STALL_TIME and stops once Health is zero or less.
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // At a step boundary, a target on the same row turns it left or right toward the
                // target, and a target on the same column turns it up or down. It never reverses
                // the current heading, and a blocked result goes to collisionAction().
                if (state == State.Moving && distanceMoved == 0)
                {
                    if (Target.boundingBox.min.Y == boundingBox.min.Y)
                    {
                        if (Target.Location.X > Location.X && movingDirection != Direction.Left)
                        {
                            movingDirection = Direction.Right;
                        }
                        else if (Target.Location.X < Location.X && movingDirection != Direction.Right)
                        {
                            movingDirection = Direction.Left;
                        }
                    }
                    else if (Target.boundingBox.min.X == boundingBox.min.X)
                    {
                        if (Target.Location.Y > Location.Y && movingDirection != Direction.Down)
                        {
                            movingDirection = Direction.Up;
                        }
                        else if (Target.Location.Y < Location.Y && movingDirection != Direction.Up)
                        {
                            movingDirection = Direction.Down;
                        }
                    }
                    checkAllCollisions();
                    if (collision != Collision.None)
                    {
                        collisionAction();
                    }
                }

                if (state == State.Moving)
                {
                    // A step lasts 1.05 units of Game.elapsedTime. On overshoot, movementValue is
                    // clipped so the step totals desiredDistance.
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f;
                    movementValue = desiredDistance * Game.elapsedTime / 1.05f;
                    if (distanceMoved > desiredDistance)
                    {
                        movementValue -= distanceMoved - desiredDistance;

                        // No movement is applied while onTile is set, yet the step's distance
                        // keeps counting.
                        if (collision == Collision.None && !onTile)
                        {
                            changeLocation();
                        }

                        distanceMoved = 0;
                        // Adding 0.1 then truncating turns 15.93 into 16 but leaves 15.6 at 15.
                        Location.X = (int)(Location.X + 0.1f); //done to help with accumulated errors
                        Location.Y = (int)(Location.Y + 0.1f); //done to help with accumulated errors
                        snapToGrid();
                    }
                    else
                    {
                        if (collision == Collision.None && !onTile)
                        {
                            changeLocation();
                        }
                    }
                }

                // Takes one step in the heading collisionAction() picked, then enters Stall.
                if (state == State.MoveOverOneSquare)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f;
                    movementValue = desiredDistance * Game.elapsedTime / 1.05f;
                    if (distanceMoved > desiredDistance)
                    {
                        movementValue -= distanceMoved - desiredDistance;

                        if (collision == Collision.None && !onTile)
                        {
                            changeLocation();
                        }

                        distanceMoved = 0;

                        state = State.Stall;
                        
                        Location.X = (int)(Location.X + 0.1f); //done to help with accumulated errors
                        Location.Y = (int)(Location.Y + 0.1f); //done to help with accumulated errors
                        snapToGrid();
                    }
                    else
                    {
                        if (collision == Collision.None && !onTile)
                        {
                            changeLocation();
                        }
                    }
                }

                // Pauses in place for one step's worth of time. A sidestep that ends this frame
                // enters this block at once, because this block comes after it.
                if (state == State.Stall)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f;
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                        snapToGrid();
                        state = State.Moving; //have to snap to grid to make sure that there was no drift
                        // Picks a fresh random heading; if the collision flag from the last check
                        // is still set, this also puts the enemy back into MoveOverOneSquare.
                        collisionAction();
                    }
                }

                //texture coordinate changes
                if (movingDirection != Direction.None)
                {
                    // The frame switches halfway, at 16 units; a stopped enemy uses offsets 2 and
                    // 3.
                    if (distanceMoved <= 16)
                    {
                        textureOffset = (int)movingDirection * 2;
                    }
                    else
                    {
                        textureOffset = (int)movingDirection * 2 + 1;
                    }
                }
                else
                {
                    if (distanceMoved <= 16)
                    {
                        textureOffset = 2;
                    }
                    else
                    {
                        textureOffset = 3;
                    }
                }
            }
        }

        protected override void collisionAction()
        {
            // Both the blocked Moving step and the call after a stall arrive here with state
            // Moving, so either one starts the sidestep when collision is set.
            if (collision != Collision.None && state == State.Moving )
            {
                state = State.MoveOverOneSquare;
            }

            List<Direction> directions = new List<Direction>();

            // All headings except the current one are candidates.
            for (int i = 0; i < 4; ++i)
            {
                if (i != (int)movingDirection)
                    directions.Add((Direction)i);
            }

            // A random candidate is tried. Each blocked one is swapped with the last entry and
            // removed, so [Up, Left, Right] with Up blocked becomes [Right, Left], and another is
            // drawn.
            int index = Game.Random(directions.Count);
            movingDirection = directions[index];
            checkAllCollisions();

            while (collision != Collision.None && directions.Count != 0)
            {
                directions[index] = directions[directions.Count - 1];
                directions.RemoveAt(directions.Count - 1);
                if (directions.Count != 0)
                {
                    index = Game.Random(directions.Count);
                    movingDirection = directions[index];
                    checkAllCollisions();
                }
                else
                {
                    // No clear heading is left, so the enemy stops and the loop exits on the empty
                    // list.
                    movingDirection = Direction.None;
                }
            }
        }
        

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Frame i uses the 16-pixel cell at column i+8, one 16-pixel row tall at the
            // textureValue row.
            for (int i = 0; i < 8; ++i)
            {
                texels[i].s[0] = ((i + 8) * 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f)) / (float)Constants.enemyTextureSize.Height;

                texels[i].s[1] = ((i + 8) * 16.0f + 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f) + 16.0f) / (float)Constants.enemyTextureSize.Height;
            }
        }
    }
}
