/*
 * Runs a bug enemy that wanders one cell at a time in random open directions and stops after three
 * cells to look back and forth. It charges faster in a straight line when it shares a row or
 * column with its Target. move drives the Moving, Attacking and Looking states, with distanceMoved
 * as the clock for each cell or each look. collisionAction draws random directions without repeats
 * until checkAllCollisions finds one clear. A charge that meets an obstacle switches to Looking,
 * with a turn-around sequence stored in lookingList.
 */
using System;
using System.Collections.Generic;
using Tao.OpenGl;

namespace ST3
{
    public class SkullBug : Enemy1x1
    {
        public enum State { Moving, Attacking, Looking };
        State state;
        /// <summary>
        /// Cells wandered since the last look; the third one triggers Looking. Charging cells are
        /// not counted.
        /// </summary>
        uint squaresMoved = 0;
        /// <summary>
        /// Headings the Looking phase steps through in order; rebuilt each time Looking starts.
        /// </summary>
        List<Direction> lookingList = new List<Direction>();
        public SkullBug(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2.0f;
            collisionType = Collision.Enemy_One_Heart;
            giveHeart = .04f;
            giveStar = .2f;
            // Like collisionAction, casts a Game.Random(4) result straight to Direction to pick
            // the starting heading.
            int value = Game.Random(4);
            movingDirection = (Direction)value;
        }
        public override void reset()
        {
            base.reset();
            Health = 2.0f;
            int value = Game.Random(4);
            movingDirection = (Direction)value;
            state = State.Moving;
            squaresMoved = 0;
            lookingList.Clear();
        }
        protected override void move()
        {
            if (hit)
            {
                enemyHit();
            }
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // Alignment is checked at each cell start while wandering, and on every frame
                // while looking. It compares bounding-box minimums exactly. A row match faces Left
                // or Right and a column match faces Up or Down. distanceMoved is zeroed, so a look
                // in progress is dropped.
                if ((distanceMoved == 0 && state == State.Moving) || state == State.Looking)
                {
                    if (Target.boundingBox.min.Y == boundingBox.min.Y)
                    {
                        if(Target.Location.X > Location.X)
                            movingDirection = Direction.Right;
                        else if(Target.Location.X < Location.X)
                            movingDirection = Direction.Left;
                        state = State.Attacking;
                        distanceMoved = 0;
                    }
                    else if (Target.boundingBox.min.X == boundingBox.min.X)
                    {
                        if (Target.Location.Y > Location.Y)
                            movingDirection = Direction.Up;
                        else if (Target.Location.Y < Location.Y)
                            movingDirection = Direction.Down;
                        state = State.Attacking;
                        distanceMoved = 0;
                    }
                }
                // At a cell start, wandering picks a random open direction. Charging only
                // re-checks its current heading; if blocked, it turns into Looking with a list
                // that starts with the opposite way. A charge Left into a wall looks Right, Left,
                // Right.
                if (distanceMoved == 0)
                {
                    if (state == State.Moving)
                    {
                        collisionAction();
                    }
                    else if (state == State.Attacking)
                    {
                        checkAllCollisions();
                        if (collision != Collision.None)
                        {
                            state = State.Looking;
                            lookingList.Clear();
                            if (movingDirection == Direction.Left)
                            {
                                lookingList.Add(Direction.Right);
                                lookingList.Add(Direction.Left);
                                lookingList.Add(Direction.Right);
                            }
                            else if (movingDirection == Direction.Right)
                            {
                                lookingList.Add(Direction.Left);
                                lookingList.Add(Direction.Right);
                                lookingList.Add(Direction.Left);
                            }
                            else if (movingDirection == Direction.Up)
                            {
                                lookingList.Add(Direction.Down);
                                lookingList.Add(Direction.Up);
                                lookingList.Add(Direction.Down);
                            }
                            else if (movingDirection == Direction.Down)
                            {
                                lookingList.Add(Direction.Up);
                                lookingList.Add(Direction.Down);
                                lookingList.Add(Direction.Up);
                            }
                        }
                    }
                }
                if (state == State.Moving || state == State.Attacking)
                {
                    // A wandering cell takes 1.05 s and a charging cell 0.7 s. The overshoot trim
                    // keeps each cell at desiredDistance.
                    float speedDiv = 1.05f;
                    if (state == State.Attacking)
                        speedDiv = .7f;
                    distanceMoved += desiredDistance * Game.elapsedTime / speedDiv;
                    movementValue = desiredDistance * Game.elapsedTime / speedDiv;
                    if (distanceMoved > desiredDistance)
                    {
                        movementValue -= (distanceMoved - desiredDistance);
                        // Position advances only when nothing blocks and onTile is false.
                        if (collision == Collision.None && !onTile)
                            changeLocation();
                        distanceMoved = 0;
                        // After three wandering cells the bug looks along the other axis four
                        // times: a bug moving sideways looks Up, Down, Up, Down.
                        if (state == State.Moving)
                        {
                            squaresMoved++;
                            if (squaresMoved == 3)
                            {
                                state = State.Looking;
                                lookingList.Clear();
                                if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                                {
                                    lookingList.Add(Direction.Up);
                                    lookingList.Add(Direction.Down);
                                    lookingList.Add(Direction.Up);
                                    lookingList.Add(Direction.Down);
                                }
                                else
                                {
                                    lookingList.Add(Direction.Left);
                                    lookingList.Add(Direction.Right);
                                    lookingList.Add(Direction.Left);
                                    lookingList.Add(Direction.Right);
                                }
                            }
                        }
                        // Adding 0.1 then truncating corrects values that drifted just under a
                        // whole number before snapping.
                        Location.X = (int)(Location.X + .1f);
                        Location.Y = (int)(Location.Y + .1f);
                        snapToGrid();
                    }
                    else if (collision == Collision.None && !onTile)
                        changeLocation();
                    // Two frames per heading: frame 2·direction for the first 16 units of the cell
                    // and the next frame after. A direction value of 1 shows frames 2 then 3.
                    if (distanceMoved <= 16)
                        textureOffset = ((int)movingDirection) * 2;
                    else
                        textureOffset = ((int)movingDirection) * 2 + 1;
                }
                else if (state == State.Looking)
                {
                    // A look lasts 2.75 s per cell length. The entry index is
                    // min(ceil(distanceMoved / 32 · count − 1), count − 1). With four entries,
                    // distanceMoved 5 gives ceil(−0.375) = 0, and distanceMoved 10 gives
                    // ceil(0.25) = 1.
                    distanceMoved += desiredDistance * Game.elapsedTime / 2.75f;
                    movingDirection = lookingList[(int)Math.Min(Math.Ceiling(distanceMoved / 32f * lookingList.Count - 1), lookingList.Count - 1)];
                    textureOffset = ((int)movingDirection) * 2;
                    if (distanceMoved > desiredDistance)
                    {
                        // The look ends snapped to the grid, back in Moving with a fresh
                        // three-cell count.
                        distanceMoved = 0;
                        snapToGrid();
                        state = State.Moving;
                        squaresMoved = 0;
                    }
                }
                // With no open direction, frames 2 and 3 alternate by half cell.
                if (movingDirection == Direction.None)
                {
                    if (distanceMoved <= 16)
                        textureOffset = 2;
                    else
                        textureOffset = 3;
                }
            }
        }
        /// <summary>
        /// Picks a random index, and if that direction is blocked, copies the last entry over it
        /// and drops the last slot, then draws again from what remains. Each direction is tried at
        /// most once, and when all four fail the heading becomes None.
        /// </summary>
        protected override void collisionAction()
        {
            List<Direction> dirList = new List<Direction>();
            for (int i = 0; i < 4; i++)
                dirList.Add((Direction)i);
            int index = Game.Random(dirList.Count);
            movingDirection = dirList[index];
            checkAllCollisions();
            while (collision != Collision.None && dirList.Count != 0)
            {
                dirList[index] = dirList[dirList.Count - 1];
                dirList.RemoveAt(dirList.Count - 1);
                if (dirList.Count != 0)
                {
                    index = Game.Random(dirList.Count);
                    movingDirection = dirList[index];
                    checkAllCollisions();
                }
                else
                    movingDirection = Direction.None;
            }
        }
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Eight frames from tile column 0, two for each of the four headings, matching the
            // 2·direction offsets in move.
            for (int x = 0; x < 8; x++)
            {
                texels[x].s[0] = (float)(x * tileSize) / (float)Constants.enemyTextureSize.Width;
                texels[x].t[0] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * tileSize) / (float)Constants.enemyTextureSize.Height;
                texels[x].s[1] = (float)(x * tileSize + tileSize) / (float)Constants.enemyTextureSize.Width;
                texels[x].t[1] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * tileSize + tileSize) / (float)Constants.enemyTextureSize.Height;
            }
        }
    }
}
