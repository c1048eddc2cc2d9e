using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ST3;
using ST3LE;
using Xunit;
using static ST3LE.Tests.EditorDriver;

namespace ST3LE.Tests
{
    /// <summary>
    /// The Sprites panel's palettes: a picked entry's SpriteValue is written into the room's
    /// objectArray (Objects tab) or itemArray (Items tab), and the game's Main.LoadRoom must build
    /// it back into the list of the same name and class that the entry sits in.
    /// </summary>
    public class PaletteTests
    {
        /// <summary>Starts the editor, takes the named palettes from its Sprites panel and closes it.</summary>
        private static object[] Palettes(params string[] fields)
        {
            LevelEditor editor = Start();
            try
            {
                return Array.ConvertAll(fields, name => typeof(SpritesForm)
                    .GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(LevelEditorInfo.spritesForm));
            }
            finally
            {
                editor.Close();
            }
        }

        /// <summary>
        /// Places each entry of every list of the palette alone in a new room of an area in the
        /// given state, loads the room, and checks the room's list of that name.
        /// </summary>
        private static void AssertEachEntryLoadsIntoItsList(GameState state, object palette, bool itemArray, Func<Room, object> roomObjects)
        {
            List<Area> areas = Game.areas;
            GameState oldState = Game.gameState;
            int oldArea = Game.currentArea;
            int entries = 0;
            try
            {
                Game.areas = new List<Area> { new Area("palette") };
                Game.currentArea = 0;
                Game.gameState = state;
                foreach (FieldInfo list in palette.GetType().GetFields())
                {
                    if (!typeof(IList).IsAssignableFrom(list.FieldType))
                        continue;
                    foreach (Sprite entry in (IList)list.GetValue(palette))
                    {
                        entries++;
                        Room room = new Room("palette", "palette");
                        // what the editor records when it places an earthquake tile
                        room.earthquakeTileOrder.Add(1);
                        (itemArray ? room.itemArray : room.objectArray)[33] = (ushort)entry.spriteValue;
                        Game.areas[0].rooms.Clear();
                        Game.areas[0].rooms.Add(room);
                        ST3.Main.LoadRoom(0);

                        IList loaded = (IList)list.GetValue(roomObjects(room));
                        string what = list.Name + " entry " + entry.spriteValue;
                        Assert.True(loaded.Count == 1, what + " loads " + loaded.Count + " objects into " + list.Name);
                        Assert.True(loaded[0].GetType() == entry.GetType(), what + " loads as " + loaded[0].GetType().Name);
                        Assert.Equal(entry.spriteValue, ((Sprite)loaded[0]).spriteValue);
                    }
                }
            }
            finally
            {
                Game.areas = areas;
                Game.currentArea = oldArea;
                Game.gameState = oldState;
            }
            Assert.True(entries > 0, "the palette holds no entries");
        }

        [Fact]
        public void EachDungeonPaletteEntryLoadsAsItsListsClass()
        {
            object[] palettes = Palettes("objectsTabAllObjects");
            AssertEachEntryLoadsIntoItsList(GameState.Dungeon, palettes[0], false, room => room.dungeonObjects);
        }

        [Fact]
        public void EachOverworldPaletteEntryLoadsAsItsListsClass()
        {
            object[] palettes = Palettes("objectsTabOverworldObjects", "itemsTabOverworldObjects");
            AssertEachEntryLoadsIntoItsList(GameState.Overworld, palettes[0], false, room => room.overworldObjects);
            AssertEachEntryLoadsIntoItsList(GameState.Overworld, palettes[1], true, room => room.overworldObjects);
        }

        [Fact]
        public void EachVillagePaletteEntryLoadsAsItsListsClass()
        {
            object[] palettes = Palettes("objectsTabVillageObjects", "itemsTabVillageObjects");
            AssertEachEntryLoadsIntoItsList(GameState.Village, palettes[0], false, room => room.villageObjects);
            AssertEachEntryLoadsIntoItsList(GameState.Village, palettes[1], true, room => room.villageObjects);
        }
    }
}
