/*
 * Swings a bat around the active player over a fixed span of WeaponManager.AttackTime. A static
 * table gives, for each of eight facings, twelve frames of bat sprite index and position relative
 * to the player. attack picks the frame from the elapsed time, places and collides the bat there,
 * and steps the player through three swing poses. The bat follows the player every frame instead
 * of keeping a start point. Hitting an enemy does not end the swing; only the time limit does.
 */
namespace ST3
{
    public class BaseballBat : Weapon
    {
        /// <summary>
        /// One swing step: the bat sprite cell and the bat's offset from the player's location.
        /// </summary>
        private class batFrame
        {
            public int textureOffset;
            public PointF location = new PointF();

            /// <summary>
            /// Keeps its own PointF filled from the given coordinates, so each table entry holds a
            /// separate point object.
            /// </summary>
            public batFrame(int textureOffset, PointF location)
            {
                this.textureOffset = textureOffset;
                this.location.Set(location.X, location.Y);
            }
        }
        
        /// <summary>
        /// Indexed first by (int)Direction, which must fall in 0..7, and then by frame 0..11.
        /// </summary>
        private static batFrame[][] textureSequence;
        /// <summary>
        /// Stays false until the first attack call on this instance sets the player's base pose;
        /// nothing shown sets it back.
        /// </summary>
        private bool init = false;
        /// <summary>
        /// Duration of the swing, in the same units as WeaponManager.AttackTime. Twelve equal
        /// slices of it select the frames.
        /// </summary>
        private float totalAttackTime = 1.2f;

