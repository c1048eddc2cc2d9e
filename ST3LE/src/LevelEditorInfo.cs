using Tao.Platform.Windows.Controls;
using ST3;

namespace ST3LE
{
    /// <summary>
    /// The editor's shared state: its forms, the tab being edited, the palette picks and the
    /// trigger being built.
    /// </summary>
    public static class LevelEditorInfo
    {
        public static LevelEditor mainForm;
        public static SpritesForm spritesForm;
        public static ExplorerForm explorerForm;
        public static PropertiesForm roomPropertiesForm;

        /// <summary>The room or cutscene of the selected tab; null when the tab is of the other kind.</summary>
        public static RoomTab currentRoomInTab;
        public static CutsceneTab currentCutsceneInTab;

        /// <summary>
        /// Holds the OpenGL context that the textures are loaded into; every other GL control
        /// shares it. It must exist before the SpritesForm is made.
        /// </summary>
        public static OpenGLWinFormsControl masterControl;

        public static Panels activePanel = Panels.Objects;

        /// <summary>The sprite values last picked in the palettes (dungeon defaults).</summary>
        public static uint objectClickedOn = (uint)SpriteValue.ground_normal;
        public static uint itemClickedOn = (uint)SpriteValue.heart_double;
        public static uint enemyClickedOn = (uint)SpriteValue.jelly;

        public static ObjectSelectionMode objectSelectionMode = ObjectSelectionMode.None;
        public static Trigger tempTrigger = new Trigger();
        public static int areaTriggerIndex;

        /// <summary>Index in Game.areas of the area with this name, or -1.</summary>
        public static int FindAreaIndex(string areaName)
        {
            return Game.areas.FindIndex(area => area.areaName == areaName);
        }

        /// <summary>Index of the room with this name in the current area, or -1.</summary>
        public static int FindRoomIndex(string roomName)
        {
            return Game.areas[Game.currentArea].rooms.FindIndex(room => room.roomName == roomName);
        }

        /// <summary>Index in Game.cutscenes of the cutscene with this name, or -1.</summary>
        public static int FindCutsceneIndex(string cutsceneName)
        {
            return Game.cutscenes.FindIndex(cutscene => cutscene.CutsceneName == cutsceneName);
        }

        /// <summary>
        /// Gives the loaded room of the current area its editor look; call it after each
        /// Main.LoadRoom.
        /// </summary>
        public static void UpdateTextures(int roomIndex)
        {
            Room room = Game.areas[Game.currentArea].rooms[roomIndex];
            UpdateTextures(room.dungeonObjects, room.dungeonEnemies);
        }

        /// <summary>
        /// Shows the objects that are invisible in play (invisible and triggered tiles, passages,
        /// quicksand, switches...) with their editor markers, and the enemies with their texture. Either
        /// group may be null.
        /// </summary>
        public static void UpdateTextures(DungeonObjects objects, DungeonEnemies enemies)
        {
            if (objects != null)
            {
                objects.groundList.ForEach(o => o.changeToLevelEditorTexture());
                objects.waterList.ForEach(o => o.changeToLevelEditorTexture());
                objects.invisibleTileList.ForEach(o => o.changeToLevelEditorTexture());
                objects.passageList.ForEach(o => o.changeToLevelEditorTexture());
                objects.sinkingTimedTileList.ForEach(o => o.changeToLevelEditorTexture());
                objects.triggeredTileList.ForEach(o => o.changeToLevelEditorTexture());
                objects.earthquakeTileList.ForEach(o => o.changeToLevelEditorTexture());
                objects.quicksandList.ForEach(o => o.changeToLevelEditorTexture());
                // a switch shows as it looks once it has appeared: unpressed
                objects.triggerSwitchList.ForEach(o => { o.switchAppeared = true; o.textureOffset = 2; });
            }
            if (enemies != null)
            {
                foreach (Enemy enemy in enemies.enemyList)
                {
                    enemy.isVisible = true;
                    enemy.texture = Game.textures.enemyTexture;
                }
            }
        }
    }
}
