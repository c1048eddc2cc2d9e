/*
 * Drives a stationary enemy that counts fireDelay down by elapsed time in move. When the delay
 * runs out, it fires one fire projectile from its centre with an offset along the target's facing,
 * then restarts the countdown. draw lifts the sprite by 8 once move has run, and collisionAction
 * does nothing.
 */
namespace ST3
{
    using System.Drawing;
    using Tao.OpenGl;

    public class Shooter : Enemy1x1
    {
        /// <summary>
        /// Countdown in units of Game.elapsedTime; it is drawn anew at construction, after each
        /// shot and on reset.
        /// </summary>
        private float fireDelay = 4 + Game.Random(4);
        /// <summary>
        /// Set by the first call to move; until then draw applies no shift.
        /// </summary>
        private bool inited = false;

        public Shooter(PointF location, TextureValue textureValue, SpriteValue spriteValue) :
            base(location, textureValue, spriteValue)
        {
            this.Health = 0;
            this.collisionType = Collision.Enemy_Half_Heart;
            this.giveHeart = 0.08f;
            this.giveStar = MAX_STALL_TIME;
        }

        #region public 

        #region variables
        #endregion

        #region methods
        public override void reset()
        {
            base.reset();
            this.Health = 0;
            // Health stays 0 and a fresh delay is drawn, so shots after a reset are not in step
            // with the previous timing.
            this.fireDelay = 4 + Game.Random(4);
        }

        public override void draw()
        {
            if (this.inited)
            {
                // The -8 shift is undone right after base.draw so drawing that follows is not
                // moved.
                Gl.glTranslatef(0, -8, 0);
            }
            base.draw();
            if (this.inited)
            {
                Gl.glTranslatef(0, 8, 0);
            }
        }

        #endregion

        #endregion

        #region private 

        #region variables
        #endregion

        #region methods
        protected override void move()
        {
            if (!this.inited)
            {
                this.inited = true;
            }

            if (this.fireDelay <= 0)
            {
                this.AcquireTarget(null);
                float x = 0.0f, y = 0.0f, dist = 0.0f;
                // rand of 0 leaves dist at 0, while 1 and 2 give 32 and 64.
                int rand = Game.Random(3) % 3;

                if (rand == 1)
                {
                    dist = 32;
                }
                else if (rand == 2)
                {
                    dist = 64;
                }
 
                // The offset follows the target's facing, with diagonals using both axes; any
                // other facing leaves it at 0, 0. Example: facing UpperLeft with dist 64 gives
                // -64, 64.
                switch (Target.FacingDirection)
                {
                    case Direction.Up:
                        y = dist;
                        break;
                    case Direction.Down:
                        y = -dist;
                        break;
                    case Direction.Left:
                        x = -dist;
                        break;
                    case Direction.Right:
                        x = dist;
                        break;
                    case Direction.UpperLeft:
                        x = -dist;
                        y = dist;
                        break;
                    case Direction.UpperRight:
                        x = dist;
                        y = dist;
                        break;
                    case Direction.LowerLeft:
                        x = -dist;
                        y = -dist;
                        break;
                    case Direction.LowerRight:
                        x = dist;
                        y = -dist;
                        break;
                }
                
                // The shot starts at Location plus 8 on both axes, with the offset passed as its
                // third argument.
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.Fire, new PointF(x, y), this.Target));

                this.fireDelay = 4 + Game.Random(4);
            }
            else
            {
                // The shot fires on the first frame the delay is at or below zero, and any amount
                // below zero is discarded when the delay is redrawn.
                this.fireDelay -= Game.elapsedTime;
            }
        }


        protected override void collisionAction()
        {

        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Seven frames of 16 by 16 pixels, starting at pixel column 23*16 = 368 and the row
            // set by textureValue times 16.
            for (int i = 0; i < 7; i++)
            {
                this.texels[i].s[0] = (float)((i + 23) * 16) / Constants.enemyTextureSize.Width;
                this.texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16) / (float)Constants.enemyTextureSize.Height;

                this.texels[i].s[1] = ((i + 23) * 16 + 16) / (float)Constants.enemyTextureSize.Width;
                this.texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16 + 16) / (float)Constants.enemyTextureSize.Height;
            }
        }


        #endregion

        #endregion
    }
}