        /// <summary>
        /// Runs once before the class is first used, so every bat instance shares these tables.
        /// Some facings share identical sequences, such as Up with UpperLeft and Left with
        /// LowerLeft. Others differ only in their first or last frames.
        /// </summary>
        static BaseballBat()
        {
            textureSequence = new batFrame[8][];
            textureSequence[(int)Direction.Up] = new batFrame[] {
                new batFrame(0, new PointF(-16, 40)),
                new batFrame(0, new PointF(-32, 40)),
                new batFrame(1, new PointF(-32, 0)),
                new batFrame(2, new PointF(-32, 0)),
                new batFrame(3, new PointF(-32, -32)),
                new batFrame(4, new PointF(0, -32)),
                new batFrame(5, new PointF(32, -32)),
                new batFrame(6, new PointF(32, 0)),
                new batFrame(7, new PointF(32, 0)),
                new batFrame(8, new PointF(32, 40)),
                new batFrame(9, new PointF(-8, 40)),
                new batFrame(0, new PointF(-24, 40))
            };
            textureSequence[(int)Direction.Down] = new batFrame[] {
                new batFrame(9, new PointF(-16, 40)),
                new batFrame(0, new PointF(-32, 40)),
                new batFrame(1, new PointF(-32, 0)),
                new batFrame(2, new PointF(-32, 0)),
                new batFrame(3, new PointF(-32, -32)),
                new batFrame(4, new PointF(0, -32)),
                new batFrame(5, new PointF(32, -32)),
                new batFrame(6, new PointF(32, 0)),
                new batFrame(7, new PointF(32, 0)),
                new batFrame(8, new PointF(32, 40)),
                new batFrame(9, new PointF(-8, 40)),
                new batFrame(0, new PointF(-16, 40)),
            };
            textureSequence[(int)Direction.Left] = new batFrame[] {
                new batFrame(9, new PointF(-8, 40)),
                new batFrame(8, new PointF(32, 40)),
                new batFrame(7, new PointF(32, 0)),
                new batFrame(6, new PointF(32, -32)),
                new batFrame(5, new PointF(32, -32)),
                new batFrame(4, new PointF(0, -32)),
                new batFrame(3, new PointF(-32, -32)),
                new batFrame(2, new PointF(-32, -32)),
                new batFrame(1, new PointF(-32, 0)),
                new batFrame(0, new PointF(-32, 40)),
                new batFrame(9, new PointF(0, 40)),
                new batFrame(8, new PointF(16, 40))
            };
            textureSequence[(int)Direction.Right] = new batFrame[] {
                new batFrame(8, new PointF(8, 40)),
                new batFrame(0, new PointF(-32, 40)),
                new batFrame(1, new PointF(-32, 0)),
                new batFrame(2, new PointF(-32, 0)),
                new batFrame(3, new PointF(-32, -32)),
                new batFrame(4, new PointF(0, -32)),
                new batFrame(5, new PointF(32, -32)),
                new batFrame(6, new PointF(32, 0)),
                new batFrame(7, new PointF(32, 0)),
                new batFrame(8, new PointF(32, 40)),
                new batFrame(9, new PointF(0, 40)),
                new batFrame(0, new PointF(-16, 40))
            };
            textureSequence[(int)Direction.UpperLeft] = new batFrame[] {
                new batFrame(0, new PointF(-16, 40)),
                new batFrame(0, new PointF(-32, 40)),
                new batFrame(1, new PointF(-32, 0)),
                new batFrame(2, new PointF(-32, 0)),
                new batFrame(3, new PointF(-32, -32)),
                new batFrame(4, new PointF(0, -32)),
                new batFrame(5, new PointF(32, -32)),
                new batFrame(6, new PointF(32, 0)),
                new batFrame(7, new PointF(32, 0)),
                new batFrame(8, new PointF(32, 40)),
                new batFrame(9, new PointF(-8, 40)),
                new batFrame(0, new PointF(-24, 40)),
            };
            textureSequence[(int)Direction.UpperRight] = new batFrame[] {
                new batFrame(8, new PointF(8, 40)),
                new batFrame(0, new PointF(-32, 40)),
                new batFrame(1, new PointF(-32, 0)),
                new batFrame(2, new PointF(-32, 0)),
                new batFrame(3, new PointF(-32, -32)),
                new batFrame(4, new PointF(0, -32)),
                new batFrame(5, new PointF(32, -32)),
                new batFrame(6, new PointF(32, 0)),
                new batFrame(7, new PointF(32, 0)),
                new batFrame(8, new PointF(32, 40)),
                new batFrame(9, new PointF(0, 40)),
                new batFrame(0, new PointF(-16, 40)),
            };
            textureSequence[(int)Direction.LowerLeft] = new batFrame[] {
                new batFrame(9, new PointF(-8, 40)),
                new batFrame(8, new PointF(32, 40)),
                new batFrame(7, new PointF(32, 0)),
                new batFrame(6, new PointF(32, -32)),
                new batFrame(5, new PointF(32, -32)),
                new batFrame(4, new PointF(0, -32)),
                new batFrame(3, new PointF(-32, -32)),
                new batFrame(2, new PointF(-32, -32)),
                new batFrame(1, new PointF(-32, 0)),
                new batFrame(0, new PointF(-32, 40)),
                new batFrame(9, new PointF(0, 40)),
                new batFrame(8, new PointF(16, 40))
            };
            textureSequence[(int)Direction.LowerRight] = new batFrame[] {
                new batFrame(9, new PointF(-16, 40)),
                new batFrame(0, new PointF(-32, 40)),
                new batFrame(1, new PointF(-32, 0)),
                new batFrame(2, new PointF(-32, 0)),
                new batFrame(3, new PointF(-32, -32)),
                new batFrame(4, new PointF(0, -32)),
                new batFrame(5, new PointF(32, -32)),
                new batFrame(6, new PointF(32, 0)),
                new batFrame(7, new PointF(32, 0)),
                new batFrame(8, new PointF(32, 40)),
                new batFrame(9, new PointF(-8, 40)),
                new batFrame(0, new PointF(-16, 40))
            };
        }

        /// <summary>
        /// Jump attacks are disabled for the bat.
        /// </summary>
        public BaseballBat()
        {
            damage = 2.0f;
            soundEffect = AudioPlayer.sfx.baseball_bat;
            travelDistance = 512;
            allowJumpAttacks = false;
            setupTextureCoordinates(TextureValue.wall_upper_right);
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int count = 0; count < 16; ++count)
            {
                // Lower Left
                texels[count].s[0] = (float)(count * 16) / Constants.weaponTextureSize.Width;
                texels[count].t[0] =
                    (float)(Constants.weaponTextureSize.Height - ((int)textureValue * 16)) / Constants.weaponTextureSize.Height;

                // Upper Right
                texels[count].s[1] = (float)(count * 16 + 16) / Constants.weaponTextureSize.Width;
                texels[count].t[1] =
                    (float)(Constants.weaponTextureSize.Height - ((int)textureValue * 16) + 16) / Constants.weaponTextureSize.Height;
            }
        }

