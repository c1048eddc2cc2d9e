/*
 * Prepares the current room's dungeon objects after they are loaded, by linking objects that stand
 * next to each other on a 32-unit grid. Each method reaches the room through
 * Game.areas[Game.currentArea].rooms[Game.currentRoom], so currentArea and currentRoom must
 * already point at the room being set up. The methods match objects by exact float positions plus
 * fixed offsets, then record indices into other lists (waterList, wallList, itemList), switch
 * textures, or append derived objects and lists to the room. Several steps append rather than
 * replace (passages, stencils, water enemy locations, water-next-to-land entries), so running the
 * same method twice on one room adds duplicate entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ST3
{
	/// <summary>
	/// Main window class.
	/// </summary>
	public partial class Main : Form
	{
        /// <summary>
        /// Sets up exploding walls.
        /// </summary>
        private static void SetupExplodingWalls()
        {
            // use for checking the direction
            List<PointF> starterList = new List<PointF>();
            // Three parallel lists share one index: entry n of starterList, doorNumberList and
            // starterIndexList all describe the same starter wall, so they must be filled together
            // and never reordered separately.
            List<int> doorNumberList = new List<int>();
            List<int> starterIndexList = new List<int>();

            // First pass: collect every wall flagged as a starter, with its position, its
            // doorNumber and its own index in wallList.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].starter)
                {
                    // The position is copied into a new PointF, so later changes to the wall's
                    // Location do not move the reference point used by the second pass.
                    starterList.Add(new PointF(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].Location.X, Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].Location.Y));
                    doorNumberList.Add(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].doorNumber);
                    starterIndexList.Add(i);
                    // Each starter also stores its own wallList index, the same value passed as
                    // the last argument to setupExplosion for every wall in its group; this holds
                    // only while wallList is not reordered after setup.
                    Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].starterIndex = i;
                }
            }
            // Second pass: every wall is tested against every starter, so the cost is walls times
            // starters. A wall inside the pattern of two starters gets setupExplosion called once
            // per matching starter, in starter order.
            foreach (Wall w in Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList)
            {
                // Offsets are whole multiples of 32 on both axes, and == on floats needs exact
                // matches, so walls must sit exactly on the grid relative to the starter for any
                // case to fire.
                for (int i = 0; i < starterList.Count; i++)
                {
                    // doorNumber chooses the shape of the group. Value 0 covers three columns
                    // (X-32, X, X+32) over rows Y, Y+32 and Y+64, where the centre column turns to
                    // ground and the sides stay wall. Values 1 to 3 use their own shapes below,
                    // and any other value configures nothing.
                    if (doorNumberList[i] == 0)
                    {
                        // Example for door 0 with a starter at (96, 64): a wall at (64, 128)
                        // matches row Y+64 and column X-32 and gets wall_broken_right with a Wall
                        // result, while a wall at (96, 128) gets a Ground result.
                        if (w.Location.Y == starterList[i].Y + 64)
                        {
                            if (w.Location.X == starterList[i].X - 32)
                            {
                                // The texture names the wall's look after the explosion, and the
                                // AfterExplosionType decides whether the spot stays solid (Wall)
                                // or opens to ground (Ground); doorNumber and the starter index
                                // are passed on so the wall knows which group it belongs to.
                                w.setupExplosion(TextureValue.wall_broken_right, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X)
                            {
                                // Column X of rows Y+64 and Y+32 both use wall_lower_right_full
                                // with Ground, so the centre column opens all the way down.
                                w.setupExplosion(TextureValue.wall_lower_right_full, Wall.AfterExplosionType.Ground, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X + 32)
                            {
                                w.setupExplosion(TextureValue.wall_broken_left, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                        else if (w.Location.Y == starterList[i].Y + 32)
                        {
                            if (w.Location.X == starterList[i].X - 32)
                            {
                                w.setupExplosion(TextureValue.wall_broken_down_full_right, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X)
                            {
                                w.setupExplosion(TextureValue.wall_lower_right_full, Wall.AfterExplosionType.Ground, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X + 32)
                            {
                                w.setupExplosion(TextureValue.wall_broken_down_full_left, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                        else if (w.Location.Y == starterList[i].Y)
                        {
                            if (w.Location.X == starterList[i].X - 32)
                            {
                                w.setupExplosion(TextureValue.wall_broken_top_left, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X)
                            {
                                // Row Y, column X is the starter's own position. Because the
                                // starter is also in wallList, it is configured here as well, with
                                // wall_up_and_down and a Ground result.
                                w.setupExplosion(TextureValue.wall_up_and_down, Wall.AfterExplosionType.Ground, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X + 32)
                            {
                                w.setupExplosion(TextureValue.wall_broken_top_right, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                    }
                    // Door 1 uses only columns X-32 and X over four rows, Y-32 to Y+64. Ground
                    // appears only on row Y, so the opening runs sideways through the starter and
                    // its left neighbour.
                    if (doorNumberList[i] == 1)
                    {
                        if (w.Location.Y == starterList[i].Y + 64)
                        {
                            if (w.Location.X == starterList[i].X - 32)
                            {
                                w.setupExplosion(TextureValue.wall_down_full, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X)
                            {
                                w.setupExplosion(TextureValue.wall_broken_down_full_right, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                        else if (w.Location.Y == starterList[i].Y + 32)
                        {
                            if (w.Location.X == starterList[i].X - 32)
                            {
                                w.setupExplosion(TextureValue.wall_full, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X)
                            {
                                w.setupExplosion(TextureValue.wall_broken_top_left, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                        else if (w.Location.Y == starterList[i].Y)
                        {
                            if (w.Location.X == starterList[i].X - 32)
                            {
                                // For door 1 the wall left of the starter and the starter itself
                                // (the next case) are the two cells that become ground.
                                w.setupExplosion(TextureValue.wall_lower_right_full, Wall.AfterExplosionType.Ground, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X)
                            {
                                w.setupExplosion(TextureValue.wall_full, Wall.AfterExplosionType.Ground, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                        else if (w.Location.Y == starterList[i].Y - 32)
                        {
                            if (w.Location.X == starterList[i].X - 32)
                            {
                                w.setupExplosion(TextureValue.wall_up, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X)
                            {
                                w.setupExplosion(TextureValue.wall_broken_bottom_left, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                    }
                    // Door 2 mirrors door 1 to the right: columns X and X+32 over rows Y-32 to
                    // Y+64, with ground only on row Y.
                    if (doorNumberList[i] == 2)
                    {
                        if (w.Location.Y == starterList[i].Y + 64)
                        {
                            if (w.Location.X == starterList[i].X)
                            {
                                w.setupExplosion(TextureValue.wall_broken_down_full_left, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X + 32)
                            {
                                w.setupExplosion(TextureValue.wall_down_full, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                        else if (w.Location.Y == starterList[i].Y + 32)
                        {
                            if (w.Location.X == starterList[i].X)
                            {
                                w.setupExplosion(TextureValue.wall_broken_top_right, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X + 32)
                            {
                                w.setupExplosion(TextureValue.wall_full, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                        else if (w.Location.Y == starterList[i].Y)
                        {
                            if (w.Location.X == starterList[i].X)
                            {
                                // The starter itself becomes ground for door 2, just as the X-32
                                // cell does for door 1.
                                w.setupExplosion(TextureValue.wall_broken_top_left, Wall.AfterExplosionType.Ground, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X + 32)
                            {
                                w.setupExplosion(TextureValue.wall_lower_right_full, Wall.AfterExplosionType.Ground, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                        else if (w.Location.Y == starterList[i].Y - 32)
                        {
                            if (w.Location.X == starterList[i].X)
                            {
                                w.setupExplosion(TextureValue.wall_broken_bottom_right, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X + 32)
                            {
                                w.setupExplosion(TextureValue.wall_up, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                    }
                    // Door 3 uses a single row, Y, over three columns. Only the starter becomes
                    // ground, and its two side neighbours stay wall with broken-bottom textures.
                    if (doorNumberList[i] == 3)
                    {
                        if (w.Location.Y == starterList[i].Y)
                        {
                            if (w.Location.X == starterList[i].X - 32)
                            {
                                w.setupExplosion(TextureValue.wall_broken_bottom_left, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X)
                            {
                                // Example for door 3 with a starter at (160, 32): the walls at
                                // (128, 32) and (192, 32) keep a Wall result, and the starter at
                                // (160, 32) opens to Ground with wall_left_and_right.
                                w.setupExplosion(TextureValue.wall_left_and_right, Wall.AfterExplosionType.Ground, doorNumberList[i], starterIndexList[i]);
                            }
                            else if (w.Location.X == starterList[i].X + 32)
                            {
                                w.setupExplosion(TextureValue.wall_broken_bottom_right, Wall.AfterExplosionType.Wall, doorNumberList[i], starterIndexList[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets up secret passages.
        /// </summary>
        private static void SetupSecretPassages()
        {
            // The count is read once before the loop because the body appends two passages per
            // pass. Reading Count each time would also visit the new passages and keep growing the
            // list without end, so only the passages present on entry are expanded.
            for (int i = 0, passageListCount = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.passageList.Count; i < passageListCount; i++)
            {
                // The position is copied into a PointF, so the offsets below are taken from the
                // original passage and not from any object added in this pass.
                var passageLocation = new PointF(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.passageList[i].Location.X, Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.passageList[i].Location.Y);
                // A stencil is added 32 units above each original passage, at the same spot as the
                // second new passage added below.
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.stencilList.Add(new Stencil(new PointF(passageLocation.X, passageLocation.Y - 32)));

                Direction slidingDir;
                Direction slidingDir2;

                // Only Direction.Right picks the right-hand pair. Every other value, not only
                // Left, falls to the else branch and gets the left-hand pair.
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.passageList[i].directionToPassage == Direction.Right)
                {
                    slidingDir = Direction.LowerRight;
                    slidingDir2 = Direction.UpperRight;
                }
                else
                {
                    slidingDir = Direction.LowerLeft;
                    slidingDir2 = Direction.UpperLeft;
                }

                // Example: a passage at (128, 96) facing Right gives a stencil at (128, 64), a
                // passage at (128, 128) with LowerRight and a passage at (128, 64) with
                // UpperRight.
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.passageList.Add(new Passage(new PointF(passageLocation.X, passageLocation.Y + 32), slidingDir));
                // Both new passages go to the end of passageList, after all original entries, so
                // indices of the existing passages do not change.
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.passageList.Add(new Passage(new PointF(passageLocation.X, passageLocation.Y - 32), slidingDir2));
            }
        }

        /// <summary>
        /// Sets up sinking tiles.
        /// </summary>
        private static void SetupSinkingTiles()
        {
            // only sinking tilesets
            if ((int)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.TileSet < 14)
            {
                // The whole method does nothing unless the room's TileSet, cast to int, is below
                // 14. Rooms with a later tile set keep their sinking, timed and cracked tiles
                // untouched.
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; i++)
                {
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; j++)
                    {
                        // A sinking tile is linked to a water tile found at offset (0, 32) from
                        // its location. When more than one water tile matches, the loop keeps
                        // going, so the last matching index in waterList is the one stored.
                        if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].Location, 0, 32))
                        {
                            // Only water whose textureOffset is 0 or 1 is linked. Water already
                            // set to any other offset is skipped for plain sinking tiles, unlike
                            // the timed tiles below.
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].textureOffset == 0 || Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].textureOffset == 1)
                            {
                                // waterTileIndex is an index into waterList, so it stays valid
                                // only while waterList is not reordered or shrunk after setup.
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].waterTileIndex = j;
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].updateTexels();
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].textureOffset = 1;
                            }
                        }
                    }
                }
                // Timed sinking tiles run through the same water link as plain sinking tiles but
                // without the textureOffset test, so any water at offset (0, 32) is linked and set
                // to offset 1.
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTimedTileList.Count; i++)
                {
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; j++)
                    {
                        if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTimedTileList[i].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].Location, 0, 32))
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTimedTileList[i].waterTileIndex = j;
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].updateTexels();
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].textureOffset = 1;
                        }
                    }

                    // The shadow check looks first for a wall and then for a plain tile at offset
                    // (0, -32). The stop flag skips the tile search once a wall matched, so
                    // updateToShadowTexels runs at most once per timed tile.
                    bool stop = false;
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; j++)
                    {
                        // The break leaves the wall search at the first matching wall. Only
                        // whether a match exists matters, not which wall it is.
                        if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTimedTileList[i].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[j].Location, 0, -32))
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTimedTileList[i].updateToShadowTexels();
                            stop = true;
                            break;
                        }
                    }

                    // When neither a wall nor a tile sits at the checked offset, the timed tile
                    // keeps its normal texels.
                    if (!stop)
                    {
                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; j++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTimedTileList[i].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[j].Location, 0, -32))
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTimedTileList[i].updateToShadowTexels();
                                stop = true;
                                break;
                            }
                        }
                    }
                }
                // Plain sinking tiles get the same wall-then-tile shadow check, in a separate pass
                // after their water links were set in the first loop.
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; i++)
                {
                    bool stop = false;
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; j++)
                    {
                        if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[j].Location, 0, -32))
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].updateToShadowTexels();
                            stop = true;
                            break;
                        }
                    }

                    if (!stop)
                    {
                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; j++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[j].Location, 0, -32))
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].updateToShadowTexels();
                                stop = true;
                                break;
                            }
                        }
                    }
                }
                // Cracked tiles use the same shadow rule: a wall or plain tile at offset (0, -32)
                // switches them to shadow texels, once at most.
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList.Count; i++)
                {
                    bool stop = false;
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; j++)
                    {
                        if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[j].Location, 0, -32))
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].updateToShadowTexels();
                            stop = true;
                            break;
                        }
                    }

                    if (!stop)
                    {
                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; j++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[j].Location, 0, -32))
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].updateToShadowTexels();
                                stop = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets up water for triggers.
        /// </summary>
        private static void SetupWaterForTriggers()
        {
            // Trigger switches, triggered tiles and invisible tiles go through the same three-step
            // link in turn: find water at offset (0, -32), confirm water also sits at the object's
            // own position, then take the starting texture from that water tile.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i++)
            {
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; j++)
                {
                    // Each water tile j found at offset (0, -32) is handled on its own. If several
                    // match, the last one in waterList ends up stored in waterTileIndex.
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].Location, 0, -32))
                    {
                        // hasWater checks for a water tile at offset (0, 0), that is, on the
                        // switch's own position. Without it, a switch standing on dry ground under
                        // water would still be linked.
                        bool hasWater = false;
                        for (int k = 0; k < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; k++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[k].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].Location, 0, 0))
                            {
                                hasWater = true;
                                break;
                            }
                        }
                        // The search result depends only on the switch, not on j, so for a given
                        // switch either every matching j is linked or none is.
                        if (hasWater)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].waterTileIndex = j;
                            // getStartingWaterTileIndex runs on the matched water tile, and its
                            // result is kept on the switch as startingWaterTileIndex.
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].startingWaterTileIndex = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].getStartingWaterTileIndex();
                            // A value of -1 leaves the water tile's texels and textureOffset as
                            // they are. Any other value updates the texels and then becomes the
                            // water tile's textureOffset.
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].startingWaterTileIndex != -1)
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].updateTexels();
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].textureOffset = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].startingWaterTileIndex;
                            }
                        }
                    }
                }
            }

            // Same linking as for trigger switches, applied to triggered tiles, with
            // waterTileIndex and startingWaterTileIndex stored on each triggered tile.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; i++)
            {
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; j++)
                {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i].Location, 0, -32))
                    {
                        bool hasWater = false;
                        for (int k = 0; k < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; k++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[k].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i].Location, 0, 0))
                            {
                                hasWater = true;
                                break;
                            }
                        }
                        if (hasWater)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i].waterTileIndex = j;
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i].startingWaterTileIndex = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].getStartingWaterTileIndex();
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i].startingWaterTileIndex != -1)
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].updateTexels();
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].textureOffset = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i].startingWaterTileIndex;
                            }
                        }
                    }
                }
            }

            // Same linking again for invisible tiles, so each of the three kinds ends with its own
            // water index and starting index.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; i++)
            {
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; j++)
                {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i].Location, 0, -32))
                    {
                        bool hasWater = false;
                        for (int k = 0; k < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; k++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[k].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i].Location, 0, 0))
                            {
                                hasWater = true;
                                break;
                            }
                        }
                        if (hasWater)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i].waterTileIndex = j;
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i].startingWaterTileIndex = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].getStartingWaterTileIndex();
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i].startingWaterTileIndex != -1)
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].updateTexels();
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].textureOffset = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i].startingWaterTileIndex;
                            }
                        }
                    }
                }
            }

            // Cracked tiles skip the check for water at their own position: any water at offset
            // (0, -32) is linked.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList.Count; i++)
            {
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; j++)
                {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].Location, 0, -32))
                    {
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].waterTileIndex = j;
                        // The starting index is fixed at 1 instead of coming from
                        // getStartingWaterTileIndex, so every linked water tile is set to
                        // textureOffset 1.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].startingWaterTileIndex = 1;
                        if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].startingWaterTileIndex != -1)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].updateTexels();
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].textureOffset = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i].startingWaterTileIndex;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the item visibility.
        /// </summary>
        private static void SetupItemVisibility()
        {
            // Items placed at offset (0, 8) from a treasure chest start hidden. Both loops run
            // over every pair, so one chest can hide several items and one item can match several
            // chests.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.treasureChestList.Count; i++)
            {
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList.Count; j++)
                {
                    // The offset (0, 8) must match exactly in float terms, so an item moved even
                    // slightly from that spot stays visible.
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[j].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.treasureChestList[i].Location, 0, 8))
                    {
                        // originalDrawItem is set first and drawItem is copied from it, so both
                        // flags end up false.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[j].originalDrawItem = false;
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[j].drawItem = Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[j].originalDrawItem;
                    }
                }
            }

            // item triggers (cut, burned)
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers.Count; i++)
            {
                // Only triggers whose triggerObject is Item are used here. triggerObjectNumber is
                // used directly as an index into itemList, so it must lie between 0 and
                // itemList.Count - 1, or the List indexer throws ArgumentOutOfRangeException.
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].triggerObject == Trigger.TriggerObject.Item)
                {
                    int itemIndex = Game.areas[Game.currentArea].rooms[Game.currentRoom].triggers[i].triggerObjectNumber;
                    // The item is hidden both now and in its original state, so it stays hidden
                    // until something else sets drawItem again.
                    Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[itemIndex].originalDrawItem = false;
                    Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList[itemIndex].drawItem = false;
                }
            }
        }

        /// <summary>
        /// Sets the water enemy locations.
        /// </summary>
        private static void SetupWaterEnemyLocations()
        {
            // Each water tile is compared with every other water tile, so the work grows with the
            // square of the water count. A tile index is recorded when three neighbouring water
            // tiles exist, at offsets (0, -32), (32, -32) and (32, 0).
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; i++)
            {
                // The three flags are reset for each water tile i, so neighbours found for one
                // tile never count toward another.
                bool hasUp = false, hasRight = false, hasDown = false;
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; j++)
                {
                    // Skipping i == j stops a tile from counting itself as its own neighbour. Only
                    // the (0, 0) offset could match itself, and none of the three checks uses it.
                    if (i != j)
                    {
                        // Each flag is tested only while still false, so a second water tile at
                        // the same offset is ignored.
                        if (!hasUp && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].Location, 0, -32))
                        {
                            hasUp = true;
                            // The all-three test repeats in each branch because the last flag to
                            // turn true may be any of the three. Whichever check completes the set
                            // adds i and breaks, so i is added at most once.
                            if (hasUp && hasRight && hasDown)
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations.Add(i);
                                break;
                            }
                        }
                        // Example: for a tile at (64, 64), the three checks pass once tiles at the
                        // positions matching offsets (0, -32), (32, -32) and (32, 0) all appear in
                        // waterList, in any order, and index i goes into waterEnemyLocations.
                        if (!hasRight && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].Location, 32, -32))
                        {
                            hasRight = true;
                            if (hasUp && hasRight && hasDown)
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations.Add(i);
                                break;
                            }
                        }
                        // If the inner loop ends without all three flags true, nothing is added
                        // for i, and the values of the flags are discarded.
                        if (!hasDown && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i].Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[j].Location, 32, 0))
                        {
                            hasDown = true;
                            if (hasUp && hasRight && hasDown)
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations.Add(i);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the water next to land locations.
        /// </summary>
        private static void SetupWaterNextToLandLocations()
        {
            // The scan stops at the first enemy whose runtime type is Froppa. The
            // water-next-to-land list is built only when the room has at least one.
            bool hasFroppa = false;
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i] is Froppa)
                {
                    hasFroppa = true;
                    break;
                }
            }
            // Rooms without a Froppa leave waterNextToLandList unchanged and show no message.
            if (hasFroppa)
            {
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; i++)
                {
                    // grounds
                    Room.WaterNextToLand waterNextToLand = new Room.WaterNextToLand();
                    // Each water tile gets a new WaterNextToLand entry that records its waterList
                    // index. Whether it joins the room's list depends on the side flags set by the
                    // checks below.
                    waterNextToLand.waterIndex = i;
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; j++)
                    {
                        // checkForValidLocations receives the entry by ref, so the flags it sets
                        // on waterNextToLand for water tile i stay set across all the object lists
                        // that follow.
                        checkForValidLocations(ref waterNextToLand, i, (STObject)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[j]);
                    }
                    // invisibles
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; j++)
                    {
                        checkForValidLocations(ref waterNextToLand, i, (STObject)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[j]);
                    }
                    // light switches
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; j++)
                    {
                        checkForValidLocations(ref waterNextToLand, i, (STObject)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[j]);
                    }
                    // stairs
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.stairsList.Count; j++)
                    {
                        checkForValidLocations(ref waterNextToLand, i, (STObject)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.stairsList[j]);
                    }
                    // tiles
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; j++)
                    {
                        checkForValidLocations(ref waterNextToLand, i, (STObject)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[j]);
                    }
                    // triggered tiles
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; j++)
                    {
                        checkForValidLocations(ref waterNextToLand, i, (STObject)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j]);
                    }
                    // trigger steps
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; j++)
                    {
                        checkForValidLocations(ref waterNextToLand, i, (STObject)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[j]);
                    }
                    // trigger switches
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; j++)
                    {
                        checkForValidLocations(ref waterNextToLand, i, (STObject)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j]);
                    }
                    // treasure chests
                    Room.WaterNextToLand blockedSides = new Room.WaterNextToLand();
                    // Treasure chests and doors go into the separate blockedSides entry instead of
                    // waterNextToLand, so they can only remove sides, never add them.
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.treasureChestList.Count; j++)
                    {
                        checkForValidLocations(ref blockedSides, i, (STObject)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.treasureChestList[j]);
                    }
                    // doors
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; j++)
                    {
                        checkForValidLocations(ref blockedSides, i, (STObject)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j]);
                    }
                    // Any side that blockedSides marked true is cleared on the real entry, even if
                    // ground or another open object set it earlier. This must run after all the
                    // open-object loops above.
                    if (blockedSides.up) waterNextToLand.up = false;
                    if (blockedSides.down) waterNextToLand.down = false;
                    if (blockedSides.left) waterNextToLand.left = false;
                    if (blockedSides.right) waterNextToLand.right = false;

                    // An entry is kept only if at least one side is still true after blocking, so
                    // water with no usable side is never added.
                    if (waterNextToLand.up || waterNextToLand.down || waterNextToLand.left || waterNextToLand.right)
                    {
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].waterNextToLandList.Add(waterNextToLand);
                    }
                }
                // The check reads the room's whole waterNextToLandList, so entries already present
                // before this call also count toward a non-zero total.
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].waterNextToLandList.Count == 0)
                {
                    // The error only tells the user. The method returns normally, and setup goes
                    // on with an empty list.
                    MessageBox.Show("There are no valid water locations for the froppa to appear from in the room " + Game.areas[Game.currentArea].rooms[Game.currentRoom].roomName + "!", "StarTropics III", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
	}
}
