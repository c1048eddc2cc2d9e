/*
 * Defines the tile objects the game and the level editor draw; the tile classes derive from Sprite
 * through STObject, which sets a 16×16 size and picks the texture when a tile is drawn. Each
 * subclass sets a collision type and fills its texel entries from a TextureValue column: x is the
 * column times 16 pixels and y is a fixed or spriteValue-dependent row, both divided by the
 * texture size. CrackedTile and EarthquakeTile advance timed animations inside draw using
 * Game.elapsedTime, stepping textureOffset until they turn into water, and reset restores them.
 * OverworldObjects and VillageObjects keep per-kind lists and draw or select them in a set order.
 */
namespace ST3
{
    using Tao.OpenGl;
    using System.Collections.Generic;
    using System;
    using System.Drawing;

    public abstract class STObject : Sprite
    {
        /// <summary>
        /// Virtual so a subclass can report itself disabled; no type in this file overrides the
        /// base value of true.
        /// </summary>
        public virtual bool Enabled { get { return true; } }

        /// <summary>
        /// Leaves both texel entries zeroed. Subclasses that use this constructor set spriteValue
        /// and Location and fill or replace texels themselves.
        /// </summary>
        public STObject()
        {
            this.texels = new TextureCoordinates[] { new TextureCoordinates(), new TextureCoordinates() };
            this.size = new Size(16, 16);
        }

        /// <summary>
        /// spriteValue is assigned before the virtual setupTextureCoordinates call because several
        /// overrides pick their texture row from it. The override runs before the subclass
        /// constructor body does.
        /// </summary>
        public STObject(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            this.texels = new TextureCoordinates[] { new TextureCoordinates(), new TextureCoordinates() };
            this.size = new Size(16, 16);
            this.Location = new PointF(location.X, location.Y);
            this.spriteValue = spriteValue;
            this.setupTextureCoordinates(textureValue);
        }

        /// <summary>
        /// VObject instances keep the texture they already have, and a Water tile whose spriteValue
        /// is turretBase or deathDiscBase takes the enemy texture. Every other tile takes
        /// Game.currentTexture, so callers must set it before drawing, as OverworldObjects.draw
        /// does.
        /// </summary>
        public override void draw()
        {
            if (!(this is VObject))
            {
                if (this is Water && (this.spriteValue == SpriteValue.turretBase || this.spriteValue == SpriteValue.deathDiscBase))
                {
                    this.texture = Game.textures.enemyTexture;
                }
                else
                {
                    this.texture = Game.currentTexture;
                }
            }

            base.draw();
        }
    }

    public abstract class STObjectTrigger : STObject
    {
        /// <summary>
        /// In CrackedTile it is set by triggerDestruction and cleared by reset or when the
        /// explosion finishes; draw animates only while it is true.
        /// </summary>
        public bool triggered;

        public STObjectTrigger(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
        }

        public STObjectTrigger()
            : base()
        {
        }
    }

    /// <summary>
    /// A floor tile that, once triggered and then left by the player, crumbles through its four
    /// texel entries over 1.3 seconds and becomes water. It also switches a linked water tile's
    /// texture through TriggerActions.
    /// </summary>
    public class CrackedTile : STObjectTrigger
    {
        /// <summary>
        /// Seconds since the explosion began, advanced by Game.elapsedTime in draw.
        /// </summary>
        private float explodeTime;
        /// <summary>
        /// True from triggerDestruction until the player's bounding box no longer equals this
        /// tile's.
        /// </summary>
        private bool waitingToExplode;
        private bool exploding;
        /// <summary>
        /// Keeps the explosion sound to one play per explosion.
        /// </summary>
        private bool playedSfx;

        /// <summary>
        /// Both indexes are passed to TriggerActions.changeWaterTexture; -1 stays until they are
        /// set elsewhere, and reset passes startingWaterTileIndex back.
        /// </summary>
        public int waterTileIndex = -1;
        public int startingWaterTileIndex = -1;