        /// <summary>
        /// Called once per frame. Returns true once the swing time is over, and false after drawing
        /// a frame.
        /// </summary>
        public override bool attack(float xPos, float yPos)
        {
            // On the first call, the player's pose base is chosen from the facing, with pairs of
            // facings sharing one base; for example, Up and UpperLeft both use 101. The poses
            // base, base+1 and base+2 are used further down.
            if (!init)
            {
                switch (Game.ActivePlayer.FacingDirection)
                {
                    case Direction.Up:
                    case Direction.UpperLeft:
                        Game.ActivePlayer.textureOffset = 101;
                        break;
                    case Direction.Down:
                    case Direction.LowerRight:
                        Game.ActivePlayer.textureOffset = 104;
                        break;
                    case Direction.Left:
                    case Direction.LowerLeft:
                        Game.ActivePlayer.textureOffset = 107;
                        break;
                    case Direction.Right:
                    case Direction.UpperRight:
                        Game.ActivePlayer.textureOffset = 110;
                        break;
                }

                startingTextureOffset = Game.ActivePlayer.textureOffset;
                init = true;	// no longer init
            }

            // Splits the 1.2 swing into twelve slices of 0.1 each. An AttackTime of 0.35 is under
            // 0.4 but not under 0.3, giving frame 3. A time exactly equal to totalAttackTime
            // passes none of the tests and keeps frame 0.
            int index = 0;
            if (WeaponManager.AttackTime < totalAttackTime / 12.0f)
            {
                index = 0;
            }
            else if (WeaponManager.AttackTime < totalAttackTime * 2.0f / 12.0f)
            {
                index = 1;
            }
            else if (WeaponManager.AttackTime < totalAttackTime * 3.0f / 12.0f)
            {
                index = 2;
            }
            else if (WeaponManager.AttackTime < totalAttackTime * 4.0f / 12.0f)
            {
                index = 3;
            }
            else if (WeaponManager.AttackTime < totalAttackTime * 5.0f / 12.0f)
            {
                index = 4;
            }
            else if (WeaponManager.AttackTime < totalAttackTime * 6.0f / 12.0f)
            {
                index = 5;
            }
            else if (WeaponManager.AttackTime < totalAttackTime * 7.0f / 12.0f)
            {
                index = 6;
            }
            else if (WeaponManager.AttackTime < totalAttackTime * 8.0f / 12.0f)
            {
                index = 7;
            }
            else if (WeaponManager.AttackTime < totalAttackTime * 9.0f / 12.0f)
            {
                index = 8;
            }
            else if (WeaponManager.AttackTime < totalAttackTime * 10.0f / 12.0f)
            {
                index = 9;
            }
            else if (WeaponManager.AttackTime < totalAttackTime * 11.0f / 12.0f)
            {
                index = 10;
            }
            else if (WeaponManager.AttackTime < totalAttackTime * 12.0f / 12.0f)
            {
                index = 11;
            }


            // Checked after the frame choice, so any time past the end returns before the table is
            // read or anything is drawn.
            if (WeaponManager.AttackTime > totalAttackTime)
            {
                return true;
            }

            // Frame data come from the player's current facing on each call, so turning mid-swing
            // switches to another sequence at the same step.
            textureOffset = textureSequence[(int)Game.ActivePlayer.FacingDirection][index].textureOffset;
            Location.X = Game.ActivePlayer.Location.X + textureSequence[(int)Game.ActivePlayer.FacingDirection][index].location.X;
            Location.Y = Game.ActivePlayer.Location.Y + textureSequence[(int)Game.ActivePlayer.FacingDirection][index].location.Y;

            updateBoundingBox();
            // After the box is rebuilt from the new location, its top edge is lowered by 8 units.
            boundingBox.max.Y -= 8.0f;
            // Hits are recorded but do not end the swing, so the bat keeps moving through the
            // whole arc.
            checkAllEnemyCollisions();
            if (WeaponManager.AttackTime < totalAttackTime)
            {
                // The player shows base for the first sixth (under 0.2), base+1 until halfway
                // (under 0.6), and base+2 for the rest. At 0.5, for example, the player shows
                // base+1.
                if (WeaponManager.AttackTime < totalAttackTime / 6.0f)
                {
                    Game.ActivePlayer.textureOffset = startingTextureOffset;
                }
                else if (WeaponManager.AttackTime < totalAttackTime / 2.0f)
                {
                    Game.ActivePlayer.textureOffset = startingTextureOffset + 1;
                }
                else
                {
                    Game.ActivePlayer.textureOffset = startingTextureOffset + 2;
                }
            }
            draw();
            return false;
        }
    }
}
