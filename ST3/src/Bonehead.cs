/*
 * Runs a five-health enemy that walks the tile grid, turns toward the player when it shares their
 * row or column, sidesteps and pauses when blocked, and hops over water. Once any stall has run
 * out, move drives a small state machine each frame. At each square boundary, collisionAction
 * calls checkForValidMoves to probe the room's object lists for a standable square one tile ahead,
 * then chooses the next state or a new random direction. checkForValidMoves writes the shared
 * collision field and squaresToJump, which move then reads. updateBoundingBox holds the box's Y
 * fixed during horizontal travel, so the jump arc does not shift the row used for the grid checks.
 */
using System;
using System.Collections.Generic;
using Tao.OpenGl;
using System.Drawing;

namespace ST3
{
    public class Bonehead : Enemy1x2, ITileWalker
    {
        /// <summary>
        /// Moving walks and chases; MoveOverOneSquare takes one step in a newly drawn direction and
        /// then Stalls; Stall and StallBeforeJump wait one square's worth of time without moving;
        /// Jumping crosses squaresToJump squares.
        /// </summary>
        public enum State
        {
            Moving,
            MoveOverOneSquare,
            Stall,
            StallBeforeJump,
            Jumping
        }

        /// <summary>
        /// Changed only by move and collisionAction; reset restores Moving.
        /// </summary>
        State state;

        /// <summary>
        /// The Y at the start of a jump, written back after a horizontal jump so the arc leaves no
        /// vertical drift.
        /// </summary>
        float startingJumpLocationY;

        /// <summary>
        /// checkForValidMoves sets this to 1 when plain ground lies ahead and to 2 when the water
        /// check succeeds; Jumping multiplies both distance and speed by it.
        /// </summary>
        int squaresToJump = 1;

        public Bonehead(
            PointF location,
            TextureValue textureValue,
            SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            // state is not set here; as an enum field it starts at its first member, Moving.
            Health = 5;
            collisionType = Collision.Enemy_One_and_One_Half_Hearts;

            giveHeart = 0.08f;
            giveStar = 0.2f;            
        }

        #region reset

        public override void reset()
        {
            base.reset();

            Health = 5;
            state = State.Moving;

            // Sets the box's Y directly because updateBoundingBox skips Y while moving left or
            // right, and the random starting direction may be horizontal.
            boundingBox.min.Y = (int)(Location.Y + 0.1f);
            boundingBox.max.Y = (int)(Location.Y + 31 + 0.1f);
        }
        #endregion

        #region move

        protected override void move()
        {
            // Hit handling comes before the stall check, so damage is processed even while stalled
            // or at zero health.
            if (hit)
                enemyHit();

            // Nothing moves until stallTime reaches MAX_STALL_TIME, and a Bonehead with no health
            // stops moving entirely.
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // At each square boundary the surroundings are re-checked, which can change state
                // and direction before the chase below.
                if (distanceMoved == 0)
                    collisionAction();

                // Chasing needs exact row or column alignment of the box minimums and never turns
                // straight around: going Left with the player to the right keeps it going Left.
                if (state == State.Moving && distanceMoved == 0)
                {
                    Direction pastDirection = movingDirection;

                    if (Target.boundingBox.min.Y == boundingBox.min.Y)
                    {
                        if (Target.Location.X > Location.X)
                        {
                            if (movingDirection != Direction.Left)
                                movingDirection = Direction.Right;
                        }
                        else if (Target.Location.X < Location.X)
                        {
                            if (movingDirection != Direction.Right)
                                movingDirection = Direction.Left;
                        }
                    }
                    else if (Target.boundingBox.min.X == boundingBox.min.X)
                    {
                        // A larger target Y selects Up, so Up travels toward larger Y.
                        if (Target.Location.Y > Location.Y)
                        {
                            if (movingDirection != Direction.Down)
                                movingDirection = Direction.Up;
                        }
                        else if (Target.Location.Y < Location.Y)
                        {
                            if (movingDirection != Direction.Up)
                                movingDirection = Direction.Down;
                        }
                    }

                    // A new heading is checked at once, so turning into a wall or water is
                    // resolved before any movement this frame.
                    if (pastDirection != movingDirection)
                        collisionAction();
                }

                if (state == State.Moving)
                {
                    // Each frame adds desiredDistance times elapsedTime divided by 1.05, so a
                    // square takes elapsedTime summing to about 1.05.
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f;
                    movementValue = desiredDistance * Game.elapsedTime / 1.05f;
                    if (distanceMoved > desiredDistance)
                    {
                        // The overshoot is taken off the last frame's movement so the square
                        // totals exactly desiredDistance. If desiredDistance were 32, going from
                        // 30 by 5 reaches 35, and movementValue becomes 5 - 3 = 2.
                        movementValue -= distanceMoved - desiredDistance;
                        // Moves only when the last check found a free square and onTile is false;
                        // otherwise the time passes with the Bonehead standing still.
                        if (collision == Collision.None && onTile == false)
                            changeLocation();
                        distanceMoved = 0;
                        // Truncating after adding 0.1 removes float error just below a whole
                        // coordinate before snapToGrid aligns it.
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);

                        snapToGrid();
                    }
                    else
                    {
                        if (collision == Collision.None && onTile == false)
                            changeLocation();
                    }
                }

