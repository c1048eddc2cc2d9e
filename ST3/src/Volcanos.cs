/*
 * Drives a stationary 2x2 enemy that fires a burst each time fireDelay runs out, then waits 6 plus
 * Game.Random(4) of elapsed time before the next. Each burst is four fire projectiles, one from
 * each 32-unit quarter of its body. Health is 0 and collisionAction has no reaction.
 */
namespace ST3
{
    using System.Drawing;
    using Tao.OpenGl;

    public class Volcanos : Enemy2x2
    {
        /// <summary>
        /// Countdown in units of Game.elapsedTime, redrawn after each burst and on reset.
        /// </summary>
        private float fireDelay = 6 + Game.Random(4);

        public Volcanos(PointF location, TextureValue textureValue, SpriteValue spriteValue) :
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
        #endregion

        #endregion

        #region private 

        #region variables
        #endregion

        #region methods
        public override void reset()
        {
            base.reset();
            // Health goes back to 0 and a fresh delay is drawn.
            this.Health = 0;
            this.fireDelay = 6 + Game.Random(4);
        }
        protected override void move()
        {
            if (this.fireDelay <= 0)
            {
                this.AcquireTarget(null);

                // Each start point is Location plus 8, shifted by 0 or 32 on each axis, and the
                // offset passed with it is that same 0 or 32 shift.
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.Fire, new PointF(0, 0), this.Target));
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8 + 32, this.Location.Y + 8), Projectile.ProjectileType.Fire, new PointF(32, 0), this.Target));
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8 + 32), Projectile.ProjectileType.Fire, new PointF(0, 32), this.Target));
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8 + 32, this.Location.Y + 8 + 32), Projectile.ProjectileType.Fire, new PointF(32, 32), this.Target));

                this.fireDelay = 6 + Game.Random(4);
            }
            else
            {
                // Only the countdown runs between bursts; the enemy never moves.
                this.fireDelay -= Game.elapsedTime;
            }
        }


        protected override void collisionAction()
        {

        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // A single 32 by 32 frame at pixel column 31*32 = 992, on the row set by textureValue
            // times 16.
            for (int i = 0; i < 1; i++)
            {
                this.texels[i].s[0] = (float)((i + 31) * 32) / Constants.enemyTextureSize.Width;
                this.texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16) / (float)Constants.enemyTextureSize.Height;

                this.texels[i].s[1] = ((i + 31) * 32 + 32) / (float)Constants.enemyTextureSize.Width;
                this.texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16 + 32) / (float)Constants.enemyTextureSize.Height;
            }
        }
        #endregion

        #endregion
    }
}
