/*
 * Drives a one-tile enemy with two health that wanders in a random heading. It turns to chase its
 * Target only when lined up with it on a row or column. move() runs a small state machine: Moving
 * walks step after step, a blocked step hands over to MoveOverOneSquare, and Stall then waits one
 * step's worth of time before Moving resumes with another random pick. collisionAction() does the
 * random picking, dropping blocked candidates until one is clear or none remain.
 * setupTextureCoordinates() maps its eight frames to columns 8 to 15 of the enemy sheet.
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
    public class Biter : Enemy1x1
    {
        public enum State
        {
            Moving,
            MoveOverOneSquare, //moves over one square, used for when collision occurs while moving
            Stall
        }

        /// <summary>
        /// Defaults to Moving; reset() sets it back explicitly.
        /// </summary>
        private State state;

        public Biter(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2;
            collisionType = Collision.Enemy_Three_Hearts;

            giveHeart = 0.04f;
            giveStar = 0.2f;

            // Random first heading, since this enemy does not steer toward the target until
            // aligned with it.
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

            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // At each step boundary while Moving, a target on the same row or column pulls the
                // heading toward it, but never into a direct reversal. The collision check then
                // sends a blocked heading to collisionAction().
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
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f;
                    movementValue = desiredDistance * Game.elapsedTime / 1.05f;
                    if (distanceMoved > desiredDistance)
                    {
                        movementValue -= distanceMoved - desiredDistance;

                        // While onTile is set, no movement is applied, yet distanceMoved still
                        // accumulates and the step still completes.
                        if (collision == Collision.None && !onTile)
                        {
                            changeLocation();
                        }

                        distanceMoved = 0;
                        // Adding 0.1 before truncating lifts drift like 47.96 to 48, while 47.5
                        // stays at 47.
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

                // Walks exactly one step in the heading collisionAction() chose, then switches to
                // Stall.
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

                // Stall only counts time and does not move. Because it comes after the
                // MoveOverOneSquare block, a finished sidestep starts stalling in the same frame.
                // After one step's time, state returns to Moving and collisionAction() picks a new
                // random heading. If the old collision flag is still set, that call sends it
                // straight back to MoveOverOneSquare.
                if (state == State.Stall)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f;
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                        state = State.Moving;
                        collisionAction();
                        snapToGrid();
                    }
                }

                //texture coordinate changes
                if (movingDirection != Direction.None)
                {
                    // Two frames per heading, switching 16 units into the step; a stopped Biter
                    // (None) shows offsets 2 and 3.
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
            // A collision while Moving, including the call made right after a stall, switches to
            // the one-step sidestep.
            if (collision != Collision.None && state == State.Moving)
            {
                state = State.MoveOverOneSquare;
            }

            List<Direction> directions = new List<Direction>();

            // Candidates are every direction other than the current heading.
            for (int i = 0; i < 4; ++i)
            {
                if (i != (int)movingDirection)
                    directions.Add((Direction)i);
            }

            int index = Game.Random(directions.Count);
            movingDirection = directions[index];
            checkAllCollisions();

            while (collision != Collision.None && directions.Count != 0)
            {
                // Removes the blocked pick by overwriting it with the last entry and dropping the
                // last; order does not matter because picks are random. For example, [Down, Left,
                // Right] with Left blocked becomes [Down, Right].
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
                    // With every candidate blocked, the heading becomes None and the loop ends
                    // because the list is empty.
                    movingDirection = Direction.None;
                }
            }
        }


        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Frame i is the 16-pixel cell at column i+8, so frame 0 starts at 128 pixels and
            // frame 7 ends at 256, over the sheet width.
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