        /// <summary>
        /// Uses the parameterless base constructor and grows texels to four entries first. The
        /// override of setupTextureCoordinates writes entries 0 to 3, and the base constructor that
        /// takes a location would call it while only two entries exist.
        /// </summary>
        public CrackedTile(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            collisionType = Collision.Tile;
            texels = new TextureCoordinates[4];

            for (int i = 0; i < 4; i++)
            {
                texels[i] = new TextureCoordinates();
            }

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /// <summary>
        /// Returns all animation state to how it was before triggerDestruction: Tile collision and
        /// offset 0. It passes startingWaterTileIndex to changeWaterTexture, where the explosion
        /// had passed 0.
        /// </summary>
        public void reset(int roomNumber)
        {
            explodeTime = 0.0f;
            triggered = false;
            collisionType = Collision.Tile;
            textureOffset = 0;
            waitingToExplode = false;
            exploding = false;
            playedSfx = false;
            TriggerActions.changeWaterTexture(waterTileIndex, startingWaterTileIndex, roomNumber);
        }

        public void select(int roomNumber)
        {
            // The sprite value is pushed as the OpenGL selection name around the draw, so a pick
            // hit in selection mode reports this tile's sprite value.
            Gl.glPushName((int)spriteValue);
            draw(roomNumber);
            Gl.glPopName();
        }

        public void draw(int roomNumber)
        {
            // Nothing advances while the game is paused or the tile is untriggered, but base.draw
            // below still runs, so the tile stays visible at its current offset.
            if (!Game.isPaused && triggered)
            {
                if (waitingToExplode && !Game.ActivePlayer.boundingBox.Equals(boundingBox, 0f, 0f))
                {
                    // The player is no longer standing on this tile, so it can explode now.
                    exploding = true;
                    waitingToExplode = false;
                }
                // Timeline in seconds of explodeTime: below 0.5 the offset is 0. At 0.5 the sound
                // plays and the offset becomes 1. From 0.9 the offset is 2 and the water texture
                // is set to 0 on each such frame. From 1.3 the offset is 3, collision becomes
                // Water and the animation stops. At 0.016 s per frame, that last step comes on
                // frame 82.
                if (exploding)
                {
                    explodeTime += Game.elapsedTime;
                    if (!playedSfx && explodeTime >= 0.5f)
                    {
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.wall_explode);
                        playedSfx = true;
                    }
                    if (explodeTime < 0.5f)
                    {
                        textureOffset = 0;
                    }
                    else if (explodeTime < 0.9f)
                    {
                        textureOffset = 1;
                    }
                    else if (explodeTime < 1.3f)
                    {
                        textureOffset = 2;
                        TriggerActions.changeWaterTexture(waterTileIndex, 0, roomNumber);
                    }
                    else
                    {
                        textureOffset = 3;
                        collisionType = Collision.Water;
                        exploding = false;
                        triggered = false;
                    }
                }
            }

            base.draw();
        }

        /// <summary>
        /// Arms the tile; draw holds the explosion until the player steps off. explodeTime restarts
        /// at zero even if an earlier explosion was under way.
        /// </summary>
        public void triggerDestruction()
        {
            triggered = true;
            waitingToExplode = true;
            explodeTime = 0.0f;
        }

