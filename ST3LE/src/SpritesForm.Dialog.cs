using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ST3;

// The Dialog tab: the dialogue of the villager clicked in a village room (Room.dialogList) or of
// the scene clicked in a cutscene (Scene.dialogueList), one page at a time, drawn as the game's
// chat window draws it; or the title and summary of a chapter intro.
namespace ST3LE
{
    public partial class SpritesForm : Form
    {
        private List<ChatWindow.ChatWindowText> selectedDialog;
        private Scene selectedScene;
        /// <summary>The page of selectedDialog that is shown and edited.</summary>
        private int dialogPage;

        /// <summary>Forgets the picked dialogue; the Dialog tab shows nothing until the next pick.</summary>
        public void ResetDialog()
        {
            selectedDialog = null;
            selectedScene = null;
            EditingVillagerNum = -1;
            ShowDialogPanel();
        }

        /// <summary>Picks the dialogue of the scene clicked in a cutscene tab.</summary>
        public void SceneHasBeenClickedOn(CutsceneScene scene)
        {
            selectedScene = Game.cutscenes[scene.CutsceneIndex].scenes[scene.SceneIndex];
            selectedDialog = selectedScene.dialogueList;
            EditingVillagerNum = -1;
            dialogPage = 0;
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
                SpritesForm form = LevelEditorInfo.spritesForm;
                form.selectedScene = null;
                form.selectedDialog = room.dialogList[order];
                form.EditingVillagerNum = order;
                form.dialogPage = 0;
                form.ShowDialogPanel();
            }
        }

        private bool ChapterSelected
        {
            get { return selectedScene != null && selectedScene.sceneType == Scene.SceneType.Chapter; }
        }

        /// <summary>Fills the edit controls from the picked page or chapter intro and redraws the preview.</summary>
        private void ShowDialogPanel()
        {
            bool chapter = ChapterSelected;
            int count = selectedDialog == null ? 0 : selectedDialog.Count;
            dialogPage = Math.Max(0, Math.Min(dialogPage, count - 1));
            ChatWindow.ChatWindowText text = (chapter || count == 0) ? null : selectedDialog[dialogPage];

            // Filling the controls is no edit.
            InitializingTab = true;
            dialogEditPanel.Enabled = selectedDialog != null;
            foreach (Control control in new Control[] { dialogPageLabel, previousPageButton, nextPageButton, addPageButton, deletePageButton,
                borderCheckBox, numberOfLinesLabel, numberOfLinesUpDown, speechTypeLabel, speechTypeComboBox, questionCheckBox, answersLabel,
                answer1UpDown, answer2UpDown })
            {
                control.Visible = !chapter;
                control.Enabled = text != null;
            }
            chapterTitleLabel.Visible = chapter;
            chapterTitleTextBox.Visible = chapter;
            dialogPageLabel.Text = count == 0 ? "No pages" : "Page " + (dialogPage + 1) + " of " + count;
            previousPageButton.Enabled = dialogPage > 0;
            nextPageButton.Enabled = dialogPage < count - 1;
            addPageButton.Enabled = true;
            // A villager keeps one page at least: the game opens the first page when he is spoken to.
            deletePageButton.Enabled = count > (EditingVillagerNum != -1 ? 1 : 0);

            if (chapter)
            {
                chapterTitleTextBox.Text = selectedScene.ChapterTitle;
            }
            for (int i = 0; i < 4; i++)
            {
                dialogLineLabels[i].Text = chapter ? "Summary " + (i + 1) + ":" : (i < 3 ? "Line " + (i + 1) + ":" : "Answer 2:");
                dialogLineTextBoxes[i].Text = chapter ? selectedScene.ChapterSummary[i] : (text != null ? text.line[i] : "");
                dialogLineTextBoxes[i].Enabled = chapter || text != null;
            }
            if (text != null)
            {
                borderCheckBox.Checked = text.drawBorder;
                numberOfLinesUpDown.Value = Math.Max(1, Math.Min(2, text.numberOfLines));
                speechTypeComboBox.SelectedIndex = (int)text.speechType;
                questionCheckBox.Checked = text.askingQuestion;
                answer1UpDown.Maximum = count;
                answer2UpDown.Maximum = count;
                answer1UpDown.Value = Math.Max(1, Math.Min(count, text.answerIndex[0] + 1));
                answer2UpDown.Value = Math.Max(1, Math.Min(count, text.answerIndex[1] + 1));
            }
            InitializingTab = false;

            // The two previews lie on each other; the one in use is brought to the front.
            (chapter ? chapterInfoOpenGL : dialogOpenGL).BringToFront();
            (chapter ? chapterInfoOpenGL : dialogOpenGL).Refresh();
        }

        /// <summary>Writes an edit of the controls into the page or chapter intro shown.</summary>
        private void dialogText_TextChanged(object sender, EventArgs e)
        {
            if (InitializingTab)
            {
                return;
            }
            if (ChapterSelected)
            {
                selectedScene.ChapterTitle = chapterTitleTextBox.Text;
                for (int i = 0; i < 4; i++)
                {
                    selectedScene.ChapterSummary[i] = dialogLineTextBoxes[i].Text;
                }
                chapterInfoOpenGL.Refresh();
            }
            else
            {
                ChatWindow.ChatWindowText text = selectedDialog[dialogPage];
                for (int i = 0; i < 4; i++)
                {
                    text.line[i] = dialogLineTextBoxes[i].Text;
                }
                text.drawBorder = borderCheckBox.Checked;
                text.numberOfLines = (int)numberOfLinesUpDown.Value;
                text.speechType = (ChatWindow.SpeechType)speechTypeComboBox.SelectedIndex;
                text.askingQuestion = questionCheckBox.Checked;
                text.answerIndex[0] = (int)answer1UpDown.Value - 1;
                text.answerIndex[1] = (int)answer2UpDown.Value - 1;
                dialogOpenGL.Refresh();
            }
            SetCurrentTabModified(true);
        }

        private void previousPageButton_Click(object sender, EventArgs e)
        {
            dialogPage--;
            ShowDialogPanel();
        }

        private void nextPageButton_Click(object sender, EventArgs e)
        {
            dialogPage++;
            ShowDialogPanel();
        }

        /// <summary>Adds a page at the end, so the pages that questions lead to keep their numbers.</summary>
        private void addPageButton_Click(object sender, EventArgs e)
        {
            selectedDialog.Add(new ChatWindow.ChatWindowText());
            dialogPage = selectedDialog.Count - 1;
            SetCurrentTabModified(true);
            ShowDialogPanel();
        }

        private void deletePageButton_Click(object sender, EventArgs e)
        {
            selectedDialog.RemoveAt(dialogPage);
            SetCurrentTabModified(true);
            ShowDialogPanel();
        }

        /// <summary>
        /// Draws the page shown as the game draws its chat window (ChatWindow.draw: the window, its
        /// cover-up, the text), with all of the text at once; or the chapter intro's text.
        /// </summary>
        private void drawDialogPanel()
        {
            if (ChapterSelected)
            {
                selectedScene.drawChapterIntroLevelEditorText();
                return;
            }
            if (selectedDialog == null || selectedDialog.Count == 0)
            {
                return;
            }

            ChatWindow.ChatWindowText text = selectedDialog[dialogPage];
            chatWindow.drawChatWindow();
            chatWindow.drawBlackCoverUp();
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
