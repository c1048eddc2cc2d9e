/*
 * Holds a cutscene made of scenes, each with timed image frames, optional dialogue, chapter text
 * and music, and moves it to and from the project XML. Load reads the XML into `scenes`,
 * GetCutsceneXml writes the same element layout back, and Save and Revert pass that markup to and
 * from the node in `Project` found by `CutsceneName`. During play, start resets the shared scene,
 * frame and elapsed-time counters, update advances them each tick, and draw picks the texture for
 * the current frame. The cutscene counts as finished once `sceneIndex` equals the number of
 * scenes.
 */
using System.Xml;
using System.Security;
using System.Text;
using System.Drawing;
using System;
using System.Collections.Generic;
using Tao.OpenGl;

namespace ST3
{
    public class Cutscene : Sprite
    {
        /// <summary>
        /// Filled in document order by Load; the playback and draw methods index into it with
        /// `sceneIndex` and `frameIndex`.
        /// </summary>
        public List<Scene> scenes = new List<Scene>();
        public string CutsceneName = "";

        /// <summary>
        /// Milliseconds added up by update; each is reset to zero when its scene or frame changes.
        /// </summary>
        private int elapsedSceneTime = 0;
        private int elapsedFrameTime = 0;
        private int sceneIndex = 0;
        private int frameIndex = 0;

        public int              CurrentSceneIndex   { get { return sceneIndex; } }

        public AreaTrigger areaTrigger = new AreaTrigger(new PointF(), TextureValue.none, SpriteValue.area_trigger);

        public Cutscene()
        {
            size = new Size(256, 232);
            Location = new PointF(0, 0);
            setupTextureCoordinates(TextureValue.none);
        }

        public Cutscene(string name) : this()
        {
            CutsceneName = name;
        }
        /// <summary>
        /// Sets both indices as given, with no range check and no reset of the elapsed times.
        /// </summary>
        public void SetSceneAndFrameIndex(int sceneIndex, int frameIndex)
        {
            this.sceneIndex = sceneIndex;
            this.frameIndex = frameIndex;
        }

        #region File I/O

        /// <summary>
        /// Adds to `scenes` rather than replacing it, so Revert clears the list first.
        /// ChapterIntroMusic and SceneMusic may be absent, and a music name that does not parse
        /// becomes `none`. The other child elements and attributes are read directly, so they must
        /// be present; Enum.Parse throws on an unknown SceneType.
        /// </summary>
        public bool Load(XmlNode cutsceneNode)
        {
            CutsceneName = cutsceneNode.Attributes["name"].Value;

            XmlNode node;

            // AreaTrigger
            XmlNode areaTriggerNode = Xml.FindNodeByName(cutsceneNode, "AreaTrigger");
            if (areaTriggerNode != null)
            {
                // An AreaTrigger element is optional; without it, the trigger keeps the one
                // created with the field.
                areaTrigger.Load(areaTriggerNode, "");
            }

            // Scenes
            XmlNode scenesNode = Xml.FindNodeByName(cutsceneNode, "Scenes");
            foreach (XmlNode sceneNode in scenesNode.ChildNodes)
            {
                Scene scene = new Scene();

                // SceneType
                node = Xml.FindNodeByName(sceneNode, "SceneType");
                scene.sceneType = (Scene.SceneType)Enum.Parse(typeof(Scene.SceneType), node.Attributes["value"].Value);

                // SceneLength
                node = Xml.FindNodeByName(sceneNode, "SceneLength");
                scene.SceneLength = Convert.ToUInt32(node.Attributes["value"].Value);

                // ChapterIntroMusic
                node = Xml.FindNodeByName(sceneNode, "ChapterIntroMusic");
                if (node != null)
                {
                    AudioPlayer.music musicValue;
                    if (!Util.EnumTryParse(node.Attributes["value"].Value, out musicValue))
                        musicValue = AudioPlayer.music.none;
                    scene.ChapterIntroMusic = musicValue;
                }
                
                // SceneMusic
                node = Xml.FindNodeByName(sceneNode, "SceneMusic");
                if (node != null)
                {
                    AudioPlayer.music musicValue;
                    if (!Util.EnumTryParse(node.Attributes["value"].Value, out musicValue))
                        musicValue = AudioPlayer.music.none;
                    scene.SceneMusic = musicValue;
                }

                // ChapterTitle
                node = Xml.FindNodeByName(sceneNode, "ChapterTitle");
                scene.ChapterTitle = node.Attributes["value"].Value;

                // ChapterSummary
                node = Xml.FindNodeByName(sceneNode, "ChapterSummary");
                // Exactly four summary lines are read, one from each of the attributes line1 to
                // line4.
                scene.ChapterSummary[0] = node.Attributes["line1"].Value;
                scene.ChapterSummary[1] = node.Attributes["line2"].Value;
                scene.ChapterSummary[2] = node.Attributes["line3"].Value;
                scene.ChapterSummary[3] = node.Attributes["line4"].Value;

                // SceneDialogue
                node = Xml.FindNodeByName(sceneNode, "SceneDialogue");
                foreach (XmlNode dialogueNode in node.ChildNodes)
                {
                    ChatWindow.ChatWindowText chatwindowText = new ChatWindow.ChatWindowText();
                    chatwindowText.LoadXml(dialogueNode);
                    scene.dialogueList.Add(chatwindowText);
                }

                // Frames
                XmlNode framesNode = Xml.FindNodeByName(sceneNode, "Frames");
                foreach (XmlNode frameNode in framesNode.ChildNodes)
                {
                    Frame frame = new Frame();

                    // FileName
                    node = Xml.FindNodeByName(frameNode, "FileName");
                    frame.FileName = node.Attributes["value"].Value;

                    // FrameLength
                    node = Xml.FindNodeByName(frameNode, "FrameLength");
                    frame.FrameLength = Convert.ToUInt32(node.Attributes["value"].Value);

                    scene.frames.Add(frame);
                }

                scenes.Add(scene);
            }

            return true;
        }

