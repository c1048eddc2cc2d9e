/*
 * Runs an enemy that waits hidden, appears on the target's row at a tile picked from what lies
 * along that row, slides across, and fires two projectiles on the way. move() uses distanceMoved
 * as a phase timer. When a Hidden phase ends, move() calls collisionAction(), which calls
 * findStartingSpot() to choose a side and a distance. When the Moving phase ends, the enemy hides
 * again with its health and shot flags restored. findStartingSpot() fills a five-slot table
 * through startingSpot(), clears slots blocked by enabled doors or by another living instance on
 * the row, and then picks a slot. Failure leaves movingDirection as None, which keeps the enemy
 * hidden until the next Hidden phase ends.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace ST3
{
    public class MrArmstrong : Enemy1x2, ITileWalker
    {

        #region "Enumerations"
        /// <summary>
        /// There are only two phases: Hidden, both while waiting and after a failed search, and
        /// Moving, for the whole visible pass.
        /// </summary>
        public enum State
        {
            Hidden,
            Moving
        }
        #endregion

        #region "Variables"
        /// <summary>
        /// Private; when findStartingSpot() checks other instances, it reads their Health and
        /// Location, not this field.
        /// </summary>
        private State state;
        /// <summary>
        /// There is one flag per shot of a pass. Both are cleared together when the pass ends and
        /// in reset().
        /// </summary>
        private bool projectile1Fired;
        private bool projectile2Fired;
        #endregion

        #region "Constructor"
        public MrArmstrong(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            // Health is restored to 2 at the end of every pass, so damage that does not kill
            // during one pass is not carried into the next.
            Health = 2f;
            collisionType = Collision.Enemy_One_and_One_Half_Hearts;
            giveHeart = 0.08f;
            giveStar = 0.2f;

            isVisible = false;
            allowCollision = false;
        }
        #endregion

        #region "reset()"
        /// <summary>
        /// Calls base.reset() first, so the hidden, full-health, unfired values set afterwards win
        /// over whatever the base assigns.
        /// </summary>
        public override void reset()
        {
            base.reset();
            Health = 2f;
            state = State.Hidden;
            isVisible = false;
            allowCollision = false;
            projectile1Fired = false;
            projectile2Fired = false;
        }
        #endregion

        #region "move()"
        protected override void move()
        {
            // Damage is applied before the Health check, so a killing hit stops the timer in the
            // same update.
            if (hit)
            {
                enemyHit();
            }

            // While stalled, or once Health is zero or below, the enemy freezes in its current
            // phase and frame.
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // distanceMoved passes desiredDistance once the summed Game.elapsedTime exceeds
                // the divisor. So Hidden lasts 2 units of Game.elapsedTime and a Moving pass lasts
                // 9.15.
                if (state == State.Hidden)
                {
                    distanceMoved += (desiredDistance * Game.elapsedTime / 2f);
                }
                else
                {
                    distanceMoved += (desiredDistance * Game.elapsedTime / 9.15f);
                }
                movementValue = 0;

                if (distanceMoved > desiredDistance)
                {
                    if (movementValue != 0)
                        movementValue -= (distanceMoved - desiredDistance);

                    changeLocation();

                    distanceMoved = 0;

                    // Adding 0.1 before truncating keeps a coordinate such as 95.99998 at 96
                    // rather than 95 before snapToGrid() runs.
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);

                    snapToGrid();

                    if (state == State.Hidden)
                    {
                        // This is the only way into Moving. If no spot is found, another Hidden
                        // phase of 2 units passes before the next search.
                        collisionAction();
                    }
                    else if (state == State.Moving)
                    {
                        // At the end of a pass the enemy disappears, stops colliding, re-arms both
                        // shots and gets its full Health back.
                        state = State.Hidden;
                        isVisible = false;
                        allowCollision = false;
                        Health = 2f;
                        projectile1Fired = false;
                        projectile2Fired = false;
                    }
                }
                else
                {
                    changeLocation();
                }


                // There are eight frames: 0–3 for any direction other than Right, and 4–7 for
                // Right. Over a pass the frame runs 0, 1, 2, 3, 2, 3, 2, 1, 0, changing at
                // distanceMoved thresholds 1, 3, 6, 12, 16, 26, 30 and 31. For example,
                // distanceMoved 20 gives frame 3, or frame 7 when facing Right.
                if (state == State.Moving)
                {
                    int offset = 0;
                    if (movingDirection == Direction.Right)
                    {
                        offset = 4;
                    }
                    if (distanceMoved <= 1)
                    {
                        textureOffset = 0 + offset;
                    }
                    else if (distanceMoved <= 3)
                    {
                        textureOffset = 1 + offset;
                    }
                    else if (distanceMoved <= 6)
                    {
                        textureOffset = 2 + offset;
                    }
                    else if (distanceMoved <= 12)
                    {
                        textureOffset = 3 + offset;
                    }
                    else if (distanceMoved <= 16)
                    {
                        textureOffset = 2 + offset;
                    }
                    else if (distanceMoved <= 26)
                    {
                        textureOffset = 3 + offset;
                    }
                    else if (distanceMoved <= 30)
                    {
                        textureOffset = 2 + offset;
                    }
                    else if (distanceMoved <= 31)
                    {
                        textureOffset = 1 + offset;
                    }
                    else
                    {
                        textureOffset = 0 + offset;
                    }
                    
                    // The first shot fires on the first update where distanceMoved exceeds 6,
                    // which is when frame 3 first appears. Only the Left and Right branches add a
                    // projectile.
                    if (distanceMoved > 6 && !projectile1Fired)
                    {
                        projectile1Fired = true;
                        if (movingDirection == Direction.Left)
                        {
                            // The projectile spawns at Location offset by (8, 8). In the third
                            // argument the ±8 terms cancel, leaving Location minus
                            // Target.Location, shifted 32 toward negative X for Left or positive X
                            // for Right. Example: Location (320, 136) and Target.Location (160,
                            // 140) facing Left give (128, −4).
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile
                                (
                                    new PointF(Location.X + 8, Location.Y + 8),
                                    Projectile.ProjectileType.MrArmstrong,
                                    new PointF((-Target.Location.X - 8 + Location.X + 8) - 32, (-Target.Location.Y - 8 + Location.Y + 8)),
                                    Target
                                )
                            );
                        }
                        else if (movingDirection == Direction.Right)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile
                                (
                                    new PointF(Location.X + 8, Location.Y + 8),
                                    Projectile.ProjectileType.MrArmstrong,
                                    new PointF((-Target.Location.X - 8 + Location.X + 8) + 32, (-Target.Location.Y - 8 + Location.Y + 8)),
                                    Target
                                )
                            );
                        }
                    }

                    // The second shot uses the same arguments as the first. It fires on the first
                    // update where distanceMoved exceeds 16, which is when frame 3 returns.
                    if (distanceMoved > 16 && !projectile2Fired)
                    {
                        projectile2Fired = true;
                        if (movingDirection == Direction.Left)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile
                                (
                                    new PointF(Location.X + 8, Location.Y + 8),
                                    Projectile.ProjectileType.MrArmstrong,
                                    new PointF((-Target.Location.X - 8 + Location.X + 8) - 32, (-Target.Location.Y - 8 + Location.Y + 8)),
                                    Target
                                )
                            );
                        }
                        else if (movingDirection == Direction.Right)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile
                                (
                                    new PointF(Location.X + 8, Location.Y + 8),
                                    Projectile.ProjectileType.MrArmstrong,
                                    new PointF((-Target.Location.X - 8 + Location.X + 8) + 32, (-Target.Location.Y - 8 + Location.Y + 8)),
                                    Target
                                )
                            );
                        }
                    }
                }
            }
        }
        #endregion

        #region "collisionAction()"
        /// <summary>
        /// move() calls this at the end of each Hidden phase; it does nothing otherwise. When a
        /// spot is found, the enemy becomes visible and collidable and its sound plays. When none
        /// is found, nothing changes.
        /// </summary>
        protected override void collisionAction()
        {
            if (state == State.Hidden)
            {
                findStartingSpot();

                if (movingDirection != Direction.None)
                {
                    state = State.Moving;
                    isVisible = true;
                    allowCollision = true;
                    
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.mirror);
                }
            }
        }
        #endregion

        #region "findStartingSpot()"
        /// <summary>
        /// This method determines which spot Mr. Armstrong will come from.
        /// </summary>
        private void findStartingSpot()
        {
            // Target is refreshed before the jump test and the row snapping below read it.
            AcquireTarget(null);

            // No pass starts while the target is jumping.
            if (Target.isJumping == true)
            {
                movingDirection = Direction.None;
                return;
            }

            // First, check all objects in the room that could be a viable spawning location (left location will be true and right location will
            // be false). Also, if there are locations shared by multiple items (both left being true), then that location will be so.
            List<bool[]> list = new List<bool[]>();
            // Slot i stands for a tile i*32 pixels along X from the target's snapped tile, for i
            // from 0 to 4. Element [0] is the +i*32 side and element [1] is the −i*32 side.
            for (int i = 0; i < 5; i++)
            {
                list.Add(new bool[2]);
            }

            // A side becomes true if any listed object matches it, so these loops act as an OR
            // across all objects. Switches and triggered tiles count only while Enabled; ground,
            // tiles, trigger steps and light switches always count.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; i++)
            {
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i], ref list);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; i++)
            {
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[i], ref list);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; i++)
            {
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[i], ref list);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].Enabled)
                {
                    startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i], ref list);
                }
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i].Enabled)
                {
                    startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i], ref list);
                }
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; i++)
            {
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[i], ref list);
            }

            // Next, if there are any closed doors, they will not work as a starting spot.
            Sprite.BoundingBox targetBoundingBox = new Sprite.BoundingBox();
            // The box is snapped the same way as in startingSpot(): X aligned to the tile, Y
            // aligned to the tile plus 8. Example: a min corner at (70, 150) gives (64, 136).
            targetBoundingBox.min.Set((int)(Target.boundingBox.min.X / 32f) * 32, ((int)(Target.boundingBox.min.Y / 32f) * 32) + 8.0f);
            targetBoundingBox.max.Set((int)((Target.boundingBox.max.X + 1.0f) / 32f) * 32 - 1, ((int)(Target.boundingBox.max.Y / 32f) * 32) + 8.0f - 1);

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i].Enabled)
                {
                    Door door = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i];
                    // An enabled door clears any matching side from index 4 down to 1. Slot 0, the
                    // target's own tile, is never tested against doors.
                    for (int j = list.Count - 1; j >= 1; j--)
                    {
                        if (list[j][0] && targetBoundingBox.Equals(door.boundingBox, j * 32f, 0))
                        {
                            list[j][0] = false;
                        }
                        if (list[j][1] && targetBoundingBox.Equals(door.boundingBox, j * -32f, 0))
                        {
                            list[j][1] = false;
                        }
                    }
                }
            }

            // Next, there can't be another active Mr. Armstrong in the room, horizontally aligned with the target.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Count; i++)
            {
                // Another instance with Health above zero whose Location.Y equals the target's
                // snapped row clears every slot, so this one stays hidden. State is not checked,
                // so a hidden instance whose last pass ended on this row also counts.
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i] is MrArmstrong)
                {
                    MrArmstrong mrArmstrong = (MrArmstrong)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i];
                    if (mrArmstrong != this && mrArmstrong.Health > 0 && mrArmstrong.Location.Y == targetBoundingBox.min.Y)
                    {
                        for (int j = list.Count - 1; j >= 0; j--)
                        {
                            if (list[j][0])
                            {
                                list[j][0] = false;
                            }
                            if (list[j][1])
                            {
                                list[j][1] = false;
                            }
                        }
                    }
                }
            }

            // With all possible locations and directions in mind, find the "closest" one.
            List<Direction> validDirections = new List<Direction>();
            // The scan starts at index 4 and stops at the first index with at least one true side,
            // so the largest offset wins. validDirections then holds only that index's sides.
            // Example: if sides at indices 2 and 3 are true, closest becomes 3.
            int closest = -1;
            for (int i = list.Count - 1; i >= 0; i--)
            {
                for (int j = 0; j < 2; j++)
                {
                    if (list[i][j])
                    {
                        validDirections.Add((Direction)j);
                    }
                }
                if (validDirections.Count > 0)
                {
                    closest = i;
                    break;
                }
            }

            movingDirection = Direction.None;
            if (closest > -1)
            {
                int randomValue = Game.Random(validDirections.Count);
                // The side index plus 2 is cast to Direction, and the switch swaps the facing.
                // Left places the enemy closest*32 pixels left of the target's tile and sends it
                // Right; Right places it that far to the right and sends it Left. In both cases Y
                // is the snapped row, including its +8.
                movingDirection = (Direction)((int)validDirections[randomValue] + 2);
                switch (movingDirection)
                {
                    case Direction.Left:
                        movingDirection = Direction.Right;
                        Location.Set(targetBoundingBox.min.X + (closest * -32f), targetBoundingBox.min.Y + 0);
                        break;
                    case Direction.Right:
                        movingDirection = Direction.Left;
                        Location.Set(targetBoundingBox.min.X + (closest * 32f), targetBoundingBox.min.Y + 0);
                        break;
                }

                updateBoundingBox();
            }

            // Runs after updateBoundingBox(), so when a spot was chosen it sees the new box.
            checkAllCollisions();
        }

        /// <summary>
        /// This method checks all possible starting spots to confirm that Mr. Armstrong can come from them.
        /// </summary>
        /// <param name="stObject">The object in question to check.</param>
        /// <param name="list">A list of possible spawn locations.</param>
        private void startingSpot(STObject stObject, ref List<bool[]> list)
        {
            // Each call rebuilds the same snapped box. For each index, a side that is still false
            // is set true when BoundingBox.Equals matches the object's box at an X shift of i*32
            // (side [0]) or −i*32 (side [1]). A side already true is never cleared here.
            Sprite.BoundingBox targetBoundingBox = new Sprite.BoundingBox();
            targetBoundingBox.min.Set((int)(Target.boundingBox.min.X / 32f) * 32, ((int)(Target.boundingBox.min.Y / 32f) * 32) + 8.0f);
            targetBoundingBox.max.Set((int)((Target.boundingBox.max.X + 1.0f) / 32f) * 32 - 1, ((int)(Target.boundingBox.max.Y / 32f) * 32) + 8.0f - 1);

            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (!list[i][0] && targetBoundingBox.Equals(stObject.boundingBox, i * 32f, 0))
                {
                    list[i][0] = true;
                }
                if (!list[i][1] && targetBoundingBox.Equals(stObject.boundingBox, i * -32f, 0))
                {
                    list[i][1] = true;
                }
            }
        }
        #endregion

        #region "setupTextureCoordinates()"
        /// <summary>
        /// This method initializes the texture coordinates for this object.
        /// </summary>
        /// <param name="textureValue">The texture value being used.</param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // The eight frames come from sheet columns 17 to 24 and match textureOffset 0–7 set in
            // move(). Each is 16 pixels wide and 32 tall; column 17 spans pixels 272 to 288, and
            // textureValue chooses the row.
            for (int i = 0; i < 8; i++)
            {
                texels[i].s[0] = ((i + 17) * 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f) / Constants.enemyTextureSize.Height;

                texels[i].s[1] = ((i + 17) * 16f + 16) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f + 32f) / Constants.enemyTextureSize.Height;
            }
        }
        #endregion

    } // End MrArmstrong class
} // End ST3 namespace
