/*
 * Drives a hopping enemy that jumps square to square, pauses between hops, and can leap two
 * squares across water. At each square boundary move calls collisionAction, which alternates
 * between two jobs. One is choosing a new direction through checkForValidMoves, which decides if
 * the next square can be landed on and if the hop spans one or two squares. The other is forcing
 * collision to Wall so the following cycle is spent standing. move scales its rate by
 * squaresToJump so every hop takes the same time and arcs Location.Y on sideways hops, while
 * updateBoundingBox keeps the box on the starting row and startingJumpLocationY restores that row
 * on landing.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ST3
{
    public class NinjaMonkey : Enemy1x1
    {
        #region Constructors
        public NinjaMonkey(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2.0f;

            collisionType = Collision.Enemy_One_Heart;

            giveHeart = 0.08f;
            giveStar = 4.0f;
        }

        /// <summary>
        /// Besides health, resets squaresToJump and recomputes the box's Y span directly, because
        /// updateBoundingBox leaves Y alone while the heading is Left or Right.
        /// </summary>
        public override void reset()
        {
            base.reset();

            Health = 2.0f;
            squaresToJump = 1;

            boundingBox.min.Y = (int)(Location.Y + 0.1f);
            boundingBox.max.Y = (int)(Location.Y + 32.0f - 1.0f + 0.1f);
        }
        #endregion

        #region Methods
        protected override void move()
        {
            if (hit)
                enemyHit();

            if (stallTime >= MAX_STALL_TIME && Health > 0.0f)
            {
                // At each square boundary collisionAction either picks a new hop or sets Wall for
                // a standing cycle.
                if (distanceMoved == 0.0f)
                {
                    //Just stepped on a square, so check for a collision.
                    collisionAction();
                }

                // The rate is scaled by squaresToJump, so one- and two-square hops both take 0.9
                // time units of Game.elapsedTime to cover their distance.
                distanceMoved += (desiredDistance * squaresToJump *
                   Game.elapsedTime / 0.9f);
                movementValue = (desiredDistance * squaresToJump *
                   Game.elapsedTime / 0.9f);

                // Landing: overshoot is trimmed as for a one-square step, but measured against
                // desiredDistance × squaresToJump.
                if (distanceMoved > desiredDistance * squaresToJump)
                {
                    movementValue -= (distanceMoved - desiredDistance * squaresToJump);

                    // A Wall cycle moves nothing. Otherwise the trimmed step lands the hop, and
                    // for a sideways hop Y goes back to the row stored at take-off, discarding
                    // whatever the arc left over.
                    if (collision != Collision.Wall)
                    {
                        changeLocation();

                        if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                            Location.Y = startingJumpLocationY;
                    }

                    distanceMoved = 0.0f;

                    //Correct the locations to make transition from square to square seamless:
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);

                    snapToGrid();
                }
                else if (collision != Collision.Wall)
                {
                    // Mid-hop the monkey moves along its heading every frame.
                    changeLocation();

                    // Sideways hops arc: Y rises at 8 × squaresToJump per 0.9 time units for the
                    // first half and falls at the same rate after. The peak is therefore about 4
                    // units for a one-square hop and 8 for a two-square hop (0.45 time units at
                    // that rate).
                    if (distanceMoved <= desiredDistance * squaresToJump / 2)
                    {
                        if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                            Location.Y += ((8.0f * squaresToJump) * Game.elapsedTime / 0.9f);
                    }
                    else if (distanceMoved > desiredDistance * squaresToJump / 2)
                    {
                        if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                            Location.Y -= ((8.0f * squaresToJump) * Game.elapsedTime / 0.9f);
                    }
                }

                // Direction.None borrows the frame pair of direction value 1.
                int dirIndex = (int)movingDirection;
                if (movingDirection == Direction.None)
                    dirIndex = 1;

                // Hopping holds frame 2 × dirIndex. During a Wall cycle distanceMoved still
                // advances, and the frame alternates with the next one every 8 units.
                if (collision != Collision.Wall)
                    textureOffset = dirIndex * 2;
                else
                {
                    if (distanceMoved <= 8.0f)
                        textureOffset = dirIndex * 2;
                    else if (distanceMoved > 8.0f &&
                             distanceMoved <= 16.0f)
                        textureOffset = dirIndex * 2 + 1;
                    else if (distanceMoved > 16.0f &&
                             distanceMoved <= 24.0f)
                        textureOffset = dirIndex * 2;
                    else
                        textureOffset = dirIndex * 2 + 1;
                }
            }
        }

        /// <summary>
        /// Decides if the square ahead in movingDirection can be landed on, leaving the answer in
        /// collision (Wall if not) and the hop length in squaresToJump. Plain ground is tried
        /// first, then special tiles, then water needing a two-square leap, and the first that
        /// succeeds returns.
        /// </summary>
        public void checkForValidMoves()
        {
            // Starts at Wall so that finding nothing means no move.
            collision = Collision.Wall;

            //First check for dungeon objects that are easy to check for:
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; ++i)
            {
                // foundDoorOfGround does not depend on ground tile i: it is true when any door
                // sits in the adjacent square, and then no ground tile can make the move valid.
                bool foundDoorOfGround = false;
                for (int doorIndex = 0; doorIndex < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; ++doorIndex)
                {
                    // Each heading tests boundingBox.Equals against the other object with a
                    // one-square offset: Up (0, −32), Down (0, 32), Left (32, 0), Right (−32, 0).
                    switch (movingDirection)
                    {
                        default:
                            break;
                        case Direction.Up:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[doorIndex].boundingBox, 0.0f, -32.0f))
                                foundDoorOfGround = true;
                            break;
                        case Direction.Down:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[doorIndex].boundingBox, 0.0f, 32.0f))
                                foundDoorOfGround = true;
                            break;
                        case Direction.Left:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[doorIndex].boundingBox, 32.0f, 0.0f))
                                foundDoorOfGround = true;
                            break;
                        case Direction.Right:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[doorIndex].boundingBox, -32.0f, 0.0f))
                                foundDoorOfGround = true;
                            break;
                    }
                }

                //If a groundtile is stacked on a door, forget it, it's unrealistic for the NinjaMonkey to be on that groundtile.
                if (!foundDoorOfGround)
                {
                    switch (movingDirection)
                    {
                        case Direction.Up:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 0.0f, -32.0f))
                                collision = Collision.None;
                            break;
                        case Direction.Down:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 0.0f, 32.0f))
                                collision = Collision.None;
                            break;
                        case Direction.Left:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 32.0f, 0.0f))
                                collision = Collision.None;
                            break;
                        case Direction.Right:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, -32.0f, 0.0f))
                                collision = Collision.None;
                            break;
                    }

                    // An adjacent ground tile ends the search with a one-square hop.
                    if (collision != Collision.Wall)
                    {
                        squaresToJump = 1;
                        return;
                    }
                }
            }

            //Check to see if there is a special tile obstacle that is in front of the NinjaMonkey
            for (int index = 0; index < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; ++index)
                CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[index]);

            // Any adjacent object of these kinds sets collision to Tile through
            // CheckIfStandingNextToTile. Switches and triggered tiles count only when Enabled, and
            // sinking tiles only before they are triggered.
            for (int index = 0; index < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; ++index)
                CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[index]);

            for (int index = 0; index < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; ++index)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[index].Enabled)
                    CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[index]);
            }

            for (int index = 0; index < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; ++index)
            {
                if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[index].triggered)
                    CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[index]);
            }

            for (int index = 0; index < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; ++index)
                CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[index]);

            for (int index = 0; index < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; ++index)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[index].Enabled)
                    CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[index]);
            }

            for (int index = 0; index < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; ++index)
                CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[index]);

            // An adjacent special tile can be landed on with a one-square hop.
            if (collision != Collision.Wall)
            {
                squaresToJump = 1;
                return;
            }

            //Next, look to see if there is water 2 squares in any direction.
            for (int waterI = 0; waterI < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; ++waterI)
            {
                // For this water entry every landable kind is handed to CheckForValidTileMove,
                // with the same Enabled and triggered filters as above; here ground tiles are
                // passed without the door test.
                for (int tileI = 0; tileI < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; ++tileI)
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterI],
                                          Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[tileI]);

                for (int groundI = 0; groundI < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; ++groundI)
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterI],
                                          Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[groundI]);

                for (int triggerStepI = 0; triggerStepI < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; ++triggerStepI)
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterI],
                                          Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[triggerStepI]);

                for (int triggerSwitchI = 0; triggerSwitchI < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; ++triggerSwitchI)
                {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[triggerSwitchI].Enabled)
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterI],
                                              Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[triggerSwitchI]);
                }

                for (int sinkingTileI = 0; sinkingTileI < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; ++sinkingTileI)
                {
                    if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[sinkingTileI].triggered)
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterI],
                                              Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[sinkingTileI]);
                }

                for (int lightSwitchI = 0; lightSwitchI < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; ++lightSwitchI)
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterI],
                                          Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[lightSwitchI]);

                for (int triggeredTileI = 0; triggeredTileI < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; ++triggeredTileI)
                {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[triggeredTileI].Enabled)
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterI],
                                              Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[triggeredTileI]);
                }

                for (int invisibleTileI = 0; invisibleTileI < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; ++invisibleTileI)
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterI],
                                          Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[invisibleTileI]);

                // Checked after each water entry, so the first entry that leaves collision other
                // than Wall sets a two-square hop. With no water, or no success, collision stays
                // Wall.
                if (collision != Collision.Wall)
                {
                    squaresToJump = 2;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets collision to Tile when tileObject's box lies in the adjacent square along
        /// movingDirection. It never sets Wall, so a single match among many calls is enough;
        /// Direction.None matches nothing.
        /// </summary>
        void CheckIfStandingNextToTile(STObject tileObject)
        {
            switch (movingDirection)
            {
                default:
                    break;
                case Direction.Up:
                    if (boundingBox.Equals(tileObject.boundingBox, 0.0f, -32.0f))
                        collision = Collision.Tile;
                    break;
                case Direction.Down:
                    if (boundingBox.Equals(tileObject.boundingBox, 0.0f, 32.0f))
                        collision = Collision.Tile;
                    break;
                case Direction.Left:
                    if (boundingBox.Equals(tileObject.boundingBox, 32.0f, 0.0f))
                        collision = Collision.Tile;
                    break;
                case Direction.Right:
                    if (boundingBox.Equals(tileObject.boundingBox, -32.0f, 0.0f))
                        collision = Collision.Tile;
                    break;
            }
        }

        /// <summary>
        /// X follows Location every call, while Y is refreshed only for vertical or no heading, so
        /// a sideways hop's arc never lifts the box off its row. For example Location.X 63.95 gives
        /// min 64 and max 95.
        /// </summary>
        public override void updateBoundingBox()
        {
            boundingBox.min.X = (int)(Location.X + 0.1f);
            boundingBox.max.X = (int)(Location.X + 32.0f - 1.0f + 0.1f);

            if (movingDirection != Direction.Left && movingDirection != Direction.Right)
            {
                boundingBox.min.Y = (int)(Location.Y + 0.1f);
                boundingBox.max.Y = (int)(Location.Y + 32.0f - 1.0f + 0.1f);
            }
        }

        /// <summary>
        /// Runs at each square boundary. After a Wall cycle it draws directions at random without
        /// repeats until checkForValidMoves accepts one, falling back to Direction.None. After a
        /// hop it resets squaresToJump and forces Wall, so the next cycle is a pause.
        /// </summary>
        protected override void collisionAction()
        {
            if (collision == Collision.Wall)
            {
                // All four directions are candidates, so the monkey may hop the same way again.
                List<Direction> newDirections = new List<Direction>();

                for (int i = 0; i < 4; ++i)
                    newDirections.Add((Direction)i);

                int index = Game.Random(newDirections.Count);
                movingDirection = newDirections[index];
                checkForValidMoves();

                while (collision == Collision.Wall && newDirections.Count != 0)
                {
                    // Drops the rejected choice by copying the last entry over it and removing the
                    // last.
                    newDirections[index] = newDirections[newDirections.Count - 1];
                    newDirections.RemoveAt(newDirections.Count - 1);

                    if (newDirections.Count != 0)
                    {
                        index = Game.Random(newDirections.Count);
                        movingDirection = newDirections[index];
                        checkForValidMoves();
                    }
                    else
                        movingDirection = Direction.None;
                }

                // Recorded after the choice so a sideways hop can restore this row when it lands.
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
            // Each call also sets a random heading from Game.Random(4).
            movingDirection = (Direction)Game.Random(4);

            // Eight 16-pixel frames from columns 8 to 15 of the textureValue row, two per heading.
            for (int i = 0; i < 8; ++i)
            {
                texels[i].s[0] = (int)((i + 8) * 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16.0f) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = (int)((i + 8) * 16.0f + 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16.0f + 16.0f) / (float)Constants.enemyTextureSize.Height;
            }
        }
        #endregion

        #region Variables
        /// <summary>
        /// Location.Y at take-off, put back when a sideways hop lands.
        /// </summary>
        float startingJumpLocationY;
        /// <summary>
        /// 1 for a normal hop and 2 for a leap over water; reset to 1 after each hop.
        /// </summary>
        int squaresToJump = 1;
        #endregion
    }
}