        /// <summary>
        /// Throws away unsaved edits by rebuilding `scenes` from the stored project node for this
        /// name.
        /// </summary>
        public void Revert()
        {
            XmlNode cutsceneNode = Project.GetCutsceneXmlNode(CutsceneName);

            scenes.Clear();
            Load(cutsceneNode);
        }

        public void Save()
        {
            XmlNode cutsceneNode = Project.GetCutsceneXmlNode(CutsceneName);
            // With no stored node, a new Cutscene element is appended to the cutscenes node;
            // otherwise the existing node is renamed and its children are replaced.
            if (cutsceneNode == null)
            {
                XmlNode cutscenesNode = Project.GetCutscenesXmlNode();
                // Values are concatenated into the markup, with names and text escaped for XML.
                string cutsceneNodeString = "<Cutscene name=\"" + SecurityElement.Escape(CutsceneName) + "\">" + GetCutsceneXml() + "</Cutscene>";

                // InnerXml needs a parent element to parse the markup into, so a temporary element
                // holds it and only its first child, the new Cutscene, is moved.
                XmlNode temp = Project.ProjectXml.CreateElement("", "new_cutscene", "");
                temp.InnerXml = cutsceneNodeString;
                cutscenesNode.AppendChild(temp.FirstChild);
            }
            else
            {
                cutsceneNode.Attributes["name"].Value = CutsceneName;
                cutsceneNode.InnerXml = GetCutsceneXml();
            }
        }

