using System;
using System.Drawing;

namespace ST3
{
    public class WindowTrooper : Enemy1x2
    {

        // bool to keep track of each projectile shot
        bool[] shotFired = new bool[2];
        bool shootProjectile = true;

        #region Constructors

        /// <summary>
        /// constructor which wraps the base constructor which passes 
        /// the necessary parameters down to the Entity constructor.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="textureValue"></param>
        public WindowTrooper(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 6;
            collisionType = Collision.Enemy_Four_Hearts;
            giveHeart = 0.0f;
            giveStar = 0.0f;
        }

        #endregion

        #region Abstract Function Definitions
        public override void reset()
        {
            base.reset();
            Health = 6;
            shotFired[0] = shotFired[1] = false;
            shootProjectile = true;
        }

        /// <summary>
        /// Window Trooper moving action in the X and Y directions.
        /// Window Trooper shoots at the player frantically as part
        /// of a dungeon design to make rooms more challenging.
        /// 
        /// Window Trooper stays in place, turns towards the player
        /// and fires two shots in most of its cycles.
        /// </summary>
        protected override void move()
        {
            // create health bar and hit snd
            if (hit == true)
            {
                enemyHit();

            }
            // prevent double activation
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // face towards the player
                float targetY = Target.Location.X - Location.X;
                if (targetY > 64)
                {
                    movingDirection = Direction.Left;
                }
                else if (targetY < -64)
                {
                    movingDirection = Direction.Down;
                }
                else
                {
                    movingDirection = Direction.Up;
                }

                // A cycle lasts about 3 seconds of distanceMoved, and shots land at 12 and 20.
                this.distanceMoved += desiredDistance * Game.elapsedTime / 3.0f;
                movementValue = 0;

                if (shootProjectile)
                {

                    // projectile 1
                    if (distanceMoved > 12 && shotFired[0] == false)
                    {
                        // Shots leave from 8 units across and 16 units down the 1x2 body.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 16), Projectile.ProjectileType.WindowTrooper, new PointF(0, 0), Target));
                        shotFired[0] = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);
                    }
                    // projectile 2
                    else if (distanceMoved > 20 && shotFired[1] == false)
                    {
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 16), Projectile.ProjectileType.WindowTrooper, new PointF(0, 0), Target));
                        shotFired[1] = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);
                    }
                }




                // At the end of the cycle the flags are cleared and the target is picked again.
                if (distanceMoved > desiredDistance)
                {
                    distanceMoved = 0;

                    // reset booleans
                    shotFired[0] = shotFired[1] = false;

                    AcquireTarget(null);

                    // most of the time, we add new bullets to next wave
                    if (Game.Random(10) < 7)
                    {
                        shootProjectile = true;
                    }
                    // rarely, we don't add bullets to next wave
                    else
                    {
                        shootProjectile = false;
                    }
                }

                // only set the texcoords if the logic above needed it.
                if (shootProjectile)
                {
                    // Configure animations such that they are correct
                    // trooper will not animate unless he's shooting
                    if (distanceMoved <= 10)
                    {
                        textureOffset = ((int)movingDirection * 2 + 0);
                    }
                    else if (distanceMoved <= 12)
                    {
                        textureOffset = ((int)movingDirection * 2 + 1);
                    }
                    else if (distanceMoved <= 18)
                    {
                        textureOffset = ((int)movingDirection * 2 + 0);
                    }
                    else if (distanceMoved <= 20)
                    {
                        textureOffset = ((int)movingDirection * 2 + 1);
                    }
                    else
                    {
                        textureOffset = ((int)movingDirection * 2 + 0);
                    }
                }
                else
                {
                    // if we are not animating the trooper, it stops on this pose.
                    textureOffset = ((int)movingDirection * 2 + 0);
                }
            }
        }


        /// <summary>
        /// Window Trooper's movement cannot be stopped.
        /// </summary>
        protected override void collisionAction()
        {

        }

        /// <summary>
        /// Sets up the correct texture coordinates for this texture
        /// </summary>
        /// <param name="textureValue"></param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // init the texture offset
            textureOffset = 0;
            // begin with the up facing sprite
            this.movingDirection = Direction.Up;
            // Eight frames from the 16-pixel columns 25 to 32, each 32 texels tall for the
            // two-tile body.
            for (int i = 0; i < 8; i++)
            {
                texels[i].s[0] = (float)((i + 25) * 16) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = (float)((i + 25) * 16 + 16) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16 + 32) / (float)Constants.enemyTextureSize.Height;
            }
        }

        #endregion
    }
}
