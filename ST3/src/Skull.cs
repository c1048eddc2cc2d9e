/*
 * Grid-hopping enemy that alternates between two 1.4-second phases, both timed by distanceMoved.
 * In a hop phase it moves one square, or two when checkForValidMoves finds water to cross, and
 * shows a single frame. In a rest phase it stays in place and alternates two frames.
 * collisionAction runs when distanceMoved is 0 and switches phases through the shared collision
 * field. Wall means rest or choose, and any other value means a chosen hop is under way. Sideways
 * hops arc in Y while the bounding box keeps its Y, and Y is restored on landing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
    public class Skull : Enemy1x1
    {
        /// <summary>
        /// Location.Y when the current direction was chosen; a sideways hop resets Y to it on
        /// landing, so the arc leaves no drift.
        /// </summary>
        float startingJumpLocationY;
        /// <summary>
        /// Last sideways direction; it sets the facing frames even during vertical hops.
        /// </summary>
        Direction leftRightMovingDirection;

        /// <summary>
        /// 1 for an adjacent square, 2 for a jump across water; it scales hop length and arc
        /// height, but not duration.
        /// </summary>
        int squaresToJump = 1;

        public Skull(PointF location, TextureValue textureValue, SpriteValue spriteValue) : base(location, textureValue, spriteValue)
        {
            Health = 2;
            collisionType = Collision.Enemy_One_Heart;
            giveHeart = 0.08f;
            giveStar = MAX_STALL_TIME;
        }

        public override void reset()
        {
            base.reset();
            
            // Health and hop length return to their start values.
            Health = 2;

            squaresToJump = 1;

            // Box Y is recomputed from Location because updateBoundingBox leaves Y alone during
            // sideways moves.
            boundingBox.min.Y = (int)(Location.Y + 0.1f);
            boundingBox.max.Y = (int)(Location.Y + 31 + 0.1f);
        }

        protected override void move()
        {
            if (hit)
            {
                enemyHit();
            }

            // Movement waits until stallTime reaches MAX_STALL_TIME and stops once Health reaches
            // 0.
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // distanceMoved is 0 only at the start of each phase, so collisionAction runs once
                // per phase.
                if (distanceMoved == 0)
                {
                    collisionAction();
                }

                // The step is scaled so every phase lasts 1.4 s of elapsed time whatever its
                // length, e.g. if desiredDistance is 32, a two-square jump moves 64 units in 1.4
                // s.
                distanceMoved += (desiredDistance * squaresToJump) * Game.elapsedTime / 1.4f;
                movementValue = (desiredDistance * squaresToJump) * Game.elapsedTime / 1.4f;

                if (distanceMoved > (desiredDistance * squaresToJump))
                {
                    // The overshoot is trimmed so the last step lands exactly, e.g. with a target
                    // of 32, distanceMoved 33.5 and a step of 2, movementValue becomes 0.5.
                    movementValue -= (distanceMoved - (desiredDistance * squaresToJump));

                    // During a rest phase collision is Wall, so the position does not change.
                    if (collision != Collision.Wall)
                    {
                        changeLocation();

                        if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                        {
                            Location.Y = startingJumpLocationY;
                        }
                    }

                    distanceMoved = 0;

                    // Adding 0.1 before truncating absorbs float error just below a whole number,
                    // e.g. 63.98 becomes 64 rather than 63.
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);

                    snapToGrid();
                }
                else if (collision != Collision.Wall)
                {
                    changeLocation();

                    // In the first half of a sideways hop Y rises and in the second it falls, each
                    // by 5 * squaresToJump * 0.5, e.g. 2.5 units for one square; the landing then
                    // resets Y exactly.
                    if ((distanceMoved <= (desiredDistance * squaresToJump) / 2.0f) && (movingDirection == Direction.Left || movingDirection == Direction.Right))
                    {
                        Location.Y += 5 * squaresToJump * Game.elapsedTime / 1.4f;
                    }
                    else if ((distanceMoved > (desiredDistance * squaresToJump) / 2.0f) && (movingDirection == Direction.Left || movingDirection == Direction.Right))
                    {
                        Location.Y -= 5 * squaresToJump * Game.elapsedTime / 1.4f;
                    }
                }


                // While hopping, one frame is shown. While resting, the frame flips every 8 units
                // of distanceMoved: frame 0, 1, 0, then 1 for the rest of the phase.
                if (collision != Collision.Wall)
                {
                    textureOffset = ((int)leftRightMovingDirection) * 2;
                }
                else
                {
                    if (distanceMoved <= 1 * 8.0f)
                        textureOffset = ((int)leftRightMovingDirection) * 2;
                    else if (distanceMoved > 1 * 8.0f && distanceMoved <= 2 * 8.0f)
                        textureOffset = ((int)leftRightMovingDirection) * 2 + 1;
                    else if (distanceMoved > 2 * 8.0f && distanceMoved <= 3 * 8.0f)
                        textureOffset = ((int)leftRightMovingDirection) * 2;
                    else
                        textureOffset = ((int)leftRightMovingDirection) * 2 + 1;
                }
            }
        }

        /// <summary>
        /// Sets collision to something other than Wall when a hop in movingDirection is allowed,
        /// and sets squaresToJump to match. Ground that is not a door is checked first, then
        /// tile-like objects, then water with a landing square. Each check looks for an object one
        /// 32-unit square away, with the offsets passed to Equals giving the direction. The method
        /// returns at the first success; if nothing matches, collision stays Wall.
        /// </summary>
        public void checkForValidMoves()
        {
            collision = Collision.Wall;

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; i++)
            {
                // The door scan does not depend on i, so it gives the same answer for every ground
                // square; a door next to the skull blocks all ground hops.
                bool skullJumpingOnDoor = false;
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; j++)
                {
                    switch (movingDirection)
                    {
                        case Direction.Up:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, 0, -32))
                            {
                                skullJumpingOnDoor = true;
                            }
                            break;
                        case Direction.Down:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, 0, 32))
                            {
                                skullJumpingOnDoor = true;
                            }
                            break;
                        case Direction.Left:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, 32, 0))
                            {
                                skullJumpingOnDoor = true;
                            }
                            break;
                        case Direction.Right:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, -32, 0))
                            {
                                skullJumpingOnDoor = true;
                            }
                            break;
                    }
                }

                if (!skullJumpingOnDoor)
                {

                    switch (movingDirection)
                    {
                        case Direction.Up:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 0, -32))
                            {
                                collision = Collision.None;
                            }
                            break;
                        case Direction.Down:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 0, 32))
                            {
                                collision = Collision.None;
                            }
                            break;
                        case Direction.Left:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 32, 0))
                            {
                                collision = Collision.None;
                            }
                            break;
                        case Direction.Right:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, -32, 0))
                            {
                                collision = Collision.None;
                            }
                            break;
                    }

                    // First ground square found next to the skull allows a one-square hop.
                    if (collision != Collision.Wall)
                    {
                        squaresToJump = 1;
                        return;
                    }
                }
            }

            // Any adjacent tile-like object sets collision to Tile, which also counts as a valid
            // hop. Trigger switches and triggered tiles count only when enabled, and sinking tiles
            // only before they are triggered.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; i++)
            {
                CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[i]);
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; i++)
            {
                CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[i]);
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].Enabled)
                {
                    CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i]);
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; i++)
            {
                if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].triggered)
                {
                    CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i]);
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; i++)
            {
                CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[i]);
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i].Enabled)
                {
                    CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i]);
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; i++)
            {
                CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i]);
            }

            if (collision != Collision.Wall)
            {
                squaresToJump = 1;
                return;
            }


            // Each water square is paired with every possible landing object through
            // CheckForValidTileMove. The first water square for which that leaves collision other
            // than Wall makes this a two-square jump.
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
        /// Sets collision to Tile when tileObject is one square away in movingDirection; it never
        /// resets collision back to Wall.
        /// </summary>
        private void CheckIfStandingNextToTile(STObject tileObject)
        {
            switch (movingDirection)
            {
                case Direction.Up:
                    if (boundingBox.Equals(tileObject.boundingBox, 0, -32))
                    {
                        collision = Collision.Tile;
                    }
                    break;
                case Direction.Down:
                    if (boundingBox.Equals(tileObject.boundingBox, 0, 32))
                    {
                        collision = Collision.Tile;
                    }
                    break;
                case Direction.Left:
                    if (boundingBox.Equals(tileObject.boundingBox, 32, 0))
                    {
                        collision = Collision.Tile;
                    }
                    break;
                case Direction.Right:
                    if (boundingBox.Equals(tileObject.boundingBox, -32, 0))
                    {
                        collision = Collision.Tile;
                    }
                    break;
            }
        }

        public override void updateBoundingBox()
        {
            boundingBox.min.X = (int)(Location.X + 0.1f);
            boundingBox.max.X = (int)(Location.X + 31 + 0.1f);

            // Y is skipped during sideways moves so the hop arc does not shift the collision box.
            if (movingDirection != Direction.Left && movingDirection != Direction.Right)
            {
                boundingBox.min.Y = (int)(Location.Y + 0.1f);
                boundingBox.max.Y = (int)(Location.Y + 31 + 0.1f);
            }
        }

        /// <summary>
        /// In the Wall state, directions are drawn at random without repeats until one passes
        /// checkForValidMoves. If all four fail, movingDirection becomes None and the skull rests
        /// again. In any other state, a hop has just ended, so collision returns to Wall and
        /// squaresToJump to 1, which starts a rest phase.
        /// </summary>
        protected override void collisionAction()
        {
            if (collision == Collision.Wall)
            {
                List<Direction> possibleDirections = new List<Direction>();

                // Holds the four direction values 0 to 3 as candidates.
                for (int i = 0; i < 4; i++)
                {
                    possibleDirections.Add((Direction)i);
                }

                int randomIndex = Game.Random(possibleDirections.Count);
                movingDirection = possibleDirections[randomIndex];
                checkForValidMoves();

                while (collision == Collision.Wall && possibleDirections.Count != 0)
                {
                    // The failed entry is overwritten by the last one and the last is removed, so
                    // removal does not shift the list. For example, if Up fails among Up, Down,
                    // Left, Right, it becomes Right, Down, Left.
                    possibleDirections[randomIndex] = possibleDirections[possibleDirections.Count - 1];
                    possibleDirections.RemoveAt(possibleDirections.Count - 1);

                    if (possibleDirections.Count != 0)
                    {
                        randomIndex = Game.Random(possibleDirections.Count);
                        movingDirection = possibleDirections[randomIndex];
                        checkForValidMoves();
                    }
                    else
                    {
                        movingDirection = Direction.None;
                    }
                }

                if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                {
                    leftRightMovingDirection = movingDirection;
                }

                // Saved whether or not the move is sideways, so a later sideways landing restores
                // this height.
                startingJumpLocationY = Location.Y;
            }
            else
            {
                squaresToJump = 1;
                collision = Collision.Wall;
            }
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Starts facing left or right at random; offsets 4 and 6 match the
            // leftRightMovingDirection * 2 formula used in move.
            int randomDirection = Game.Random(2);

            if (randomDirection == 0)
            {
                textureOffset = 4;
                movingDirection = Direction.Left;
            }
            else
            {
                textureOffset = 6;
                movingDirection = Direction.Right;
            }

            leftRightMovingDirection = movingDirection;

            // Texels 0 to 3 are zeroed; only texels 4 to 7 hold frames.
            for (int i = 0; i < 4; i++)
            {
                texels[i].s[0] = 0;
                texels[i].t[0] = 0;
                texels[i].s[1] = 0;
                texels[i].t[1] = 0;
            }

            for (int i = 0; i < 4; i++)
            {
                // Frames come from columns 12 to 15 in row textureValue, counted from the top of
                // the enemy sheet. For example, with textureValue 2, t runs from (height -
                // 32)/height to (height - 16)/height, and frame i = 0 spans s from 192/width to
                // 208/width.
                texels[i + 4].s[0] = (float)(((i % 4) + 12) * 16) / Constants.enemyTextureSize.Width;
                texels[i + 4].t[0] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16)) / Constants.enemyTextureSize.Height;
                texels[i + 4].s[1] = (float)((((i % 4) + 12) * 16) + 16) / Constants.enemyTextureSize.Width;
                texels[i + 4].t[1] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16) + 16) / Constants.enemyTextureSize.Height;
            }
        }
    }
}
