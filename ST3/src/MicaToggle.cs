/*
 * Shows a translucent placement preview for summoning mica beside the active player, and marks
 * spots blocked by level objects. While WeaponManager reports a summon in progress, attack turns
 * the pressed direction into a spot 32 units from the player along that direction; on the first
 * frame it uses Game.mike's facing instead. It stores the direction in textureOffset and swaps in
 * a marker frame when IsInvalidLocation finds an obstacle there. draw wraps the base drawing in
 * lighting and blending changes. attack returns true once the summon flag clears.
 */
using System;
using Tao.OpenGl;

namespace ST3
{
    public class MicaToggle : Weapon
    {
        /// <summary>
        /// Direction mask from the previous frame; a change triggers a new position and a validity
        /// check.
        /// </summary>
        private Controller.Masks PreviousMask;
        /// <summary>
        /// Reads back the direction stored in textureOffset. While the invalid marker is shown,
        /// this gives 8.
        /// </summary>
        public Direction FacingDirection { get { return (Direction)textureOffset; } }

        /// <summary>
        /// True until the first attack call completes.
        /// </summary>
        private bool InitAttack = true;

        public MicaToggle()
        {
            damage = 2.0f;
            travelDistance = 192;
            allowJumpAttacks = false;
            soundEffect = AudioPlayer.sfx.none; // none by default
            texture = Game.mica.texture;
            size = new System.Drawing.Size(16, 32);
            setupTextureCoordinates(TextureValue.wall_broken_top_right);
        }

        /// <summary>
        /// Ignores textureValue and maps the mica sheet directly. It lays out eight cells, each 16
        /// pixels wide and spaced 48 pixels apart across a 1024-pixel width, in the top quarter of
        /// the height. Direction 2, for example, spans 96/1024 to 112/1024.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // one frame per direction
            for (uint counter = 0; counter < 8; ++counter)
            {
                // Lower Left
                texels[counter].s[0] = (float)(counter * 16 * 3) / 1024.0f;
                texels[counter].t[0] = 0.75f;

                // Upper Right
                texels[counter].s[1] = (float)(counter * 16 * 3 + 16) / 1024.0f;
                texels[counter].t[1] = 1.0f;
            }


            // invalid location marker
            texels[8].s[0] = 0.984375f;
            texels[8].t[0] = 0.0f;
            // Upper Right
            texels[8].s[1] = 1.0f;
            texels[8].t[1] = 0.25f;
        }

        public override bool attack(float xPos, float yPos)
        {
            if (!WeaponManager.IsSummoningMica)
            {
                // Returning true ends this weapon once no summon is under way.
                return true;
            }

            PointF PlayerLocation = Game.ActivePlayer.Location;
            Controller.Masks mask = Game.controls.directionsPressed;

            if (InitAttack)
            {
                // On the first frame the controller is ignored, and Game.mike's facing is turned
                // into a mask by its name. Enum.Parse throws if Controller.Masks has no member
                // with that name.
                mask = (Controller.Masks)Enum.Parse(typeof(Controller.Masks), Game.mike.FacingDirection.ToString());
            }

            // Location is recomputed only when the mask changes, so while the same mask is held
            // the preview stays put even if the player moves. A mask with no case here leaves the
            // position and frame unchanged.
            if (mask != PreviousMask)
            {
                switch (mask)
                {
                    case Controller.Masks.Down:    //south
                        Location = new PointF(PlayerLocation.X, PlayerLocation.Y - 32);
                        textureOffset = (int)Direction.Down;
                        break;
                    case Controller.Masks.Left:    //west
                        Location = new PointF(PlayerLocation.X - 32, PlayerLocation.Y);
                        textureOffset = (int)Direction.Left;
                        break;
                    case Controller.Masks.Right:    //east
                        Location = new PointF(PlayerLocation.X + 32, PlayerLocation.Y);
                        textureOffset = (int)Direction.Right;
                        break;
                    case Controller.Masks.Up:    //north
                        // Positive Y is up, so north adds 32 to Y.
                        Location = new PointF(PlayerLocation.X, PlayerLocation.Y + 32);
                        textureOffset = (int)Direction.Up;
                        break;
                    case Controller.Masks.LowerRight:    //south-east
                        Location = new PointF(PlayerLocation.X + 32, PlayerLocation.Y - 32);
                        textureOffset = (int)Direction.LowerRight;
                        break;
                    case Controller.Masks.UpperRight:    //north-east
                        Location = new PointF(PlayerLocation.X + 32, PlayerLocation.Y + 32);
                        textureOffset = (int)Direction.UpperRight;
                        break;
                    case Controller.Masks.UpperLeft:    //north-west
                        Location = new PointF(PlayerLocation.X - 32, PlayerLocation.Y + 32);
                        textureOffset = (int)Direction.UpperLeft;
                        break;
                    case Controller.Masks.LowerLeft:    //south-west
                        Location = new PointF(PlayerLocation.X - 32, PlayerLocation.Y - 32);
                        textureOffset = (int)Direction.LowerLeft;
                        break;
                }
            }

            // Validity is checked only when the spot may have changed. A blocked spot shows frame
            // 8 until the mask changes again.
            if (InitAttack || mask != PreviousMask)
            {
                if (IsInvalidLocation())
                {
                    textureOffset = 8;
                }
            }

            // This call draws the preview only when it sits level with or above Game.mike on the Y
            // axis.
            if (Location.Y >= Game.mike.Location.Y)
            {
                draw();
            }

            InitAttack = false;
            PreviousMask = mask;

			return false;
        }

