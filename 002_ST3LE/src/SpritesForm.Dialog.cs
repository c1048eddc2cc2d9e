using System.Collections.Generic;
using System.Windows.Forms;
using ST3;

// The Dialog tab: the dialogue of the villager clicked in a village room (Room.dialogList) or of
// the scene clicked in a cutscene (Scene.dialogueList), drawn as the game's chat window draws its
// first page, or the chapter intro of a chapter scene.
namespace ST3LE
{
    public partial class SpritesForm : Form
    {
        private List<ChatWindow.ChatWindowText> selectedDialog;
        private Scene selectedScene;

        /// <summary>Forgets the picked dialogue; the Dialog tab shows nothing until the next pick.</summary>
        public void ResetDialog()
        {
            selectedDialog = null;
            selectedScene = null;
            ShowDialogPanel();
        }

        /// <summary>Picks the dialogue of the scene clicked in a cutscene tab.</summary>
        public void SceneHasBeenClickedOn(CutsceneScene scene)
        {
            selectedScene = Game.cutscenes[scene.CutsceneIndex].scenes[scene.SceneIndex];
            selectedDialog = selectedScene.dialogueList;
            ShowDialogPanel();
        }

        /// <summary>
        /// Picks the dialogue of the villager on the clicked tile of a village room. Villagers are
        /// the item values of 900 and above; the n-th of them, in tile order, has dialogList[n].
        /// </summary>
        public static void dialogObjectSelectionMade(int roomIndex, ST3.PointF location)
        {
            Room room = Game.areas[Game.currentArea].rooms[roomIndex];
            // The location is the tile's lower left corner: x = column * 32, y = 448 - row * 32.
            int index = (448 - (int)location.Y) / 32 * 32 + (int)location.X / 32;
            if (index < 0 || index >= room.itemArray.Length || room.itemArray[index] < 900)
            {
                return;
            }

            int order = 0;
            for (int j = 0; j < index; j++)
            {
                if (room.itemArray[j] >= 900)
                    order++;
            }
            if (order < room.dialogList.Count)
            {
                LevelEditorInfo.spritesForm.selectedScene = null;
                LevelEditorInfo.spritesForm.selectedDialog = room.dialogList[order];
                LevelEditorInfo.spritesForm.ShowDialogPanel();
            }
        }

        private void ShowDialogPanel()
        {
            bool chapter = selectedScene != null && selectedScene.sceneType == Scene.SceneType.Chapter;
            dialogOpenGL.Visible = !chapter;
            chapterInfoOpenGL.Visible = chapter;
            (chapter ? chapterInfoOpenGL : dialogOpenGL).Refresh();
        }

        private void drawDialogPanel()
        {
            if (selectedScene != null && selectedScene.sceneType == Scene.SceneType.Chapter)
            {
                selectedScene.drawChapterIntroLevelEditorText();
                return;
            }
            if (selectedDialog == null || selectedDialog.Count == 0)
            {
                return;
            }

            ChatWindow.ChatWindowText text = selectedDialog[0];
            if (text.drawBorder)
            {
                chatWindow.drawLevelEditorBorder();
                chatWindow.drawLevelEditorBorderText(text.line[0], text.line[1], text.numberOfLines);
            }
            else if (text.askingQuestion)
            {
                chatWindow.drawLevelEditorQuestionText(text.line[0], text.line[1], text.line[2], text.line[3]);
            }
            else
            {
                chatWindow.drawLevelEditorText(text.line[0], text.line[1], text.line[2]);
            }
        }
    }
}