        /* Texture list
         * 0 - tileBrownDirt1
         * 1 - tileBrownDirt2
         * 2 - tileBrownDirt3
         * 3 - tileBrownDirt4
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Entries 0 to 2 are three adjacent 16-pixel cells in the row at y 64, starting at
            // column textureValue. For example, textureValue 3 gives x ranges 48–64, 64–80 and
            // 80–96, each divided by the object texture width.
            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.objectTextureSize.Width;
            this.texels[0].t[0] = ((float)64 + 0) / Constants.objectTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.objectTextureSize.Width;
            this.texels[0].t[1] = ((float)64 + 16) / Constants.objectTextureSize.Height;

            this.texels[1].s[0] = (((float)textureValue * 16) + 16) / Constants.objectTextureSize.Width;
            this.texels[1].t[0] = ((float)64 + 0) / Constants.objectTextureSize.Height;
            this.texels[1].s[1] = (((float)textureValue * 16) + 32) / Constants.objectTextureSize.Width;
            this.texels[1].t[1] = ((float)64 + 16) / Constants.objectTextureSize.Height;

            this.texels[2].s[0] = (((float)textureValue * 16) + 32) / Constants.objectTextureSize.Width;
            this.texels[2].t[0] = ((float)64 + 0) / Constants.objectTextureSize.Height;
            this.texels[2].s[1] = (((float)textureValue * 16) + 48) / Constants.objectTextureSize.Width;
            this.texels[2].t[1] = ((float)64 + 16) / Constants.objectTextureSize.Height;

            // Entry 3 depends on the room that is current at construction time. If areas exist,
            // currentRoom is below 1000, and that room's tile set is Cave_Brown or any later enum
            // value, the cell at (160, 64) is used; otherwise the cell at (0, 80) is used.
            if (Game.areas.Count > 0 && Game.currentRoom < 1000 && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.TileSet >= Room.DungeonProperties.TileSet_.Cave_Brown)
            {
                // Shadow version
                this.texels[3].s[0] = (((float)160 + 0) / Constants.objectTextureSize.Width);
                this.texels[3].t[0] = (((float)64 + 0) / Constants.objectTextureSize.Height);
                this.texels[3].s[1] = (((float)160 + 16) / Constants.objectTextureSize.Width);
                this.texels[3].t[1] = (((float)64 + 16) / Constants.objectTextureSize.Height);
            }
            else
            {
                // Normal version
                this.texels[3].s[0] = (((float)0 + 0) / Constants.objectTextureSize.Width);
                this.texels[3].t[0] = (((float)80 + 0) / Constants.objectTextureSize.Height);
                this.texels[3].s[1] = (((float)0 + 16) / Constants.objectTextureSize.Width);
                this.texels[3].t[1] = (((float)80 + 16) / Constants.objectTextureSize.Height);
            }
        }

        /// <summary>
        /// Replaces only entry 3, with the cell at (16, 80), and leaves the crumbling frames as
        /// they are.
        /// </summary>
        public void updateToShadowTexels()
        {
            this.texels[3].s[0] = (((float)16 + 0) / Constants.objectTextureSize.Width);
            this.texels[3].t[0] = (((float)80 + 0) / Constants.objectTextureSize.Height);
            this.texels[3].s[1] = (((float)16 + 16) / Constants.objectTextureSize.Width);
            this.texels[3].t[1] = (((float)80 + 16) / Constants.objectTextureSize.Height);
        }
    }

    /// <summary>
    /// A tile that explodes into water after its own delay and picks its final texture by whether
    /// the tile above is still solid.
    /// </summary>
    public class EarthquakeTile : STObject
    {
        private float explodeTime;
        private bool fromLevelEditor;
        private bool exploding;
        /// <summary>
        /// Neighbours that draw reads and updates to choose between the two final textures; either
        /// may be null.
        /// </summary>
        public EarthquakeTile tileAbove;
        public EarthquakeTile tileBelow;
        /// <summary>
        /// Stays -1 until setExplosionIndex runs; it is also the number the editor prints on the
        /// tile.
        /// </summary>
        public int explosionIndex = -1;
        /// <summary>
        /// Seconds left before the explosion starts. It counts down in draw and stays negative
        /// afterwards, which keeps the start branch from running twice.
        /// </summary>
        private float explosionDelay = 5.0f;

        public EarthquakeTile(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            collisionType = Collision.Tile;
            texels = new TextureCoordinates[6];

            for (int i = 0; i < 6; i++)
            {
                texels[i] = new TextureCoordinates();
            }

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /// <summary>
        /// Adds (index - 1) × 1.25 s to the current delay, so index 1 keeps 5.0 and index 3 gives
        /// 7.5. reset computes the same value from 5.0 instead of from the current delay.
        /// </summary>
        public void setExplosionIndex(int index)
        {
            Console.WriteLine(index);
            explosionIndex = index;
            explosionDelay = explosionDelay + (index - 1) * 1.25f;
        }

        /// <summary>
        /// Restores the pre-explosion delay and state. With explosionIndex still -1, the delay
        /// comes out as 5.0 - 2.5 = 2.5 s.
        /// </summary>
        public void reset()
        {
            explosionDelay = 5.0f + (explosionIndex - 1) * 1.25f;
            explodeTime = 0.0f;
            exploding = false;
            textureOffset = 0;
            collisionType = Collision.Tile;
        }

        public override void draw()
        {
            if (!Game.isPaused)
            {
                // The first tile explodes first. Each subsequent tile waits an extra bit of time before it
                // explodes, creating a "ripple" effect.
                if (explosionDelay > 0.0f)
                {
                    explosionDelay -= Game.elapsedTime;
                    // The sound plays on the single frame where the delay drops below zero.
                    if (explosionDelay < 0.0f)
                    {
                        exploding = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.wall_explode);
                    }
                }
                if (exploding)
                {
                    // Offsets 1, 2 and 3 each last 0.25 s of explodeTime. From 0.75 s the tile
                    // turns to Water and settles on offset 4 or 5.
                    explodeTime += Game.elapsedTime;
                    /* Texture list
                     * 0 - rock
                     * 1 - tileBrownDirt2
                     * 2 - tileBrownDirt3
                     * 3 - tileBrownDirt4
                     * 4 - tileBrownDirt3Top
                     * 5 - tileBrownDirt4Top
                     */
                    if (explodeTime < 0.25f)
                    {
                        textureOffset = 1;
                    }
                    else if (explodeTime < 0.50f)
                    {
                        textureOffset = 2;
                    }
                    else if (explodeTime < 0.75f)
                    {
                        textureOffset = 3;
                    }
                    else
                    {
                        // Offset 4 is used when nothing solid is above (no neighbour, or one
                        // already Water), and offset 5 when the tile above is still solid. In a
                        // column of three, if the bottom tile opens first it shows 5; when the
                        // middle one opens later, it turns the bottom tile from 5 to 4.
                        if (tileAbove == null || tileAbove.collisionType == Collision.Water)
                        {
                            textureOffset = 4;
                        }
                        else
                        {
                            textureOffset = 5;
                        }
                        collisionType = Collision.Water;
                        // This tile is now open, so a tile below that shows the under-solid
                        // texture 5 switches to 4.
                        if (tileBelow != null && tileBelow.textureOffset == 5)
                        {
                            tileBelow.textureOffset = 4;
                        }
                        exploding = false;
                    }
                }
            }

            base.draw();

            // Only tiles passed through changeToLevelEditorTexture and given an index show the
            // number. The x offset of 12, 6 or 0 depends on whether the converted string has one,
            // two or more characters.
            if (fromLevelEditor && explosionIndex != -1)
            {
                // Draw the index
                string indexStr = ChatWindow.convertString(explosionIndex.ToString());
                if (indexStr.Length == 1)
                {
                    Game.font.print((int)Location.X + 12, (int)Location.Y + 8, 0.65f, 1.0f, indexStr);
                }
                else if (indexStr.Length == 2)
                {
                    Game.font.print((int)Location.X + 6, (int)Location.Y + 8, 0.65f, 1.0f, indexStr);
                }
                else
                {
                    Game.font.print((int)Location.X, (int)Location.Y + 8, 0.65f, 1.0f, indexStr);
                }
            }
        }

        /// <summary>
        /// Only entry 0 follows textureValue (its column in row 64). Entries 1 to 3 are fixed cells
        /// at x 208, 224 and 240 in row 64, and entries 4 and 5 are at x 32 and 48 in row 80.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.objectTextureSize.Width;
            this.texels[0].t[0] = ((float)64 + 0) / Constants.objectTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.objectTextureSize.Width;
            this.texels[0].t[1] = ((float)64 + 16) / Constants.objectTextureSize.Height;

            this.texels[1].s[0] = ((float)208 / Constants.objectTextureSize.Width);
            this.texels[1].t[0] = ((float)64 + 0) / Constants.objectTextureSize.Height;
            this.texels[1].s[1] = (float)224 / Constants.objectTextureSize.Width;
            this.texels[1].t[1] = ((float)64 + 16) / Constants.objectTextureSize.Height;

            this.texels[2].s[0] = ((float)224 / Constants.objectTextureSize.Width);
            this.texels[2].t[0] = ((float)64 + 0) / Constants.objectTextureSize.Height;
            this.texels[2].s[1] = (float)240 / Constants.objectTextureSize.Width;
            this.texels[2].t[1] = ((float)64 + 16) / Constants.objectTextureSize.Height;

            this.texels[3].s[0] = ((float)240 / Constants.objectTextureSize.Width);
            this.texels[3].t[0] = ((float)64 + 0) / Constants.objectTextureSize.Height;
            this.texels[3].s[1] = (float)256 / Constants.objectTextureSize.Width;
            this.texels[3].t[1] = ((float)64 + 16) / Constants.objectTextureSize.Height;

            this.texels[4].s[0] = ((float)32 / Constants.objectTextureSize.Width);
            this.texels[4].t[0] = ((float)80 + 0) / Constants.objectTextureSize.Height;
            this.texels[4].s[1] = (float)48 / Constants.objectTextureSize.Width;
            this.texels[4].t[1] = ((float)80 + 16) / Constants.objectTextureSize.Height;

            this.texels[5].s[0] = ((float)48 / Constants.objectTextureSize.Width);
            this.texels[5].t[0] = ((float)80 + 0) / Constants.objectTextureSize.Height;
            this.texels[5].s[1] = (float)64 / Constants.objectTextureSize.Width;
            this.texels[5].t[1] = ((float)80 + 16) / Constants.objectTextureSize.Height;
        }

        /// <summary>
        /// Replaces entry 0 with the cell at (336, 0) and sets fromLevelEditor, which turns on the
        /// index labels in draw.
        /// </summary>
        public void changeToLevelEditorTexture()
        {
            this.texels[0].s[0] = ((float)336 / Constants.objectTextureSize.Width);
            this.texels[0].t[0] = ((float)0 + 0) / Constants.objectTextureSize.Height;
            this.texels[0].s[1] = (float)352 / Constants.objectTextureSize.Width;
            this.texels[0].t[1] = ((float)0 + 16) / Constants.objectTextureSize.Height;

            this.fromLevelEditor = true;
        }
    }

    public class Quicksand : STObject
    {
        /// <summary>
        /// Takes no texture value, so the base constructor leaves its two texel entries zeroed; its
        /// collision type is None.
        /// </summary>
        public Quicksand(PointF location)
        {
            this.collisionType = Collision.None;
            this.Location = new PointF(location.X, location.Y);
        }

        /// <summary>
        /// Draws only when spriteValue is not SpriteValue.nothing. The constructor never sets
        /// spriteValue, and changeToLevelEditorTexture sets it to quicksand.
        /// </summary>
        public override void draw()
        {
            if (this.spriteValue != SpriteValue.nothing)
            {
                base.draw();
            }
        }

        /// <summary>
        /// Left empty because Quicksand gets its texture only from changeToLevelEditorTexture.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {

        }

        /// <summary>
        /// Makes the tile visible in the editor: spriteValue becomes quicksand so draw no longer
        /// skips it, and entry 0 gets the cell at (352, 0).
        /// </summary>
        public void changeToLevelEditorTexture()
        {
            this.spriteValue = SpriteValue.quicksand;
            this.texels[0].s[0] = ((float)352 / Constants.objectTextureSize.Width);
            this.texels[0].t[0] = ((float)0 + 0) / Constants.objectTextureSize.Height;
            this.texels[0].s[1] = (float)368 / Constants.objectTextureSize.Width;
            this.texels[0].t[1] = ((float)0 + 16) / Constants.objectTextureSize.Height;
        }
    }

    #region Overworld objects
    /// <summary>
    /// Holds the overworld tiles by kind and draws or selects each list as a whole.
    /// </summary>
    public class OverworldObjects
    {
        public List<OWCliff> cliffList = new List<OWCliff>();
        public List<OWDock> dockList = new List<OWDock>();
        public List<OWGround> groundList = new List<OWGround>();
        public List<OWGroundPassage> groundPassageList = new List<OWGroundPassage>();
        public List<OWStairs> stairsList = new List<OWStairs>();
        public List<OWTreeAndRock> treeAndRockList = new List<OWTreeAndRock>();
        public List<OWVillage> villageList = new List<OWVillage>();
        public List<OWWater> waterList = new List<OWWater>();
        public List<OWWaterDive> waterDiveList = new List<OWWaterDive>();
        public List<OWWaterRock> waterRockList = new List<OWWaterRock>();


        public void draw()
        {
            // Set first because STObject.draw copies Game.currentTexture into each tile that is
            // not a VObject; the texture stays set after this method returns.
            Game.currentTexture = Game.textures.overworldTexture;

            // Draw order is cliffs, docks, ground, passages, stairs, water, dive spots, water
            // rocks, trees and rocks, then villages. select below visits trees, rocks and villages
            // before the water lists.
            for (int i = 0; i < cliffList.Count; i++)
            {
                cliffList[i].draw();
            }
            for (int i = 0; i < dockList.Count; i++)
            {
                dockList[i].draw();
            }
            for (int i = 0; i < groundList.Count; i++)
            {
                groundList[i].draw();
            }
            for (int i = 0; i < groundPassageList.Count; i++)
            {
                groundPassageList[i].draw();
            }
            for (int i = 0; i < stairsList.Count; i++)
            {
                stairsList[i].draw();
            }
            for (int i = 0; i < waterList.Count; i++)
            {
                waterList[i].draw();
            }
            for (int i = 0; i < waterDiveList.Count; i++)
            {
                waterDiveList[i].draw();
            }
            for (int i = 0; i < waterRockList.Count; i++)
            {
                waterRockList[i].draw();
            }
            for (int i = 0; i < treeAndRockList.Count; i++)
            {
                treeAndRockList[i].draw();
            }
            for (int i = 0; i < villageList.Count; i++)
            {
                villageList[i].draw();
            }
        }

        /// <summary>
        /// Unlike draw, this leaves Game.currentTexture as it is.
        /// </summary>
        public void select()
        {
            for (int i = 0; i < cliffList.Count; i++)
            {
                cliffList[i].select();
            }
            for (int i = 0; i < dockList.Count; i++)
            {
                dockList[i].select();
            }
            for (int i = 0; i < groundList.Count; i++)
            {
                groundList[i].select();
            }
            for (int i = 0; i < groundPassageList.Count; i++)
            {
                groundPassageList[i].select();
            }
            for (int i = 0; i < stairsList.Count; i++)
            {
                stairsList[i].select();
            }
            for (int i = 0; i < treeAndRockList.Count; i++)
            {
                treeAndRockList[i].select();
            }
            for (int i = 0; i < villageList.Count; i++)
            {
                villageList[i].select();
            }
            for (int i = 0; i < waterList.Count; i++)
            {
                waterList[i].select();
            }
            for (int i = 0; i < waterDiveList.Count; i++)
            {
                waterDiveList[i].select();
            }
            for (int i = 0; i < waterRockList.Count; i++)
            {
                waterRockList[i].select();
            }
        }
    }

    public class OWStairs : STObject
    {
        /// <summary>
        /// Runs the parameterless STObject constructor first, so texels has two entries and the
        /// size is 16×16; only entry 0 is filled. The other overworld tiles below are built the
        /// same way.
        /// </summary>
        public OWStairs(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            this.collisionType = Collision.Ground;

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /* Texture offset list
         * 0 - groundStairDown
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Column textureValue in the row at y 128 of the overworld texture. For example,
            // textureValue 1 spans x 16–32 and y 128–144, each divided by the overworld texture
            // size.
            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[0] = ((float)128 + 0) / Constants.overworldTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[1] = ((float)128 + 16) / Constants.overworldTextureSize.Height;
        }
    }

    public class OWVillage : STObject
    {
        public OWVillage(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            this.collisionType = Collision.Ground;

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /* Texture offset list
         * 0 - villageHouse (hole)
         * 1 - villageHouse
         * 2 - villageHouse
         * 3 - villageHouse with sign
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Same scheme, in the row at y 112.
            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[0] = ((float)112 + 0) / Constants.overworldTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[1] = ((float)112 + 16) / Constants.overworldTextureSize.Height;
        }
    }

    
    public class OWTreeAndRock : STObject
    {
        public OWTreeAndRock(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            this.collisionType = Collision.Wall;

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /* Texture offset list
         * 0 - treeOW
         * 1 - treeOWBroken
         * 2 - treeOWBrokenAlt
         * 3 - treeOWUnderground
         * 4 - rockOWAlt
         * 5 - rockOW
         * 6 - rockOWBlackout
         * 7 - rockOWAlt (Used in the town)
         * 8 - rockOWYellow
         * 9 - rockOWAlt
         * 10 - rockOWPile 
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // The row depends on spriteValue: below 635 it is y 128, from 635 to 739 it is y 96,
            // and from 740 up it is y 80. For example, spriteValue 700 with textureValue 2 spans x
            // 32–48 and y 96–112.
            float row = 80;
            if ((int)spriteValue < 635)
            {
                row = 128;
            }
            else if ((int)spriteValue < 740)
            {
                row = 96;
            }

            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[0] = (row + 0) / Constants.overworldTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[1] = (row + 16) / Constants.overworldTextureSize.Height;
        }
    }

    public class OWCliff : STObject
    {
        public OWCliff(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            this.collisionType = Collision.Wall;

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /* Texture offset list
         * 0 - cliffOW
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Same cell layout as OWStairs, in the row at y 128.
            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[0] = ((float)128 + 0) / Constants.overworldTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[1] = ((float)128 + 16) / Constants.overworldTextureSize.Height;
        }
    }

    public class OWWaterDive : STObject
    {
        public OWWaterDive(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            this.collisionType = Collision.Water;

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /* Texture offset list
         * 0 - waterOWA
         * 1 - waterOWB
         * 2 - waterOWC
         * 3 - waterOWD
         * 4 - waterOWE
         * 5 - waterOWF
         * 6 - waterOWG
         * 7 - waterOWH
         * 8 - waterOWI
         * 9 - waterOWJ
         * 10 - waterOWK
         * 11 - waterOWL
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // The row steps by spriteValue ranges of 15: below 515 it is y 240, below 530 y 224,
            // below 545 y 208, and below 560 y 192. Values of 560 and up fall back to row 0. For
            // example, 520 gives row 224.
            float row = 0;
            if ((int)spriteValue < 515)         // Row 1 - Water Dive Spot 1
            {
                row = 240;
            }
            else if ((int)spriteValue < 530)    // Row 2 - Water Dive Spot 2
            {
                row = 224;
            }
            else if ((int)spriteValue < 545)    // Row 3 - Water Dive Spot 3
            {
                row = 208;
            }
            else if ((int)spriteValue < 560)    // Row 4 - Water Dive Spot 4
            {
                row = 192;
            }

            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[0] = (row + 0) / Constants.overworldTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[1] = (row + 16) / Constants.overworldTextureSize.Height;
        }
    }

    public class OWGroundPassage : STObject
    {
        public OWGroundPassage(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            this.collisionType = Collision.Ground;

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /* Texture offset list
         * 0 - groundTan
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Single row at y 144.
            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[0] = ((float)144 + 0) / Constants.overworldTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[1] = ((float)144 + 16) / Constants.overworldTextureSize.Height;
        }
    }

    public class OWWaterRock : STObject
    {
        public OWWaterRock(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            this.collisionType = Collision.Wall;

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /* Texture offset list
         * 0 - rockOWWater
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Single row at y 176.
            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[0] = ((float)176 + 0) / Constants.overworldTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[1] = ((float)176 + 16) / Constants.overworldTextureSize.Height;
        }
    }

    public class OWDock : STObject
    {
        public OWDock(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            this.collisionType = Collision.Water;

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /* Texture offset list
         * 0 - dockVW
         * 1 - dockOW2 (ladder)
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Below 560 the row is y 240, otherwise y 176.
            float row = 176;
            if ((int)spriteValue < 560)
            {
                row = 240;
            }

            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[0] = (row + 0) / Constants.overworldTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[1] = (row + 16) / Constants.overworldTextureSize.Height;
        }
    }

    public class OWGround : STObject
    {
        public OWGround(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            this.collisionType = Collision.Ground;

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /* Texture offset list
         * 0 - groundVO
         * 1 - groundVO2
         * 2 - groundOW
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Below 582 the row is y 160, from 582 to 599 it is y 144, and from 600 up it is y
            // 128. For example, 590 gives row 144.
            float row = 0;
            if ((int)spriteValue < 582)         // Row 2 - Village Ground
            {
                row = 160;
            }
            else if ((int)spriteValue < 600)    // Row 3 - Overworld Ground
            {
                row = 144;
            }
            else                                // Row 4 - Cave Floor Ground
            {
                row = 128;
            }

            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[0] = (row + 0) / Constants.overworldTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[1] = (row + 16) / Constants.overworldTextureSize.Height;
        }
    }

    public class OWWater : STObject
    {
        public OWWater(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            this.collisionType = Collision.Water;

            this.spriteValue = spriteValue;
            this.Location = new PointF(location.X, location.Y);
            this.setupTextureCoordinates(textureValue);
        }

        /* Texture offset list
         * 0 - waterOWA
         * 1 - waterOWB
         * 2 - waterOWC
         * 3 - waterOWD
         * 4 - waterOWE
         * 5 - waterOWF
         * 6 - waterOWG
         * 7 - waterOWH
         * 8 - waterOWI
         * 9 - waterOWJ
         * 10 - waterOWK
         * 11 - waterOWL
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Same spriteValue ranges and rows as OWWaterDive, including row 0 for 560 and up.
            float row = 0;
            if ((int)spriteValue < 515)         // Row 1 - Water Dive Spot 1
            {
                row = 240;
            }
            else if ((int)spriteValue < 530)    // Row 2 - Water Dive Spot 2
            {
                row = 224;
            }
            else if ((int)spriteValue < 545)    // Row 3 - Water Dive Spot 3
            {
                row = 208;
            }
            else if ((int)spriteValue < 560)    // Row 4 - Water Dive Spot 4
            {
                row = 192;
            }
            
            this.texels[0].s[0] = ((float)textureValue * 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[0] = (row + 0) / Constants.overworldTextureSize.Height;
            this.texels[0].s[1] = (((float)textureValue * 16) + 16) / Constants.overworldTextureSize.Width;
            this.texels[0].t[1] = (row + 16) / Constants.overworldTextureSize.Height;
        }
    }
    #endregion

    #region Village objects

    public class VillageObjects
    {
        public List<VGround> groundList = new List<VGround>();
        public List<VPeople> peopleList = new List<VPeople>();
        public List<VStairs> stairsList = new List<VStairs>();
        public List<VWall> wallList = new List<VWall>();


        /// <summary>
        /// Ground, stairs and walls are drawn in that order. People are drawn only when roomNum is
        /// -1; for any other room number, each person is handed to nextFrame with that room
        /// instead. Game.currentTexture is not set here, so the caller's texture applies.
        /// </summary>
        public void draw(int roomNum)
        {
            for (int i = 0; i < groundList.Count; i++)
            {
                groundList[i].draw();
            }
            for (int i = 0; i < stairsList.Count; i++)
            {
                stairsList[i].draw();
            }
            for (int i = 0; i < wallList.Count; i++)
            {
                wallList[i].draw();
            }
            if (roomNum == -1)
            {
                // We need to draw the people slightly higher up so their feet are actually on the ground (only when drawing the level editor).
                Gl.glPushMatrix();
                // Shifts every person's y by -8 units; the push and pop keep the shift from
                // reaching anything drawn afterwards.
                Gl.glTranslatef(0, -8, 0);
                for (int i = 0; i < peopleList.Count; i++)
                {
                    peopleList[i].draw();
                }
                Gl.glPopMatrix();
            }
            else
            {
                for (int i = 0; i < peopleList.Count; i++)
                {
                    peopleList[i].nextFrame(roomNum);
                }
            }
        }

        /// <summary>
        /// Selection visits people without the -8 shift used when drawing in the editor, and in a
        /// different order from draw.
        /// </summary>
        public void select()
        {
            for (int i = 0; i < groundList.Count; i++)
            {
                groundList[i].select();
            }
            for (int i = 0; i < peopleList.Count; i++)
            {
                peopleList[i].select();
            }
            for (int i = 0; i < stairsList.Count; i++)
            {
                stairsList[i].select();
            }
            for (int i = 0; i < wallList.Count; i++)
            {
                wallList[i].select();
            }
        }
    }

    #endregion
}
