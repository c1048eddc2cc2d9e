/*
 * Runs room events for Game.areas[Game.currentArea], using Game.currentRoom as the room.
 * tileTriggerAction checks whether the player is standing on a step, switch or special tile, and
 * enemyTriggerAction checks enemy deaths against the room's triggers. Both route through
 * triggerObjectAction to open doors or chests, make tiles or items appear, or start wall
 * explosions. Explosions are queued in Game.explodingWalls, and wallExplosionTriggerAction must
 * run every frame to advance them. That method animates the shared Game.treasureChestExplosion
 * sprite, smashes the walls and drops each entry after 1.3 s.
 */
namespace ST3
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public static class TriggerActions
    {
        #region Public methods

        public static void changeWaterTexture(int index, int textureOffset, int roomNumber)
        {
            // Index -1 means there is no water, and sprite values at or past turretBase (the bases
            // in the water group) keep their texture.
            if (index != -1 && Game.areas[Game.currentArea].rooms[roomNumber].dungeonObjects.waterList[index].spriteValue < SpriteValue.turretBase)
            {
                // The room comes from roomNumber, not Game.currentRoom, so water in any room of
                // the current area can be changed.
                Game.areas[Game.currentArea].rooms[roomNumber].dungeonObjects.waterList[index].textureOffset = textureOffset;
            }
        }

        /// <summary>
        /// Dispatches on the trigger's object kind, using triggerObjectNumber as the target index
        /// or number; any other kind does nothing.
        /// </summary>
        private static void triggerObjectAction(int triggerIndex)
        {
            switch (Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[triggerIndex].triggerObject)
            {
                case Trigger.TriggerObject.Door:
                    TriggerActions.openDoor(Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[triggerIndex].triggerObjectNumber);
                    break;
                case Trigger.TriggerObject.ExplodingWall:
                    // A step number of -1 means the trigger is not tied to a trigger step;
                    // otherwise the step is flagged as having set off the explosion.
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[triggerIndex].triggerStepNumber != -1)
                    {
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[triggerIndex].triggerStepNumber].wallExplosionTriggered = true;
                    }
                    // Passing -1 as breakableWallIndex selects walls by wall number rather than by
                    // breakable group.
                    TriggerActions.triggerWallExplosion(Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[triggerIndex].triggerObjectNumber, -1);
                    break;
                case Trigger.TriggerObject.TreasureChest:
                    TriggerActions.openTreasureChest(Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[triggerIndex].triggerObjectNumber);
                    break;
                case Trigger.TriggerObject.TriggerTile:
                    TriggerActions.triggerTriggeredTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[triggerIndex].triggerObjectNumber);
                    break;
                case Trigger.TriggerObject.Item:
                    TriggerActions.triggerItemAppearance(Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[triggerIndex].triggerObjectNumber);
                    break;
            }
        }

        private static void openDoor(int doorNumber)
        {
            // special case when all doors need to be opened
            if (doorNumber == 4)
            {
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; i++)
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.door_sound);
                    Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i].isOpening = true;
                }
            }
            else
            {
                // With any number other than 4, every door whose doorNumber matches opens and
                // plays its own sound; if none match, nothing happens.
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; i++)
                {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i].doorNumber == doorNumber)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.door_sound);
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i].isOpening = true;
                    }
                }
            }
        }

        private static void triggerTriggeredTile(int index)
        {
            // The tile is told the current room index so it can change that room.
            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[index].makeTileAppear(Game.currentRoom);
        }

        private static void openTreasureChest(int i)
        {
            // The sound plays and opening starts in the same call; i indexes treasureChestList
            // directly.
            Game.audioPlayer.playSFX(AudioPlayer.sfx.treasure_chest_opening);
            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.treasureChestList[i].isOpening = true;
        }

        public static void triggerTreasureChestItem(PointF location)
        {
            // Every item in the current room that the three-argument Equals matches against
            // location becomes drawable, so zero, one or several items may be revealed.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[i].Location.Equals(location, 0, 8f))
                {
                    Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[i].drawItem = true;
                }
            }
        }

        public static void triggerItemAppearance(int triggerItemNumber)
        {
            Game.audioPlayer.playSFX(AudioPlayer.sfx.tile_appearing);
            // The sound plays even if the item was already visible.
            Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[triggerItemNumber].drawItem = true;
        }

        /// <summary>
        /// Two modes select walls. With breakableWallIndex -1, a wall counts if it can explode, its
        /// number equals wall (or wall is 4), and its group starter is not set to explode on weapon
        /// contact. Otherwise, only walls whose starterIndex equals breakableWallIndex count. Among
        /// these, only walls that flash red and have not exploded start exploding. Matching walls
        /// in neighbouring rooms are then smashed at once.
        /// </summary>
        public static void triggerWallExplosion(int wall, int breakableWallIndex)
        {
            int i, j;

            // current room
            for (i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; i++)
            {
                // j indexes the wall's group starter, so explodeOnWeaponContact is read from the
                // starter and applies to the whole group.
                j = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].starterIndex;
                
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].canExplode)
                {
                    if ((breakableWallIndex == -1 && !Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[j].explodeOnWeaponContact && (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].doorNumber == wall || wall == 4))
                        || Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].starterIndex == breakableWallIndex)
                    {
                        if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].flashRed && !Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].hasExploded)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].isExploding = true;
                            
                            // Only the starter queues an entry, so each group produces one
                            // explosion animation and one later smash pass.
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].starter)
                            {
                                Game.explodingWalls.Add(new Game.ExplodingWalls());
                                Game.explodingWalls[Game.explodingWalls.Count - 1].wallNumber = wall;
                                Game.explodingWalls[Game.explodingWalls.Count - 1].explodeOnWeaponContact = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].explodeOnWeaponContact;
                                Game.explodingWalls[Game.explodingWalls.Count - 1].breakableWallIndex = breakableWallIndex;
                                Game.explodingWalls[Game.explodingWalls.Count - 1].location.X = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].Location.X;
                                Game.explodingWalls[Game.explodingWalls.Count - 1].location.Y = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].Location.Y;
                            }
                        }
                    }
                }
            }

            // adjacent rooms
            List<int> adjacentRooms = new List<int>();
            // Kept parallel to adjacentRooms: entry k holds the wall number in that neighbour that
            // faces the current room. For example, up pairs with 3, so exploding wall 0 here
            // reaches walls numbered 3 in the room listed as up.
            List<int> adjacentWallNumbers = new List<int>();
            
            adjacentRooms.Add(Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up);
            adjacentWallNumbers.Add(3);
            adjacentRooms.Add(Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down);
            adjacentWallNumbers.Add(0);
            adjacentRooms.Add(Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left);
            adjacentWallNumbers.Add(2);
            adjacentRooms.Add(Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right);
            adjacentWallNumbers.Add(1);

            // Wall 4 reaches all four neighbours. This pass runs whether or not any wall in the
            // current room actually started exploding.
            for (int roomIndex = 0; roomIndex < adjacentRooms.Count; roomIndex++)
            {
                // A neighbour set to the current room's own number means there is no room on that
                // side.
                // Only the neighbour behind the exploded wall is affected; opposite sides sum to 3.
                if (adjacentRooms[roomIndex] != Game.currentRoom && (wall == 4 || wall == 3 - adjacentWallNumbers[roomIndex]))
                {
                    // Neighbour walls are smashed immediately, with no flashRed or hasExploded
                    // check and no queued animation.
                    for (int wallIndex = 0; wallIndex < Game.areas[Game.currentArea].rooms[adjacentRooms[roomIndex]].dungeonObjects.wallList.Count; wallIndex++)
                    {
                        if (Game.areas[Game.currentArea].rooms[adjacentRooms[roomIndex]].dungeonObjects.wallList[wallIndex].canExplode && Game.areas[Game.currentArea].rooms[adjacentRooms[roomIndex]].dungeonObjects.wallList[wallIndex].doorNumber == adjacentWallNumbers[roomIndex])
                        {
                            Game.areas[Game.currentArea].rooms[adjacentRooms[roomIndex]].dungeonObjects.wallList[wallIndex].smashWall();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each queued explosion gains elapsed time. Its sound plays on the first frame, the sprite
        /// uses offset 0 until 0.9 s and then offset 1, and the current-room walls are smashed once
        /// at the first frame past 0.9 s. The one shared sprite steps between positions 32 units
        /// apart every 0.1 s, and the entry is removed at 1.3 s or later.
        /// </summary>
        public static void wallExplosionTriggerAction()
        {
            for (int i = 0; i < Game.explodingWalls.Count; i++)
            {
                Game.explodingWalls[i].explodeTime += Game.elapsedTime;

                if (!Game.explodingWalls[i].soundPlayed)
                {
                    Game.explodingWalls[i].soundPlayed = true;
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.wall_explode);
                }

                if (Game.explodingWalls[i].explodeTime < 0.9f)
                {
                    Game.treasureChestExplosion.setTextureOffset(0);
                }
                else
                {
                    Game.treasureChestExplosion.setTextureOffset(1);

                    // wallDestroyed makes the smash pass run only once, although the else branch
                    // is reached on every frame after 0.9 s.
                    if (!Game.explodingWalls[i].wallDestroyed)
                    {
                        Game.explodingWalls[i].wallDestroyed = true;

                        // current room
                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; j++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[j].canExplode)
                            {
                                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[j].doorNumber == Game.explodingWalls[i].wallNumber || Game.explodingWalls[i].wallNumber == 4)
                                {
                                    int k = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[j].starterIndex;
                                    // This repeats the mode test from triggerWallExplosion, with k
                                    // as the group starter. In breakable mode, the wall-number
                                    // filter above must match as well.
                                    if ((Game.explodingWalls[i].breakableWallIndex == -1 && !Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[k].explodeOnWeaponContact)
                                        || Game.explodingWalls[i].breakableWallIndex == k)
                                    {
                                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[j].smashWall();
                                    }
                                }
                            }
                        }
                    }
                }

                // draw explosion
                if (Game.explodingWalls[i].explodeTime < 0.1f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X, Game.explodingWalls[i].location.Y);
                }
                else if (Game.explodingWalls[i].explodeTime < 0.2f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X, Game.explodingWalls[i].location.Y + 32f);
                }
                else if (Game.explodingWalls[i].explodeTime < 0.3f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X + 32f, Game.explodingWalls[i].location.Y + 32f);
                }
                else if (Game.explodingWalls[i].explodeTime < 0.4f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X + 32f, Game.explodingWalls[i].location.Y);
                }
                else if (Game.explodingWalls[i].explodeTime < 0.5f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X + 32f, Game.explodingWalls[i].location.Y - 32f);
                }
                else if (Game.explodingWalls[i].explodeTime < 0.6f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X, Game.explodingWalls[i].location.Y - 32f);
                }
                else if (Game.explodingWalls[i].explodeTime < 0.7f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X - 32f, Game.explodingWalls[i].location.Y - 32f);
                }
                else if (Game.explodingWalls[i].explodeTime < 0.8f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X - 32f, Game.explodingWalls[i].location.Y);
                }
                else if (Game.explodingWalls[i].explodeTime < 0.9f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X - 32f, Game.explodingWalls[i].location.Y + 32f);
                }
                else if (Game.explodingWalls[i].explodeTime < 1f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X, Game.explodingWalls[i].location.Y + 32f);
                }
                else if (Game.explodingWalls[i].explodeTime < 1.1f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X + 32f, Game.explodingWalls[i].location.Y);
                }
                else if (Game.explodingWalls[i].explodeTime < 1.2f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X, Game.explodingWalls[i].location.Y - 32f);
                }
                else if (Game.explodingWalls[i].explodeTime < 1.3f)
                {
                    Game.treasureChestExplosion.setLocation(Game.explodingWalls[i].location.X - 32f, Game.explodingWalls[i].location.Y);
                }
                else
                {
                    Game.explodingWalls.RemoveAt(i);
                }

                // The sprite is drawn once per entry in the loop, after that entry has set the
                // shared location, for as long as any entry remains.
                if (Game.explodingWalls.Count > 0)
                {
                    Game.treasureChestExplosion.draw();
                }
            }
        }

        /// <summary>
        /// Tests each trigger in the current room that has not fired yet, by its type. Enemy and
        /// AllEnemies both need every enemy that is not invincible to have health 0 or less.
        /// RandomEnemy uses RandomEnemyDead's random draw. AllEnemiesOfType and RandomEnemyOfType
        /// take the type from the enemy at triggerEnemyNumber, and the random version needs the
        /// passed enemy to be of that type. SpecificEnemy needs that enemy's health to be at most
        /// 0.
        /// </summary>
        public static void enemyTriggerAction(Enemy enemy)
        {
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers.Count; i++)
            {
                if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].hasBeenTriggered)
                {
                    // Used only as an index into the room's enemy list for the type-based and
                    // specific triggers; other types ignore it.
                    int enemyIndex = Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].triggerEnemyNumber;

                    // && binds before ||, and the checks short-circuit, so a random draw happens
                    // only for triggers of a random type.
                    if ((Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].triggerType == Trigger.TriggerType.Enemy
                        || Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].triggerType == Trigger.TriggerType.AllEnemies) && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.AllEnemiesAreDead()
                    || (Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].triggerType == Trigger.TriggerType.RandomEnemy && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.RandomEnemyDead()
                    || (Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].triggerType == Trigger.TriggerType.AllEnemiesOfType && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.AllEnemiesOfTypeDead(enemyIndex)
                    || (Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].triggerType == Trigger.TriggerType.RandomEnemyOfType && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.RandomEnemyOfTypeDead(enemyIndex, enemy)
                    || Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].triggerType == Trigger.TriggerType.SpecificEnemy && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.SpecificEnemyDead(enemyIndex)))))
                    {
                        // The flag is set before acting, so this trigger is skipped on every later
                        // call.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].hasBeenTriggered = true;

                        // trigger an action
                        if (Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].triggerSwitchNumber != -1)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].triggerSwitchNumber].makeSwitchAppear(Game.currentRoom);
                        }
                        else
                        {
                            TriggerActions.triggerObjectAction(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares the player's bounding box with each tile kind in a fixed order: trigger steps,
        /// trigger switches, light switches, invisible tiles, sinking tiles, then cracked tiles.
        /// The first tile overlapped ends the call, so at most one tile is acted on per call.
        /// </summary>
        public static void tileTriggerAction()
        {
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; i++)
            {
                if (Game.ActivePlayer.boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[i].boundingBox, 0, 0))
                {
                    if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[i].triggered)
                    {
                        // Every trigger whose triggerStepNumber equals this step fires: it shows
                        // its switch if it has one, or else runs its object action. The step's
                        // triggered check above is the only guard here, since hasBeenTriggered is
                        // not set on these triggers.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[i].triggerStep();
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.tile_appearing);

                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers.Count; j++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[j].triggerStepNumber == i)
                            {
                                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[j].triggerSwitchNumber != -1)
                                {
                                    Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[j].triggerSwitchNumber].makeSwitchAppear(Game.currentRoom);
                                }
                                else
                                {
                                    triggerObjectAction(j);
                                }
                            }
                        }
                    }

                    // The method returns even when the step was already triggered, so tiles of
                    // later kinds under the player are not checked on this call.
                    return;
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i++)
            {
                if (Game.ActivePlayer.boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].boundingBox, 0, 0))
                {
                    // A switch responds only after makeSwitchAppear has revealed it and only if it
                    // has not been triggered yet.
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].switchAppeared && !Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].triggered)
                    {
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].triggerSwitch();
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.tile_appearing);

                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers.Count; j++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[j].triggerSwitchNumber == i)
                            {
                                // Triggers bound to this switch run their object action directly;
                                // their switch number is what routed them here.
                                triggerObjectAction(j);
                            }
                        }
                    }

                    return;
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; i++)
            {
                if (Game.ActivePlayer.boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[i].boundingBox, 0, 0))
                {
                    if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[i].triggered)
                    {
                        // Light switches start no trigger actions; only the switch's own lights
                        // change.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[i].triggerLights();
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.tile_appearing);
                    }

                    return;
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; i++)
            {
                if (Game.ActivePlayer.boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i].boundingBox, 0, 0))
                {
                    if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i].triggered)
                    {
                        // The tile is told the current room index, as with triggered tiles.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i].triggerInvisibleTile(Game.currentRoom);
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.tile_appearing);
                    }

                    return;
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; i++)
            {
                if (Game.ActivePlayer.boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].boundingBox, 0, 0))
                {
                    if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].triggered)
                    {
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].triggerSinking();
                        // Sinking tiles play their own sink sound rather than the tile-appearing
                        // sound.
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.tile_sink);
                    }

                    return;
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList.Count; i++)
            {
                if (Game.ActivePlayer.boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].boundingBox, 0, 0))
                {
                    if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].triggered)
                    {
                        // No sound plays here for cracked tiles; only their destruction is
                        // started.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].triggerDestruction();
                    }

                    return;
                }
            }
        }

        #endregion
    }
}