        /// <summary>
        /// Writes the same element and attribute layout that Load reads, so saved data loads back.
        /// Enum names and numbers are written as they are, and free text is escaped. Both music
        /// elements are always written, `none` included.
        /// </summary>
        public string GetCutsceneXml()
        {
            StringBuilder xml = new StringBuilder();

            xml.Append("<AreaTrigger>" + areaTrigger.GetAreaTriggerXml() + "</AreaTrigger>");

            xml.Append("<Scenes>");
            foreach (Scene scene in scenes)
            {
                xml.Append("<Scene>");
                xml.Append("<SceneType value=\"" + scene.sceneType.ToString() + "\"/>");
                xml.Append("<SceneLength value=\"" + scene.SceneLength.ToString() + "\"/>");
                xml.Append("<ChapterIntroMusic value=\"" + scene.ChapterIntroMusic.ToString() + "\"/>");
                xml.Append("<SceneMusic value=\"" + scene.SceneMusic.ToString() + "\"/>");
                xml.Append("<ChapterTitle value=\"" + SecurityElement.Escape(scene.ChapterTitle) + "\"/>");
                xml.Append(string.Format("<ChapterSummary line1=\"{0}\" line2=\"{1}\" line3=\"{2}\" line4=\"{3}\"/>",
                    SecurityElement.Escape(scene.ChapterSummary[0]), SecurityElement.Escape(scene.ChapterSummary[1]),
                    SecurityElement.Escape(scene.ChapterSummary[2]), SecurityElement.Escape(scene.ChapterSummary[3])));
                xml.Append("<SceneDialogue>");
                foreach (ChatWindow.ChatWindowText chatWindowtext in scene.dialogueList)
                {
                    xml.Append(chatWindowtext.GetDialogueXml());
                }
                xml.Append("</SceneDialogue>");
                xml.Append("<Frames>");
                foreach (Frame frame in scene.frames)
                {
                    xml.Append("<Frame>");
                    xml.Append("<FileName value=\"" + SecurityElement.Escape(frame.FileName) + "\"/>");
                    xml.Append("<FrameLength value=\"" + frame.FrameLength.ToString() + "\"/>");
                    xml.Append("</Frame>");
                }
                xml.Append("</Frames>");
                xml.Append("</Scene>");
            }
            xml.Append("</Scenes>");

            return xml.ToString();
        }

        #endregion

        /// <summary>
        /// Ignores its argument. It maps the full texture width and the vertical range from 0.09375
        /// to 1.0 onto the sprite.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            texels[0].s[0] = 0.0f;
            texels[0].t[0] = 0.09375f;
            texels[0].s[1] = 1.0f;
            texels[0].t[1] = 1.0f;
        }

        /// <summary>
        /// Must run before update so that playback begins at the first frame of the first scene.
        /// With no scenes, isFinished is already true and update does nothing.
        /// </summary>
        public void start()
        {
            elapsedSceneTime = 0;
            elapsedFrameTime = 0;
            sceneIndex = 0;
            frameIndex = 0;

            Game.changeMusic = Game.ChangeMusic.RoomChange;

            // Dialogue for the first scene starts here only if that scene also has frames. Later
            // scenes start their dialogue in update whether or not they have frames.
            if (scenes.Count > 0 && scenes[sceneIndex].frames.Count > 0 && scenes[sceneIndex].dialogueList.Count > 0)
            {
                Game.chatWindow.startDialog(scenes[sceneIndex].dialogueList);
            }
        }