        public override void draw()
        {
            if (WeaponManager.IsSummoningMica)
            {
                // Modulating the texture with white at 0.6 alpha draws the preview at 60 %
                // opacity. Afterwards, REPLACE and lighting are switched back on, whatever the
                // state was before.
                Gl.glDisable(Gl.GL_LIGHTING);
                Gl.glTexEnvf(Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_MODULATE);
                Gl.glColor4f(1.0f, 1.0f, 1.0f, 0.6f);

                base.draw();

                Gl.glTexEnvf(Gl.GL_TEXTURE_ENV, Gl.GL_TEXTURE_ENV_MODE, Gl.GL_REPLACE);
                Gl.glEnable(Gl.GL_LIGHTING);
            }
        }

        /// <summary>
        /// Compares each object's location with the preview's Location shifted down by 8, using
        /// exact float equality, so only exactly aligned objects count. The passable checks come
        /// first. An enabled trigger switch, a triggered invisible tile or an enabled triggered
        /// tile makes the spot valid even if a blocking object also sits there.
        /// </summary>
        public bool IsInvalidLocation()
        {
            Room r = Game.areas[Game.currentArea].rooms[Game.currentRoom];

            for (int i = 0; i < r.dungeonObjects.triggerSwitchList.Count; ++i)
            {
                if (r.dungeonObjects.triggerSwitchList[i].Enabled &&
                    r.dungeonObjects.triggerSwitchList[i].Location.X == Location.X &&
                    r.dungeonObjects.triggerSwitchList[i].Location.Y == Location.Y - 8)
                {
                    return false;
                }
            }

            for (int i = 0; i < r.dungeonObjects.invisibleTileList.Count; ++i)
            {
                if (r.dungeonObjects.invisibleTileList[i].triggered &&
                    r.dungeonObjects.invisibleTileList[i].Location.X == Location.X &&
                    r.dungeonObjects.invisibleTileList[i].Location.Y == Location.Y - 8)
                {
                    return false;
                }
            }

            for (int i = 0; i < r.dungeonObjects.triggeredTileList.Count; ++i)
            {
                if (r.dungeonObjects.triggeredTileList[i].Enabled &&
                    r.dungeonObjects.triggeredTileList[i].Location.X == Location.X &&
                    r.dungeonObjects.triggeredTileList[i].Location.Y == Location.Y - 8)
                {
                    return false;
                }
            }

            // Water, walls, doors whose collision type is Wall, and enabled treasure chests each
            // block the spot.
            for (int i = 0; i < r.dungeonObjects.waterList.Count; ++i)
            {
                if (r.dungeonObjects.waterList[i].Location.X == Location.X &&
                    r.dungeonObjects.waterList[i].Location.Y == Location.Y - 8)
                {
                    return true;
                }
            }

            for (int i = 0; i < r.dungeonObjects.wallList.Count; ++i)
            {
                if (r.dungeonObjects.wallList[i].Location.X == Location.X &&
                    r.dungeonObjects.wallList[i].Location.Y == Location.Y - 8)
                {
                    return true;
                }
            }

            for (int i = 0; i < r.dungeonObjects.doorList.Count; ++i)
            {
                if (r.dungeonObjects.doorList[i].collisionType == Collision.Wall &&
                    r.dungeonObjects.doorList[i].Location.X == Location.X &&
                    r.dungeonObjects.doorList[i].Location.Y == Location.Y - 8)
                {
                    return true;
                }
            }

            for (int i = 0; i < r.dungeonObjects.treasureChestList.Count; ++i)
            {
                if (r.dungeonObjects.treasureChestList[i].Enabled &&
                    r.dungeonObjects.treasureChestList[i].Location.X == Location.X &&
                    r.dungeonObjects.treasureChestList[i].Location.Y == Location.Y - 8)
                {
                    return true;
                }
            }

            // A spot that matches no listed object is valid.
            return false;
        }
    }
}
