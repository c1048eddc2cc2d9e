/*
 * Runs the in-game dialogue box and holds the cutscene data beside it. startDialog either hands
 * control to a named cutscene or stores the entry list and calls nextDialog, which picks the next
 * entry (following answerIndex on questions), resets the reveal state and decides whether this is
 * the last window. Each frame, update advances timer, holds it while a stall pause runs and plays
 * the speech sound. draw then renders the box, and drawText turns timer into a count of letters
 * shown: border characters first, then the text lines. When every letter is out, drawText sets
 * windowReady. ChatWindowText loads and saves one entry as XML, and Scene and Frame carry cutscene
 * content and chapter intro text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security;
using System.Text;
using System.Windows.Forms;

using Tao.OpenGl;
using Tao.FreeGlut;

using ST3;

namespace ST3
{
    /// <summary>
    /// A Sprite whose texels array holds four texture regions of the chat window texture. Indices 0
    /// to 2 match ChatWindowEnum; index 3 is set up but not drawn by this class. startDialog must
    /// run before draw, because drawText indexes currentDialog without checking it.
    /// </summary>
    public class ChatWindow : Sprite
    {
        /// <summary>
        /// Pairs a speech sound with the minimum gap between repeats of it while text is revealing;
        /// update looks it up by the current entry's speechType.
        /// </summary>
        public struct SpeechTypeInfo
        {
            public AudioPlayer.sfx Sfx;
            /// <summary>
            /// Compared against sfxTimer, which accumulates Game.elapsedTime, so it shares that
            /// unit.
            /// </summary>
            public float SfxDelay;

            public SpeechTypeInfo(AudioPlayer.sfx sfx, float sfxDelay)
            {
                Sfx = sfx;
                SfxDelay = sfxDelay;
            }
        }

        /// <summary>
        /// Indices into texels. Slot 3, the level editor region, has no member here.
        /// </summary>
        private enum ChatWindowEnum
        {
            ChatWindow = 0,
            Arrow,
            BlackCoverUp,
        };
        public bool chatWindowActive = false;
        /// <summary>
        /// Time since the current entry began revealing. drawText divides it by timePerLetter to
        /// get the letter count; it is doubled once when the border finishes and stops growing near
        /// 1000.
        /// </summary>
        private float timer = 0.0f;
        /// <summary>
        /// Starts at 0.05 per letter while a border is typed and switches to 0.1 for the body text;
        /// nextDialog restores 0.05.
        /// </summary>
        private float timePerLetter = 0.05f;
        /// <summary>
        /// While below 1.5, update freezes timer and counts this back up. drawText sets it to 0
        /// when a stall substring appears, which pauses the reveal. Starting at 1.5 means no pause
        /// is pending.
        /// </summary>
        public float stallTimer = 1.5f;

        public bool drawArrow = false;

        public List<ChatWindowText> chatWindowText = new List<ChatWindowText>();
        public List<ChatWindowText> currentDialog;
        public int dialogIndex = 0;
        /// <summary>
        /// Highest letter count reached for the current entry, never above totalChars; nextDialog
        /// resets it to 0.
        /// </summary>
        private float lastLettersDisplayed = 0;

        /// <summary>
        /// Index into the current entry's answerIndex, so only 0 or 1 is valid. nextDialog resets
        /// it to 0 after each step; other code sets it while a question is shown.
        /// </summary>
        public int selectedAnswer = 0;

        /// <summary>
        /// Two flags per body line, in the order stallText[line][k] maps to stalled[line * 2 + k].
        /// True means no pause is pending for that slot. nextDialog sets them, and drawText flips
        /// one back to true when it triggers a pause.
        /// </summary>
        public bool[] stalled = new bool[6];
        /// <summary>
        /// Keeps the timer doubling in drawText to a single time per entry; nextDialog clears it.
        /// </summary>
        private bool borderDone = false;
        /// <summary>
        /// False while the current entry is still revealing, true once drawText has shown every
        /// character. update only plays speech sounds while this is false.
        /// </summary>
        public bool windowReady = true;
        /// <summary>
        /// When true, the arrow is hidden on plain entries and the next nextDialog call closes the
        /// window instead of advancing.
        /// </summary>
        private bool finalWindow = false;

        /// <summary>
        /// One dialogue window. line[0..2] are the body rows, and line[3] is the second answer
        /// label, used only when askingQuestion is set. stallText holds two pause-trigger
        /// substrings per body row, and answerIndex gives the entry to jump to for each answer.
        /// </summary>
        public class ChatWindowText
        {
            public bool drawBorder = false;
            public int numberOfLines = 1;
            public string[] line = new string[4];
            public bool askingQuestion = false;
            public string[][] stallText = new string[3][];
            public int[] answerIndex = new int[2];
            public bool cutscene = false;
            public string cutsceneName = "";
            public SpeechType speechType = SpeechType.Human;

            /// <summary>
            /// Fills every string slot with "" so drawText's Length, Substring and Contains calls
            /// never meet null on an entry that was not loaded from XML.
            /// </summary>
            public ChatWindowText()
            {
                for (int i = 0; i < 4; i++)
                {
                    line[i] = "";
                }

                for (int i = 0; i < 3; i++)
                {
                    stallText[i] = new string[2];
                    for (int j = 0; j < 2; j++)
                    {
                        stallText[i][j] = "";
                    }
                }

                for (int i = 0; i < 2; i++)
                {
                    answerIndex[i] = 0;
                }
            }

            /// <summary>
            /// Reads one Dialog node. Lines, NumberOfLines, DrawBorder, AskingQuestion, StallText1
            /// to StallText3 and Answers are read without a null check. Cutscene, SpeechType and
            /// CutsceneName are checked for null and keep their defaults when absent. Attribute
            /// names must match the ones GetDialogueXml writes.
            /// </summary>
            public void LoadXml(XmlNode dialogNode)
            {
                XmlNode temp = Xml.FindNodeByName(dialogNode, "Lines");
                line[0] = temp.Attributes["top"].Value;
                line[1] = temp.Attributes["middle"].Value;
                line[2] = temp.Attributes["bottom"].Value;
                line[3] = temp.Attributes["answer2"].Value;

                temp = Xml.FindNodeByName(dialogNode, "NumberOfLines");
                // Convert.ToInt32 throws FormatException if the attribute is not an integer.
                numberOfLines = Convert.ToInt32(temp.Attributes["value"].Value);

                temp = Xml.FindNodeByName(dialogNode, "DrawBorder");
                // Convert.ToBoolean takes "True" or "False" in any case, which matches what
                // bool.ToString writes in GetDialogueXml.
                drawBorder = Convert.ToBoolean(temp.Attributes["value"].Value);

                temp = Xml.FindNodeByName(dialogNode, "AskingQuestion");
                askingQuestion = Convert.ToBoolean(temp.Attributes["value"].Value);

                temp = Xml.FindNodeByName(dialogNode, "Cutscene");
                if (temp != null)
                {
                    cutscene = Convert.ToBoolean(temp.Attributes["value"].Value);
                }

                temp = Xml.FindNodeByName(dialogNode, "StallText1");
                stallText[0][0] = temp.Attributes["text1"].Value;
                stallText[0][1] = temp.Attributes["text2"].Value;

                temp = Xml.FindNodeByName(dialogNode, "StallText2");
                stallText[1][0] = temp.Attributes["text1"].Value;
                stallText[1][1] = temp.Attributes["text2"].Value;

                temp = Xml.FindNodeByName(dialogNode, "StallText3");
                stallText[2][0] = temp.Attributes["text1"].Value;
                stallText[2][1] = temp.Attributes["text2"].Value;

                temp = Xml.FindNodeByName(dialogNode, "Answers");
                answerIndex[0] = Convert.ToInt32(temp.Attributes["answerIndex1"].Value);
                answerIndex[1] = Convert.ToInt32(temp.Attributes["answerIndex2"].Value);

                temp = Xml.FindNodeByName(dialogNode, "SpeechType");
                // An unparsable value falls back to Human, and so does an absent element, because
                // Human is the field's default.
                if (temp != null && !Util.EnumTryParse(temp.Attributes["value"].Value, out speechType))
                {
                    speechType = SpeechType.Human;
                }

                temp = Xml.FindNodeByName(dialogNode, "CutsceneName");
                if (temp != null)
                {
                    cutsceneName = temp.Attributes["value"].Value;
                }
            }

            /// <summary>
            /// Text values are escaped for XML. Element names must stay in step with LoadXml.
            /// </summary>
            public string GetDialogueXml()
            {
                // Writes elements in the same order and with the same attribute names that LoadXml
                // reads, so a saved entry loads back unchanged.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("<Dialog>");
                // SecurityElement.Escape turns <, >, &, " and ' into entities, so a quote inside
                // dialogue text cannot end the attribute early.
                stringBuilder.Append(string.Format("<Lines top=\"{0}\" middle=\"{1}\" bottom=\"{2}\" answer2=\"{3}\"/>", SecurityElement.Escape(line[0]), SecurityElement.Escape(line[1]), SecurityElement.Escape(line[2]), SecurityElement.Escape(line[3])));
                stringBuilder.Append("<NumberOfLines value=\"" + numberOfLines.ToString() + "\"/>");
                stringBuilder.Append("<DrawBorder value=\"" + drawBorder.ToString() + "\"/>");
                stringBuilder.Append("<AskingQuestion value=\"" + askingQuestion.ToString() + "\"/>");
                stringBuilder.Append("<Cutscene value=\"" + cutscene.ToString() + "\"/>");
                stringBuilder.Append(string.Format("<StallText1 text1=\"{0}\" text2=\"{1}\"/>", SecurityElement.Escape(stallText[0][0].ToString()), SecurityElement.Escape(stallText[0][1].ToString())));
                stringBuilder.Append(string.Format("<StallText2 text1=\"{0}\" text2=\"{1}\"/>", SecurityElement.Escape(stallText[1][0].ToString()), SecurityElement.Escape(stallText[1][1].ToString())));
                stringBuilder.Append(string.Format("<StallText3 text1=\"{0}\" text2=\"{1}\"/>", SecurityElement.Escape(stallText[2][0].ToString()), SecurityElement.Escape(stallText[2][1].ToString())));
                // Integer and bool values need no escaping, so they are written directly.
                stringBuilder.Append(string.Format("<Answers answerIndex1=\"{0}\" answerIndex2=\"{1}\"/>", answerIndex[0].ToString(), answerIndex[1].ToString()));
                // Writes the enum member name, which is the form LoadXml passes to
                // Util.EnumTryParse.
                stringBuilder.Append("<SpeechType value=\"" + speechType.ToString() + "\"/>");
                stringBuilder.Append("<CutsceneName value=\"" + SecurityElement.Escape(cutsceneName) + "\"/>");
                stringBuilder.Append("</Dialog>");

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Every member needs an entry in SpeechTypeSfxInfoMap, or the dictionary lookup in update
        /// throws KeyNotFoundException.
        /// </summary>
        public enum SpeechType
        {
            Dolphin = 0,
            Human = 1,
            Parrot = 2,
            Robot = 3,
        }

        /// <summary>
        /// Starts at, and is reset to, 0.3. With Human's 0.30 delay the first sound plays on the
        /// first frame with text; Dolphin waits another 0.45.
        /// </summary>
        private float sfxTimer = 0.3f;

        /// <summary>
        /// Filled in the constructor with one entry for each of the four SpeechType members.
        /// </summary>
        public Dictionary<SpeechType, SpeechTypeInfo> SpeechTypeSfxInfoMap = new Dictionary<SpeechType, SpeechTypeInfo>();

        public ChatWindow()
        {
            // Four slots: the chat window, the arrow, the black cover-up and the level editor
            // region.
            texels = new TextureCoordinates[4];
            for (int i = 0; i < 4; i++)
            {
                texels[i] = new TextureCoordinates();
            }

            // The argument is ignored; the override always writes the same fixed coordinates.
            setupTextureCoordinates(TextureValue.none);
            SpeechTypeSfxInfoMap.Add(SpeechType.Dolphin, new SpeechTypeInfo(AudioPlayer.sfx.speech_dolphin, 0.75f));
            SpeechTypeSfxInfoMap.Add(SpeechType.Human, new SpeechTypeInfo(AudioPlayer.sfx.speech_human, 0.30f));
            SpeechTypeSfxInfoMap.Add(SpeechType.Parrot, new SpeechTypeInfo(AudioPlayer.sfx.speech_parrot, 0.90f));
            SpeechTypeSfxInfoMap.Add(SpeechType.Robot, new SpeechTypeInfo(AudioPlayer.sfx.speech_robot, 0.60f));
        }

        /// <summary>
        /// s[0], t[0] is one corner and s[1], t[1] the opposite corner of each region, in
        /// normalized 0 to 1 texture units. The chat window uses the band where t runs from 0.75 to
        /// 1, and the level editor region uses the rest below it.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            //for Chat window
            texels[0].s[0] = 0.0f;
            texels[0].t[0] = .75f;

            texels[0].s[1] = 1.0f;
            texels[0].t[1] = 1.0f;

            // for the Arrow
            texels[1].s[0] = 0.0f;
            texels[1].t[0] = 0.984375f;

            texels[1].s[1] = 0.02734375f;
            texels[1].t[1] = 1.0f;


            // for Black cover up
            texels[2].s[0] = 0.00f;
            texels[2].t[0] = 0.00f;

            texels[2].s[1] = 0.00390625f;
            texels[2].t[1] = 0.00390625f;

            // for Level Editor
            texels[3].s[0] = 0.0f;
            texels[3].t[0] = 0.0f;

            texels[3].s[1] = 1.0f;
            texels[3].t[1] = .75f;
        }


        #region Drawing

        /// <summary>
        /// Draws nothing while inactive. Text is drawn last so the font sits on top of the box and
        /// the cover-up.
        /// </summary>
        public override void draw()
        {
            if (chatWindowActive == true)
            {
                // drawBlackCoverUp binds no texture itself and relies on this bind.
                Gl.glBindTexture(Gl.GL_TEXTURE_2D, Game.textures.chatWindowTexture);

                drawChatWindow();
                drawBlackCoverUp();
                drawText();
            }
        }

        public void drawChatWindow()
        {
            Gl.glPushMatrix();
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, Game.textures.chatWindowTexture);

            #region for Chat window

            int index = (int)ChatWindowEnum.ChatWindow;

            // Maps the region onto a 512 by 128 quad spanning y 336 to 464, the strip the text
            // positions in drawText fall inside.
            Gl.glBegin(Gl.GL_QUADS);
            Gl.glTexCoord2f(texels[index].s[0], texels[index].t[0]);
            Gl.glVertex2f(0.0f, 336.0f);

            Gl.glTexCoord2f(texels[index].s[0], texels[index].t[1]);
            Gl.glVertex2f(0.0f, 464.0f);

            Gl.glTexCoord2f(texels[index].s[1], texels[index].t[1]);
            Gl.glVertex2f(512.0f, 464.0f);

            Gl.glTexCoord2f(texels[index].s[1], texels[index].t[0]);
            Gl.glVertex2f(512.0f, 336.0f);
            Gl.glEnd();

            #endregion

            Gl.glPopMatrix();
        }

        /// <summary>
        /// Draws a 16 by 8 quad at the box's top-left corner, at x 0 to 16 and y 456 to 464, using
        /// a tiny corner of whatever texture is currently bound.
        /// </summary>
        public void drawBlackCoverUp()
        {
            Gl.glPushMatrix();

            #region for Black cover up

            int index = (int)ChatWindowEnum.BlackCoverUp;

            Gl.glBegin(Gl.GL_QUADS);
            Gl.glTexCoord2f(texels[index].s[0], texels[index].t[0]);
            Gl.glVertex2f(0.0f, 456.0f);

            Gl.glTexCoord2f(texels[index].s[0], texels[index].t[1]);
            Gl.glVertex2f(0.0f, 464.0f);

            Gl.glTexCoord2f(texels[index].s[1], texels[index].t[1]);
            Gl.glVertex2f(16.0f, 464.0f);

            Gl.glTexCoord2f(texels[index].s[1], texels[index].t[0]);
            Gl.glVertex2f(16.0f, 456.0f);
            Gl.glEnd();

            #endregion

            Gl.glPopMatrix();
        }

        /// <summary>
        /// Fixed position x 248 to 262, y 338 to 346, centered under the box. Question entries and
        /// the editor move it with glTranslatef before calling.
        /// </summary>
        public void drawDialogArrow()
        {
            Gl.glPushMatrix();
            Gl.glBindTexture(Gl.GL_TEXTURE_2D, Game.textures.chatWindowTexture);

            #region for DialogArrow

            int index = (int)ChatWindowEnum.Arrow;

            Gl.glBegin(Gl.GL_QUADS);
            Gl.glTexCoord2f(texels[index].s[0], texels[index].t[0]);
            Gl.glVertex2f(248.0f, 338.0f);

            Gl.glTexCoord2f(texels[index].s[0], texels[index].t[1]);
            Gl.glVertex2f(248.0f, 346.0f);

            Gl.glTexCoord2f(texels[index].s[1], texels[index].t[1]);
            Gl.glVertex2f(262.0f, 346.0f);

            Gl.glTexCoord2f(texels[index].s[1], texels[index].t[0]);
            Gl.glVertex2f(262.0f, 338.0f);
            Gl.glEnd();

            #endregion

            Gl.glPopMatrix();
        }

        /// <summary>
        /// Call once per frame while a dialog is running; it only advances timers, and drawing
        /// happens in draw.
        /// </summary>
        public void update()
        {
            if (chatWindowActive == true)
            {
                // Taken before timer advances, so the frame right after nextDialog resets timer to
                // 0 plays no sound.
                bool showingText = timer > 0.0f;

                // Both reveal and pause run on Game.elapsedTime. A pause started by drawText lasts
                // until stallTimer climbs from 0 back to 1.5.
                if (stallTimer >= 1.5f)
                {
                    // Once timer passes 1000 it stops growing, which keeps the value bounded while
                    // a finished window waits for input.
                    if (timer < 1000.0f)
                    {
                        timer += Game.elapsedTime;
                    }
                }
                else
                {
                    stallTimer += Game.elapsedTime;
                } 
                
                // Sound only plays after the first frame and while letters are still appearing.
                if (!windowReady && showingText)
                {
                    sfxTimer += Game.elapsedTime;

                    // No speech sound during a stall pause, although sfxTimer keeps counting, so a
                    // sound is due as soon as the pause ends.
                    if (stallTimer >= 1.5f)
                    {
                        // Throws KeyNotFoundException if the entry's speechType has no map entry.
                        SpeechTypeInfo sfxInfo = SpeechTypeSfxInfoMap[currentDialog[dialogIndex].speechType];
                        if (sfxTimer >= sfxInfo.SfxDelay)
                        {
                            Game.audioPlayer.playSFX(sfxInfo.Sfx);
                            sfxTimer = 0;
                        }
                    }                
                }
            }
        }

        private void drawText()
        {
            bool drewAll = false;

            string[] totalDisplayText = new string[4];
            totalDisplayText[0] = currentDialog[dialogIndex].line[0];
            totalDisplayText[1] = currentDialog[dialogIndex].line[1];
            totalDisplayText[2] = currentDialog[dialogIndex].line[2];
            totalDisplayText[3] = currentDialog[dialogIndex].line[3];

            string[] displayText = new string[8];
            int borderCount = 0;
            if (currentDialog[dialogIndex].drawBorder == true)
            {
                displayText[0] = "****************************";
                displayText[1] = "*";
                displayText[2] = "*";
                displayText[3] = "*";
                displayText[4] = "*";
                displayText[5] = "*";
                displayText[6] = "*";
                displayText[7] = "****************************";

                // 28 * 2 + 1 * 6 = 62 border characters for a bordered entry, and 0 otherwise.
                borderCount = displayText[0].Length * 2 + displayText[1].Length * 6;
            }
            else
            {
                for (int i = 0; i < 8; i++)
                {
                    displayText[i] = "";
                }
            }

            int totalBorderChars = borderCount;

            if (currentDialog[dialogIndex].askingQuestion == false)
            {
                // line[3] is the second answer label, so it is counted and shown only for
                // questions.
                totalDisplayText[3] = "";
            }

            int totalChars = borderCount;

            for (int i = 0; i < 4; i++)
            {
                totalChars += totalDisplayText[i].Length;
            }

            // Example: timer 1.0 at 0.05 per letter gives 20 letters.
            int lettersDisplayed = (int)(timer / timePerLetter);

            // Entries without a border go straight to the slower 0.1 per letter rate.
            if (totalBorderChars == 0)
            {
                borderDone = true;
                timePerLetter = 0.1f;

                lettersDisplayed = (int)(timer / timePerLetter);
            }
            else if (lettersDisplayed > totalBorderChars && !borderDone)
            {
                // Doubling timer together with timePerLetter keeps the count continuous. Timer
                // 3.15 gives 3.15 / 0.05 = 63 letters, and afterwards 6.3 / 0.1 = 63 as well.
                borderDone = true;

                timer *= 2;
                timePerLetter = 0.1f;

                lettersDisplayed = (int)(timer / timePerLetter);
            }

            // Only rises, and never past totalChars.
            if (lettersDisplayed > lastLettersDisplayed && lettersDisplayed <= totalChars)
            {
                lastLettersDisplayed = lettersDisplayed;
            }

            // lettersDisplayed is never negative, so Substring(0, lettersDisplayed) stays within
            // the string here. A count of 0 on an entry without a border also lands here and shows
            // nothing.
            if (lettersDisplayed <= displayText[0].Length)
            {
                displayText[0] = displayText[0].Substring(0, lettersDisplayed);
                for (int i = 1; i < 8; i++)
                {
                    displayText[i] = "";
                }

                for (int i = 0; i < 4; i++)
                {
                    totalDisplayText[i] = "";
                }
            }
            else if (lettersDisplayed <= displayText[0].Length + displayText[1].Length)
            {
                displayText[1] = displayText[1].Substring(0, lettersDisplayed - displayText[0].Length);
                for (int i = 2; i < 8; i++)
                {
                    displayText[i] = "";
                }

                for (int i = 0; i < 4; i++)
                {
                    totalDisplayText[i] = "";
                }
            }
            else if (lettersDisplayed <= displayText[0].Length + displayText[1].Length + displayText[2].Length)
            {
                displayText[2] = displayText[2].Substring(0, lettersDisplayed - displayText[0].Length - displayText[1].Length);
             
                for (int i = 3; i < 8; i++)
                {
                    displayText[i] = "";
                }

                for (int i = 0; i < 4; i++)
                {
                    totalDisplayText[i] = "";
                }
            }
            else if (lettersDisplayed <= displayText[0].Length + displayText[1].Length + displayText[2].Length + displayText[3].Length)
            {
                displayText[3] = displayText[3].Substring(0, lettersDisplayed - displayText[0].Length - displayText[1].Length - displayText[2].Length);
             
                for (int i = 4; i < 8; i++)
                {
                    displayText[i] = "";
                }

                for (int i = 0; i < 4; i++)
                {
                    totalDisplayText[i] = "";
                }
            }
            else if (lettersDisplayed <= displayText[0].Length + displayText[1].Length + displayText[2].Length + displayText[3].Length + displayText[4].Length)
            {
                displayText[4] = displayText[4].Substring(0, lettersDisplayed - displayText[0].Length - displayText[1].Length - displayText[2].Length - displayText[3].Length);
             
                for (int i = 5; i < 8; i++)
                {
                    displayText[i] = "";
                }

                for (int i = 0; i < 4; i++)
                {
                    totalDisplayText[i] = "";
                }
            }
            else if (lettersDisplayed <= displayText[0].Length + displayText[1].Length + displayText[2].Length + displayText[3].Length + displayText[4].Length + displayText[5].Length)
            {
                displayText[5] = displayText[5].Substring(0, lettersDisplayed - displayText[0].Length - displayText[1].Length - displayText[2].Length - displayText[3].Length - displayText[4].Length);
             
                for (int i = 6; i < 8; i++)
                {
                    displayText[i] = "";
                }

                for (int i = 0; i < 4; i++)
                {
                    totalDisplayText[i] = "";
                }
            }
            else if (lettersDisplayed <= displayText[0].Length + displayText[1].Length + displayText[2].Length + displayText[3].Length + displayText[4].Length + displayText[5].Length + displayText[6].Length)
            {
                displayText[6] = displayText[6].Substring(0, lettersDisplayed - displayText[0].Length - displayText[1].Length - displayText[2].Length - displayText[3].Length - displayText[4].Length - displayText[5].Length);
           
                for (int i = 7; i < 8; i++)
                {
                    displayText[i] = "";
                }

                for (int i = 0; i < 4; i++)
                {
                    totalDisplayText[i] = "";
                }
            }
            else if (lettersDisplayed <= displayText[0].Length + displayText[1].Length + displayText[2].Length + displayText[3].Length + displayText[4].Length + displayText[5].Length + displayText[6].Length + displayText[7].Length)
            {
                displayText[7] = displayText[7].Substring(0, lettersDisplayed - displayText[0].Length - displayText[1].Length - displayText[2].Length - displayText[3].Length - displayText[4].Length - displayText[5].Length - displayText[6].Length);
             
                for (int i = 0; i < 4; i++)
                {
                    totalDisplayText[i] = "";
                }
            }
            else if (lettersDisplayed <= totalDisplayText[0].Length + totalBorderChars)
            {
                totalDisplayText[0] = totalDisplayText[0].Substring(0, lettersDisplayed - totalBorderChars);
                totalDisplayText[1] = "";
                totalDisplayText[2] = "";
                totalDisplayText[3] = "";

                // A line's second stall text is checked only after its first has fired. Empty
                // stall texts were preset to true by nextDialog, so Contains("") never triggers a
                // pause.
                if (!stalled[0])
                {
                    if (totalDisplayText[0].Contains(currentDialog[dialogIndex].stallText[0][0]))
                    {
                        stalled[0] = true;
                        // Zeroing stallTimer makes update hold timer until stallTimer reaches 1.5
                        // again.
                        stallTimer = 0;
                    }
                }
                else if (!stalled[1])
                {
                    if (totalDisplayText[0].Contains(currentDialog[dialogIndex].stallText[0][1]))
                    {
                        stalled[1] = true;
                        stallTimer = 0;
                    }
                }
            }
            else if (lettersDisplayed <= totalDisplayText[0].Length + totalDisplayText[1].Length + totalBorderChars)
            {
                totalDisplayText[1] = totalDisplayText[1].Substring(0, lettersDisplayed - totalDisplayText[0].Length - totalBorderChars);
                totalDisplayText[2] = "";
                totalDisplayText[3] = "";

                if (!stalled[2])
                {
                    if (totalDisplayText[1].Contains(currentDialog[dialogIndex].stallText[1][0]))
                    {
                        stalled[2] = true;
                        stallTimer = 0;
                    }
                }
                else if (!stalled[3])
                {
                    if (totalDisplayText[1].Contains(currentDialog[dialogIndex].stallText[1][1]))
                    {
                        stalled[3] = true;
                        stallTimer = 0;
                    }
                }
            }
            else if (lettersDisplayed <= totalDisplayText[0].Length + totalDisplayText[1].Length + totalDisplayText[2].Length + totalBorderChars)
            {
                totalDisplayText[2] = totalDisplayText[2].Substring(0, lettersDisplayed - totalDisplayText[0].Length - totalDisplayText[1].Length - totalBorderChars);
                totalDisplayText[3] = "";

                if (!stalled[4])
                {
                    if (totalDisplayText[2].Contains(currentDialog[dialogIndex].stallText[2][0]))
                    {
                        stalled[4] = true;
                        stallTimer = 0;
                    }
                }
                else if (!stalled[5])
                {
                    if (totalDisplayText[2].Contains(currentDialog[dialogIndex].stallText[2][1]))
                    {
                        stalled[5] = true;
                        stallTimer = 0;
                    }
                }
            }
            else if (lettersDisplayed <= totalDisplayText[0].Length + totalDisplayText[1].Length + totalDisplayText[2].Length + totalDisplayText[3].Length + totalBorderChars)
            {
                // The answer label has no stall check.
                totalDisplayText[3] = totalDisplayText[3].Substring(0, lettersDisplayed - totalDisplayText[0].Length - totalDisplayText[1].Length - totalDisplayText[2].Length - totalBorderChars);
            }
            else if (lettersDisplayed >= totalChars)
            {
                // The previous branch accepts a count equal to totalChars, so this runs one letter
                // interval after the last character appears. Only from then on is the arrow drawn
                // and windowReady set.
                drewAll = true;
                windowReady = true;
            }

            // Border layout: the top row at y 416, the side stars at x 32 and x 464 on rows 400,
            // 384 and 368, and the bottom row at y 352. displayText indices alternate left and
            // right in that order.
            if (currentDialog[dialogIndex].drawBorder == true)
            {
                Game.font.print(32, 416, displayText[0]);
                Game.font.print(32, 400, displayText[1]);
                Game.font.print(464, 400, displayText[2]);
                Game.font.print(32, 384, displayText[3]);
                Game.font.print(464, 384, displayText[4]);
                Game.font.print(32, 368, displayText[5]);
                Game.font.print(464, 368, displayText[6]);
                Game.font.print(32, 352, displayText[7]);

                if (currentDialog[dialogIndex].numberOfLines == 1)
                {
                    // Centers on 256 assuming 16 pixels per character, and uses the full line
                    // length so the text does not slide while it types. Example: 10 characters
                    // gives 160 pixels, so x0 = 176.
                    int c0 = 16 * currentDialog[dialogIndex].line[0].Length;

                    int x0 = 256 - c0 / 2;
                    
                    // y 386 places a single line between the top and bottom border rows.
                    Game.font.print(x0, 386, totalDisplayText[0]);
                }
                else
                {
                    int c0 = 16 * currentDialog[dialogIndex].line[0].Length;
                    int c1 = 16 * currentDialog[dialogIndex].line[1].Length;

                    int x0 = 256 - c0 / 2;
                    int x1 = 256 - c1 / 2;
                    
                    Game.font.print(x0, 400, totalDisplayText[0]);
                    Game.font.print(x1, 369, totalDisplayText[1]);
                }

                // The arrow appears only when another window follows.
                if (drewAll && !finalWindow)
                {
                    drawDialogArrow();
                }
            }
            else if (currentDialog[dialogIndex].askingQuestion == true)
            {
                Game.font.print(32, 416, totalDisplayText[0]);
                Game.font.print(32, 384, totalDisplayText[1]);
                // The first answer is right-aligned to end at x 224, and the second starts at 272.
                // Example: a 3-character answer gives x0 = 224 - 48 = 176.
                int x0 = 224 - (16 * currentDialog[dialogIndex].line[2].Length);
                Game.font.print(x0, 352, totalDisplayText[2]);
                Game.font.print(272, 352, totalDisplayText[3]);
               
                if (drewAll)
                {
                    // The translation cancels the arrow's built-in 248, 338 position and moves it
                    // under the center of the chosen answer, minus 7. Example: x0 176 with 3
                    // characters gives x = 176 + 24 - 7 = 193. Question entries show the arrow
                    // even on a final window.
                    if (selectedAnswer == 0)
                    {
                        Gl.glPushMatrix();
                        Gl.glTranslatef(-248, -338, 0);
                        int x = x0 + totalDisplayText[2].Length * 16 / 2 - 7;
                        Gl.glTranslatef(x, 338, 0);
                        drawDialogArrow();
                        Gl.glPopMatrix();
                    }
                    else
                    {
                        Gl.glPushMatrix();
                        Gl.glTranslatef(-248, -338, 0);
                        int x = 272 + totalDisplayText[3].Length * 16 / 2 - 7;
                        Gl.glTranslatef(x, 338, 0);
                        drawDialogArrow();
                        Gl.glPopMatrix();
                    }
                }
            }
            else
            {
                // Plain entries use fixed left-aligned rows, 32 pixels apart, from y 416 down to
                // 352.
                Game.font.print(32, 416, totalDisplayText[0]);
                Game.font.print(32, 384, totalDisplayText[1]);
                Game.font.print(32, 352, totalDisplayText[2]);

                if (drewAll && !finalWindow)
                {
                    drawDialogArrow();
                }
            }
        }

        #endregion

        /// <summary>
        /// newDialog must contain at least one entry. If its first entry names a cutscene found in
        /// Game.cutscenes, the game switches to that cutscene, remembers the state to return to,
        /// and opens no window. A name that matches no cutscene falls through to a normal dialog.
        /// </summary>
        public void startDialog(List<ChatWindowText> newDialog)
        {
            if (newDialog[0].cutscene && newDialog[0].cutsceneName != "")
            {
                for (int i = 0; i < Game.cutscenes.Count; i++)
                {
                    if (Game.cutscenes[i].CutsceneName == newDialog[0].cutsceneName)
                    {
                        Game.currentCutscene = i;
                        Game.gameStateBeforeCutscene = Game.gameState;
                        Game.fadeInTime = 0;
                        Game.gameState = GameState.Cutscene;
                        Game.cutscenes[i].start();
                        return;
                    }
                }
            }

            currentDialog = newDialog;
            chatWindowActive = true;
            // -1 makes nextDialog step to 0 without reading an entry or treating it as a question.
            dialogIndex = -1;

            // Every answer target in the dialog is collected so nextDialog can mark an answer's
            // reply window as the last one.
            answerIndices.Clear();
            for (int i = 0; i < currentDialog.Count; i++)
            {
                if (currentDialog[i].askingQuestion)
                {
                    answerIndices.Add(currentDialog[i].answerIndex[0]);
                    answerIndices.Add(currentDialog[i].answerIndex[1]);
                }
            }

            // finalWindow is expected to be false here, as it is after a previous dialog closed
            // through nextDialog. Otherwise this call would close the window instead.
            nextDialog();
        }

        public List<int> answerIndices = new List<int>();

        /// <summary>
        /// Either advances to the next entry and resets all reveal state, or, when finalWindow is
        /// set, closes the window. Question entries jump to answerIndex[selectedAnswer]; all other
        /// entries move to the next index.
        /// </summary>
        public void nextDialog()
        {
            if (!finalWindow)
            {
                windowReady = false;
                timer = 0;
                lastLettersDisplayed = 0;
                // Restores the starting sound offset described at the field.
                sfxTimer = 0.3f;

                if (dialogIndex == -1)
                {
                    dialogIndex++;
                }
                else if (currentDialog[dialogIndex].askingQuestion)
                {
                    // An out-of-range target shows an error box and leaves dialogIndex unchanged,
                    // so the same question is shown again.
                    if (currentDialog[dialogIndex].answerIndex[selectedAnswer] < 0 || currentDialog[dialogIndex].answerIndex[selectedAnswer] >= currentDialog.Count)
                    {
                        MessageBox.Show("There is an invalid answer index to this question", "StarTropics III", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        dialogIndex = currentDialog[dialogIndex].answerIndex[selectedAnswer];
                    }
                }
                else
                {
                    dialogIndex++;
                }

                selectedAnswer = 0;
                borderDone = false;
                // Restores the border speed; drawText switches to 0.1 when needed.
                timePerLetter = 0.05f;

                if (dialogIndex == 0)
                {
                    // A one-entry dialog closes after its only window.
                    if (currentDialog.Count == 1)
                    {
                        finalWindow = true;
                    }
                    else
                    {
                        finalWindow = false;
                    }
                }
                else
                {
                    // A window is final when it is an answer's reply and not itself a question, or
                    // when it is the last entry. Example: entry 0 asks with answers 1 and 2, so
                    // entry 1 ends the dialog after answer 0, and entry 2 ends it as both a reply
                    // and the last entry.
                    bool answerResponse = answerIndices.Contains(dialogIndex);
                    if ((answerResponse && !currentDialog[dialogIndex].askingQuestion) || (dialogIndex == currentDialog.Count - 1))
                    {
                        finalWindow = true;
                    }
                    else
                    {
                        finalWindow = false;
                    }
                }

                // All slots start as no pause pending. Pauses are then armed only for non-empty
                // stall texts on plain entries, so bordered entries and questions never pause.
                for (int i = 0; i < 6; i++)
                {
                    stalled[i] = true;
                }

                if (!currentDialog[dialogIndex].askingQuestion && !currentDialog[dialogIndex].drawBorder)
                {
                    if (currentDialog[dialogIndex].stallText[0][0] != "")
                    {
                        stalled[0] = false;
                    }
                    if (currentDialog[dialogIndex].stallText[0][1] != "")
                    {
                        stalled[1] = false;
                    }
                    if (currentDialog[dialogIndex].stallText[1][0] != "")
                    {
                        stalled[2] = false;
                    }
                    if (currentDialog[dialogIndex].stallText[1][1] != "")
                    {
                        stalled[3] = false;
                    }
                    if (currentDialog[dialogIndex].stallText[2][0] != "")
                    {
                        stalled[4] = false;
                    }
                    if (currentDialog[dialogIndex].stallText[2][1] != "")
                    {
                        stalled[5] = false;
                    }
                }
            }
            else
            {
                // Closing also clears Game.personTalkingTo and resets finalWindow for the next
                // dialog.
                chatWindowActive = false;
                finalWindow = false;
                Game.personTalkingTo = null;
            }
        }

        #region Level Editor Stuff

        #region Chat Window Level Editor

        /// <summary>
        /// Uppercases the text, then lowers each character code by 31. For example, 'A' (65)
        /// becomes 34. Convert.ToByte throws OverflowException for characters above 255, and codes
        /// below 31 wrap around, because byte arithmetic here is unchecked.
        /// </summary>
        public static string convertString(string s)
        {
            string newString = "";

            s = s.ToUpper();

            for (int i = 0; i < s.Length; i++)
            {
                byte c = Convert.ToByte(s[i]);
                c -= 31;
                newString += Convert.ToChar(c);
            }

            return newString;
        }
        #endregion

        #region Frames

        /// <summary>
        /// Places editor text in the same three rows that plain dialogue uses in game.
        /// </summary>
        public void drawLevelEditorText(string line1, string line2, string line3)
        {
            line1 = convertString(line1);
            line2 = convertString(line2);
            line3 = convertString(line3);

            Game.font.print(32, 416, line1);
            Game.font.print(32, 384, line2);
            Game.font.print(32, 352, line3);
        }

        #endregion

        #region Dialog
        /// <summary>
        /// The editor draws a five-row border with space-padded sides, while the game draws an
        /// eight-piece border one character at a time; both span rows 416 to 352.
        /// </summary>
        public void drawLevelEditorBorder()
        {
            string borderTop = "****************************";
            string borderExtra = "*                          *";

            borderTop = convertString(borderTop);

            borderExtra = convertString(borderExtra);

            Game.font.print(32, 416, borderTop);
            Game.font.print(32, 400, borderExtra);
            Game.font.print(32, 384, borderExtra);
            Game.font.print(32, 368, borderExtra);
            Game.font.print(32, 352, borderTop);
        }

        /// <summary>
        /// Uses the same centering as drawText's bordered branch. Any numberOfLines other than 1 or
        /// 2 prints nothing.
        /// </summary>
        public void drawLevelEditorBorderText(string line1, string line2, int numberOfLines)
        {
            line1 = convertString(line1);
            line2 = convertString(line2);

            if (numberOfLines == 1)
            {
                int c0 = 16 * line1.Length;

                int x0 = 256 - c0 / 2;

                Game.font.print(x0, 386, line1);
            }
            else if (numberOfLines == 2)
            {
                int c0 = 16 * line1.Length;
                int c1 = 16 * line2.Length;

                int x0 = 256 - c0 / 2;
                int x1 = 256 - c1 / 2;

                Game.font.print(x0, 400, line1);
                Game.font.print(x1, 369, line2);
            }
        }

        /// <summary>
        /// Same layout as a question in drawText, with the arrow always placed under the first
        /// answer.
        /// </summary>
        public void drawLevelEditorQuestionText(string line1, string line2, string line3, string line4)
        {
            line1 = convertString(line1);
            line2 = convertString(line2);
            line3 = convertString(line3);
            line4 = convertString(line4);

            Game.font.print(32, 416, line1);
            Game.font.print(32, 384, line2);
            int x0 = 224 - (16 * line3.Length);
            Game.font.print(x0, 352, line3);
            Game.font.print(272, 352, line4);

            Gl.glPushMatrix();
            Gl.glTranslatef(-248, -338, 0);
            int x = x0 + line3.Length * 16 / 2 - 7;
            Gl.glTranslatef(x, 338, 0);
            drawDialogArrow();
            Gl.glPopMatrix();
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// One cutscene unit: image frames, its own dialogue entries, music choices and, for Chapter
    /// scenes, a title with up to four summary lines.
    /// </summary>
    public class Scene
    {
        public enum SceneType
        {
            Standard = 0,
            Chapter = 1,
        }

        public SceneType sceneType = SceneType.Standard;
        public List<Frame> frames = new List<Frame>();
        public List<ChatWindow.ChatWindowText> dialogueList = new List<ChatWindow.ChatWindowText>();
        public string ChapterTitle = "";
        /// <summary>
        /// drawChapterIntro prints all four slots; empty ones just print nothing.
        /// </summary>
        public string[] ChapterSummary = new string[] { "", "", "", "" };
        private uint m_SceneLength = 0;
        private AudioPlayer.music m_ChapterIntroMusic;
        private AudioPlayer.music m_SceneMusic;

        #region Properties
        /// <summary>
        /// The type converters and category attributes control how these properties are listed and
        /// edited in a PropertyGrid.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(AudioPlayer.ChapterIntroMusicTypeConverter))]
        [System.ComponentModel.Category("Cutscene Properties")]
        public AudioPlayer.music ChapterIntroMusic
        {
            get { return m_ChapterIntroMusic; }
            set { m_ChapterIntroMusic = value; }
        }

        [System.ComponentModel.TypeConverter(typeof(AudioPlayer.CutsceneMusicTypeConverter))]
        [System.ComponentModel.Category("Cutscene Properties")]
        public AudioPlayer.music SceneMusic
        {
            get { return m_SceneMusic; }
            set { m_SceneMusic = value; }
        }

        [System.ComponentModel.Category("Cutscene Properties")]
        [System.ComponentModel.Description("The length of the scene (in milliseconds).  This value is only respected when there is no dialog in the scene.")]
        public uint SceneLength
        {
            get { return m_SceneLength; }
            set { m_SceneLength = value; }
        }
        #endregion

        public void drawChapterIntro()
        {
            int starty = 304;
            int maxIndex = 0;
            for (int i = 0; i < ChapterSummary.Length; i++)
            {
                if (ChapterSummary[i] != "")
                {
                    maxIndex = i + 1;
                }
            }

            starty -= (ChapterSummary.Length - maxIndex) * 16;
            Game.font.printCentered(256, starty, ChapterTitle);
            Game.font.printCentered(256, starty - 48, ChapterSummary[0]);
            Game.font.printCentered(256, starty - 80, ChapterSummary[1]);
            Game.font.printCentered(256, starty - 112, ChapterSummary[2]);
            Game.font.printCentered(256, starty - 144, ChapterSummary[3]);
        }

        /// <summary>
        /// Same layout as drawChapterIntro, with each string passed through convertString first.
        /// </summary>
        public void drawChapterIntroLevelEditorText()
        {
            int starty = 304;
            int maxIndex = 0;
            for (int i = 0; i < ChapterSummary.Length; i++)
            {
                if (ChapterSummary[i] != "")
                {
                    maxIndex = i + 1;
                }
            }

            starty -= (ChapterSummary.Length - maxIndex) * 16;
            Game.font.printCentered(256, starty, ChatWindow.convertString(ChapterTitle));
            Game.font.printCentered(256, starty - 48, ChatWindow.convertString(ChapterSummary[0]));
            Game.font.printCentered(256, starty - 80, ChatWindow.convertString(ChapterSummary[1]));
            Game.font.printCentered(256, starty - 112, ChatWindow.convertString(ChapterSummary[2]));
            Game.font.printCentered(256, starty - 144, ChatWindow.convertString(ChapterSummary[3]));
        }
    }

    /// <summary>
    /// One image entry of a Scene's frames list: a file name and a length whose unit is set by the
    /// code that plays it.
    /// </summary>
    public class Frame
    {
        public string FileName = "";
        public uint FrameLength = 0;
    }
}