        /// <summary>
        /// A scene with no dialogue ends by time, and a scene with dialogue ends when the chat
        /// window closes, whatever its SceneLength. Frames loop until the scene ends. For example,
        /// with SceneLength 3000 and three 500 ms frames, the frames go 0,1,2,0,1,2 and the scene
        /// moves on on the first tick at which 3000 ms have added up.
        /// </summary>
        public void update()
        {
            if (isFinished())
                return;

            elapsedSceneTime += Game.elapsedTimeMilliseconds;
            elapsedFrameTime += Game.elapsedTimeMilliseconds;

            // Every branch below reads `scenes[sceneIndex]`, which the isFinished check above
            // keeps in range.
            if (scenes[sceneIndex].dialogueList.Count == 0)
            {
                if (elapsedSceneTime >= scenes[sceneIndex].SceneLength)
                {
                    elapsedSceneTime = 0;
                    elapsedFrameTime = 0;
                    sceneIndex++;
                    frameIndex = 0;

                    Game.changeMusic = Game.ChangeMusic.RoomChange;

                    // After the last scene is passed, `sceneIndex` equals `scenes.Count`, so it
                    // must not be used as an index again. Game.fadeTime is set to zero instead.
                    if (!isFinished())
                    {
                        if (scenes[sceneIndex].dialogueList.Count > 0)
                        {
                            Game.chatWindow.startDialog(scenes[sceneIndex].dialogueList);
                        }
                    }
                    else
                        Game.fadeTime = 0f;
                }
                else if (scenes[sceneIndex].frames.Count > 0 && elapsedFrameTime >= scenes[sceneIndex].frames[frameIndex].FrameLength)
                {
                    elapsedFrameTime = 0;
                    // The modulo wraps the frame back to the start. With three frames, index 2
                    // goes to 0. Leftover time beyond FrameLength is dropped, not carried over.
                    frameIndex = (frameIndex + 1) % scenes[sceneIndex].frames.Count;
                }
            }
            else
            {
                // Reaching this branch means the scene has dialogue. The chat window going
                // inactive is what ends such a scene.
                if (!Game.chatWindow.chatWindowActive)
                {
                    elapsedSceneTime = 0;
                    elapsedFrameTime = 0;
                    sceneIndex++;
                    frameIndex = 0;

					Game.changeMusic = Game.ChangeMusic.RoomChange;

                    if (!isFinished())
                    {
                        if (scenes[sceneIndex].dialogueList.Count > 0)
                        {
                            Game.chatWindow.startDialog(scenes[sceneIndex].dialogueList);
                        }
                    }
                    else
                        Game.fadeTime = 0f;
                }
                else if (scenes[sceneIndex].frames.Count > 0 && elapsedFrameTime >= scenes[sceneIndex].frames[frameIndex].FrameLength)
                {
                    elapsedFrameTime = 0;
                    frameIndex = (frameIndex + 1) % scenes[sceneIndex].frames.Count;
                }
            }
        }

        /// <summary>
        /// Relies on `sceneIndex` moving up only one step at a time past the last scene. An index
        /// set higher through SetSceneAndFrameIndex never counts as finished.
        /// </summary>
        public bool isFinished()
        {
            return sceneIndex == scenes.Count;
        }

        public override void draw()
        {
            UInt32 value;

            // Once finished, the last frame of the last scene stays on screen rather than going
            // blank. Empty scene or frame lists leave the texture as it was.
            if (isFinished())
            {
                if (scenes.Count > 0)
                {
                    Scene scene = scenes[scenes.Count - 1];
                    if (scene.frames.Count > 0)
                    {
                        Game.textures.cutsceneTextures.TryGetValue(scene.frames[scene.frames.Count - 1].FileName, out value);
                        texture = value;
                    }
                }
            }
            else
            {
                if (scenes[sceneIndex].frames.Count > 0)
                {
                    // The texture is whatever value the lookup leaves in `value` for this file
                    // name.
                    Game.textures.cutsceneTextures.TryGetValue(scenes[sceneIndex].frames[frameIndex].FileName, out value);
                    texture = value;
                }
            }

            base.draw();

            // Clamps to the last scene after finishing, so a final chapter intro stays drawn. With
            // no scenes the index is -1, and the check that follows skips drawing.
            int index = sceneIndex < scenes.Count ? sceneIndex : scenes.Count - 1;
            if (index >= 0 && scenes[index].sceneType == Scene.SceneType.Chapter)
                scenes[index].drawChapterIntro();
        }

        /// <summary>
        /// Unlike draw, this has no guards against empty lists. It expects at least one scene, and
        /// the scene it reads must have a frame at `frameIndex`.
        /// </summary>
        public void drawLevelEditor(bool drawText)
        {
            UInt32 value;

            if (isFinished())
            {
                Scene scene = scenes[scenes.Count - 1];

                Game.textures.cutsceneTextures.TryGetValue(scene.frames[scene.frames.Count - 1].FileName, out value);
                texture = value;
            }
            else
            {
                Game.textures.cutsceneTextures.TryGetValue(scenes[sceneIndex].frames[frameIndex].FileName, out value);
                texture = value;
            }

            base.draw();

			int index = sceneIndex < scenes.Count ? sceneIndex : scenes.Count - 1;
			// Chapter text is drawn only when the caller asks for it with `drawText`; the frame
			// image above is drawn either way.
			if (scenes[index].sceneType == Scene.SceneType.Chapter)
			{
				if (drawText)
					scenes[index].drawChapterIntroLevelEditorText();
			}
        }
    }
}