                // Steps just as Moving does, but finishing the square leads to Stall instead of
                // chasing again.
                if (state == State.MoveOverOneSquare)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f;
                    movementValue = desiredDistance * Game.elapsedTime / 1.05f;
                    if (distanceMoved > desiredDistance)
                    {
                        movementValue -= distanceMoved - desiredDistance;
                        if (collision == Collision.None && onTile == false)
                            changeLocation();
                        distanceMoved = 0;
                        // The Stall block comes later in move, so it also runs in this same frame
                        // and the pause starts at once.
                        state = State.Stall;
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);

                        snapToGrid();
                    }
                    else
                    {
                        if (collision == Collision.None && onTile == false)
                            changeLocation();
                    }
                }

                // Pauses for one square's duration: distance is counted, but movementValue is not
                // set and changeLocation is not called.
                if (state == State.Stall)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f;
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                        snapToGrid();
                        // The Moving block comes before this one, so walking resumes next frame
                        // with distanceMoved at 0, which triggers collisionAction.
                        state = State.Moving;
                    }
                }

                if (state == State.StallBeforeJump)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f;
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                        snapToGrid();
                        startingJumpLocationY = Location.Y;
                        // The Jumping block is checked after this one, so the jump's first step
                        // happens in this same frame.
                        state = State.Jumping;
                    }
                }

                if (state == State.Jumping)
                {
                    // Distance and speed are both multiplied by squaresToJump, so a two-square
                    // jump takes the same time as a one-square walk.
                    distanceMoved += desiredDistance * squaresToJump * Game.elapsedTime / 1.05f;
                    movementValue = desiredDistance * squaresToJump * Game.elapsedTime / 1.05f;
                    if (distanceMoved > desiredDistance * squaresToJump)
                    {
                        movementValue -= distanceMoved - desiredDistance * squaresToJump;
                        // Unlike walking, jump steps call changeLocation without checking
                        // collision, which is how the Bonehead crosses the water ahead.
                        changeLocation();
                        // Restoring the saved Y cancels whatever the arc left behind. The rise and
                        // fall halves depend on frame times, so they need not balance.
                        if (movingDirection == Direction.Left ||
                            movingDirection == Direction.Right)
                            Location.Y = startingJumpLocationY;
                        distanceMoved = 0;
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);

                        snapToGrid();
                        state = State.Moving;
                    }
                    else
                    {
                        changeLocation();
                        // Horizontal jumps rise by 5 * squaresToJump, scaled by frame time, in the
                        // first half and sink at the same rate in the second, drawing an arc;
                        // vertical jumps get no arc.
                        if (distanceMoved <= desiredDistance * squaresToJump / 2)
                        {
                            if (movingDirection == Direction.Left ||
                                movingDirection == Direction.Right)
                                Location.Y += (5 * squaresToJump) * Game.elapsedTime / 1.05f;
                        }
                        else if (distanceMoved > desiredDistance * squaresToJump / 2)
                        {
                            if (movingDirection == Direction.Left ||
                                movingDirection == Direction.Right)
                                Location.Y -= (5 * squaresToJump) * Game.elapsedTime / 1.05f;
                        }
                    }
                }

                // Each direction has two frames, (int)movingDirection * 2 and the one after it.
                // The second shows while stalling before a jump, the first while jumping;
                // otherwise the first shows for the opening 16 units of a square and the second
                // after that.
                if (movingDirection != Direction.None)
                {
                    if (state == State.StallBeforeJump)
                        textureOffset = ((int)movingDirection * 2) + 1;
                    else if (state == State.Jumping)
                        textureOffset = ((int)movingDirection * 2);
                    else if (distanceMoved <= 16)
                        textureOffset = ((int)movingDirection * 2);
                    else
                        textureOffset = ((int)movingDirection * 2) + 1;
                }
                else
                {
                    // With no direction, frames 2 and 3 alternate by the same 16-unit split.
                    if (distanceMoved <= 16)
                        textureOffset = 2;
                    else
                        textureOffset = 3;
                }
            }
        }

        /// <summary>
        /// Starts from Wall and searches for a standable square one tile ahead in movingDirection,
        /// returning at the first match. collision ends as None for a walkable square, as
        /// CheckForValidTileMove leaves it for a water crossing, or as Wall when nothing matched.
        /// With Direction.None, no switch case matches, so the ground and tile checks cannot
        /// succeed.
        /// </summary>
        public void checkForValidMoves()
        {
            collision = Collision.Wall;

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; i++)
            {
                // Any door one tile ahead sets openDoor, enabled or not, and the ground tile is
                // then skipped. The door test does not depend on i, so a door ahead rules out
                // every ground tile.
                bool openDoor = false;
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; j++)
                {
                    switch (movingDirection)
                    {
                        case Direction.Up:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, 0, -SpriteObject.FULL))
                                openDoor = true;
                            break;
                        case Direction.Down:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, 0, SpriteObject.FULL))
                                openDoor = true;
                            break;
                        case Direction.Left:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, SpriteObject.FULL, 0))
                                openDoor = true;
                            break;
                        case Direction.Right:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, -SpriteObject.FULL, 0))
                                openDoor = true;
                            break;
                    }
                }
                if (!openDoor)
                {
                    switch (movingDirection)
                    {
                        case Direction.Up:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 0, -SpriteObject.FULL))
                                collision = Collision.None;
                            break;
                        case Direction.Down:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 0, SpriteObject.FULL))
                                collision = Collision.None;
                            break;
                        case Direction.Left:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, SpriteObject.FULL, 0))
                                collision = Collision.None;
                            break;
                        case Direction.Right:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, -SpriteObject.FULL, 0))
                                collision = Collision.None;
                            break;
                    }
                    // A ground match sets a one-square step and ends the search.
                    if (collision != Collision.Wall)
                    {
                        squaresToJump = 1;
                        return;
                    }
                }
            }

            // The remaining lists go through CheckIfNextToTile. Sinking tiles count only before
            // they are triggered, and switches and triggered tiles only when Enabled. These
            // returns leave squaresToJump as it was.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; i++)
            {
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[i]))
                    return;
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; i++)
            {
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[i]))
                    return;
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].Enabled)
                {
                    if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i]))
                        return;
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; i++)
            {
                if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].triggered)
                {
                    if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i]))
                        return;
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; i++)
            {
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[i]))
                    return;
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i].Enabled)
                {
                    if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i]))
                        return;
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; i++)
            {
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i]))
                    return;
            }

            // Water is checked last: each water object is paired with every object in the walkable
            // lists, and CheckForValidTileMove decides the result. As soon as one water object
            // leaves collision other than Wall, the jump length becomes 2; the pairing makes water
            // count times walkable count calls.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; i++)
            {
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; j++)
                {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[j]);
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; j++)
                {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[j]);
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; j++)
                {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[j]);
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; j++)
                {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j].Enabled)
                    {
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j]);
                    }
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; j++)
                {
                    if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j].triggered)
                    {
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j]);
                    }
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; j++)
                {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[j]);
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; j++)
                {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j].Enabled)
                    {
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j]);
                    }
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; j++)
                {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[j]);
                }

                if (collision != Collision.Wall)
                {
                    squaresToJump = 2;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets collision to None when tileObject is one tile ahead and returns whether collision
        /// is None. Callers reach it only while collision is still Wall, so true means this tile
        /// matched; the offsets mirror the ground check, for example (0, -FULL) for Up.
        /// </summary>
        bool CheckIfNextToTile(STObject tileObject)
        {
            switch (movingDirection)
            {
                case Direction.Up:
                    if (boundingBox.Equals(tileObject.boundingBox, 0, -SpriteObject.FULL))
                        collision = Collision.None;
                    break;
                case Direction.Down:
                    if (boundingBox.Equals(tileObject.boundingBox, 0, SpriteObject.FULL))
                        collision = Collision.None;
                    break;
                case Direction.Left:
                    if (boundingBox.Equals(tileObject.boundingBox, SpriteObject.FULL, 0))
                        collision = Collision.None;
                    break;
                case Direction.Right:
                    if (boundingBox.Equals(tileObject.boundingBox, -SpriteObject.FULL, 0))
                        collision = Collision.None;
                    break;
            }

            return collision == Collision.None ?
                true : false;
        }

        /// <summary>
        /// Probes ahead, then sets the state: a wall while Moving starts a one-square sidestep, and
        /// water from any state starts the stall before a jump.
        /// </summary>
        protected override void collisionAction()
        {
            checkForValidMoves();

            if (collision == Collision.Wall && state == State.Moving)
            {
                state = State.MoveOverOneSquare;
            }

            if (collision == Collision.Water)
            {
                state = State.StallBeforeJump;
            }

            // Any block other than None or Water, or a freshly started sidestep, draws a random
            // new direction from those other than the current one.
            if ((collision != Collision.None && collision != Collision.Water) ||
                state == State.MoveOverOneSquare)
            {
                List<Direction> newDirections = new List<Direction>();
                for (int i = 0; i < 4; i++)
                {
                    if (i != ((int)movingDirection))
                        newDirections.Add((Direction)i);
                }

                int index = Game.Random(newDirections.Count);
                movingDirection = newDirections[index];
                checkForValidMoves();

                // Tries candidates until one is free: a failed direction is overwritten by the
                // last entry and the list shrinks, then another is drawn. A Water result counts as
                // a failure here, so a redirect never starts a jump; if every candidate fails, the
                // direction becomes None.
                while (collision != Collision.None &&
                    newDirections.Count != 0)
                {
                    //quick remove
                    newDirections[index] = newDirections[newDirections.Count - 1];
                    newDirections.RemoveAt(newDirections.Count - 1);

                    if (newDirections.Count != 0)
                    {
                        index = Game.Random(newDirections.Count);
                        movingDirection = newDirections[index];
                        checkForValidMoves();
                    }
                    else
                    {
                        movingDirection = Direction.None;
                    }
                }
            }
        }
        #endregion
        #region setupTextureCoordinates

        /// <summary>
        /// Also picks a random starting direction, with textureOffset 0, 2, 4 or 6, the first frame
        /// of that direction's pair as move uses it. It then maps eight frames from 16-pixel-wide
        /// columns 16 to 23 of the enemy sheet, each 32 pixels tall, starting at Height -
        /// textureValue * 16.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            switch ((Direction)Game.Random(4))
            {
                case Direction.Up: textureOffset = 0; movingDirection = Direction.Up; break;
                case Direction.Down: textureOffset = 2; movingDirection = Direction.Down; break;
                case Direction.Left: textureOffset = 4; movingDirection = Direction.Left; break;
                case Direction.Right: textureOffset = 6; movingDirection = Direction.Right; break;
            }

            for (int i = 0; i < 8; i++)
            {
                texels[i].s[0] = (i + 16) * 16.0f / Constants.enemyTextureSize.Width;
                //t
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (((int)textureValue) * 16.0f)) / Constants.enemyTextureSize.Height;

                texels[i].s[1] = ((i + 16) * 16 + 16.0f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (((int)textureValue) * 16.0f) + 32) / Constants.enemyTextureSize.Height;
            }
        }
        #endregion

        #region updateBoundingBox
        /// <summary>
        /// X follows Location on every call, but Y is refreshed only for vertical or no movement.
        /// During horizontal walks and jump arcs the box therefore keeps its row for the chase's
        /// row test and the adjacency checks. The empty branch leaves Y as last set by reset or a
        /// vertical move.
        /// </summary>
        public override void updateBoundingBox()
        {
            boundingBox.min.X = (int)(Location.X + 0.1f);
            boundingBox.max.X = (int)(Location.X + 31 + 0.1f);

            if (movingDirection == Direction.Left ||
                movingDirection == Direction.Right)
            {
            }
            else
            {
                boundingBox.min.Y = (int)(Location.Y + 0.1f);
                boundingBox.max.Y = (int)(Location.Y + 31 + 0.1f);
            }
        }
        #endregion
    }
}
