/*
 * Runs a water enemy that lurks hidden, then rises from a random water square for about 8.9
 * seconds, firing two shots at its target. It plays a rising sound on the way up and a sinking
 * sound on the way down. move() counts down the reappear delay or advances distanceMoved through
 * the emergence. The first frame of each emergence calls collisionAction() to relocate, reveal and
 * orient the enemy, then AcquireTarget. It has 2 health, restored every time it submerges, so
 * damage from one emergence does not carry into the next. Reaching 0 health stops the cycle.
 */
using System;
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
    public class Puff: Enemy2x2
    {
        /// <summary>
        /// One-shot guards for the two projectiles and two sounds in each emergence.
        /// collisionAction clears all four.
        /// </summary>
        bool projectileFired1;
        bool projectileFired2;
        bool playedSFX1;
        bool playedSFX2;
        /// <summary>
        /// Submerged wait: 2 plus Game.Random(4) seconds, redrawn on reset and after each
        /// emergence.
        /// </summary>
        float timeBeforeReappear = 2.0F + Game.Random(4);


        /// <summary>
        /// Constructor
        /// </summary>
        public Puff(PointF location, TextureValue textureValue, SpriteValue spriteValue): base(location, textureValue, spriteValue)
        {
            // Give defaults
            this.Health = 2.0F;
            this.collisionType = Collision.Enemy_Half_Heart;
            this.giveHeart = 0.08F;
            this.giveStar = MAX_STALL_TIME;

            // Hidden and untouchable until the first emergence.
            this.isVisible = false;
            this.allowCollision = false;
        }

        public override void reset()
        {
            base.reset();
            this.Health = 2.0F;
            projectileFired1 = false;
            projectileFired2 = false;
            playedSFX1 = false;
            playedSFX2 = false;

            // Puts the enemy back underwater with full flags cleared and a new delay.
            isVisible = false;
            allowCollision = false;
            timeBeforeReappear = 2.0F + Game.Random(4);
        }

        /// <summary>
        /// The enemies move method.
        /// </summary>
        protected override void move()
        {
            if (this.hit)
            {
                this.enemyHit();
            }

            // Waits for the base stall time. With Health at 0, no further emergences happen.
            if (this.stallTime >= MAX_STALL_TIME && this.Health > 0.0F)
            {
                if (timeBeforeReappear <= 0.0F)
                {
                    // distanceMoved equals 0 only on the opening frame of an emergence, so setup
                    // runs once per cycle.
                    if (this.distanceMoved == 0.0F)
                    {
                        this.collisionAction();
                        this.AcquireTarget(null);
                    }

                    // The 8.9 divisor makes an emergence last about 8.9 seconds, almost twice as
                    // long as the Mad Muddy enemies' 4.9.
                    this.distanceMoved += this.desiredDistance * Game.elapsedTime / 8.9F;
                    this.movementValue = this.desiredDistance * Game.elapsedTime / 8.9F;

                    if (this.distanceMoved >= 6 && !playedSFX1)
                    {
                        playedSFX1 = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.puff_rising);
                    }

                    if (this.distanceMoved >= 16 && !projectileFired1)
                    {
                        projectileFired1 = true;
                        // Spawned at Location + (24, 24) with a zero offset, aimed at where the
                        // target stands now.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(
                            new PointF(this.Location.X + 8 + 16, this.Location.Y + 8 + 16), Projectile.ProjectileType.Puff,
                            new PointF(0.0F, 0.0F), this.Target));
                    }

                    if (this.distanceMoved >= 22 && !projectileFired2)
                    {
                        projectileFired2 = true;
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(
                            new PointF(this.Location.X + 8 + 16, this.Location.Y + 8 + 16), Projectile.ProjectileType.Puff,
                            new PointF(0.0F, 0.0F), this.Target));
                    }

                    // Past 27 the sinking sound plays while the frames wind back down to 0.
                    if (this.distanceMoved >= 27 && !playedSFX2)
                    {
                        playedSFX2 = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.puff_sinking);
                    }

                    // The emergence ends here: the enemy hides, refills its health and schedules
                    // the next rise. Resetting distanceMoved to 0 retriggers collisionAction next
                    // time.
                    if (this.distanceMoved > this.desiredDistance)
                    {
                        this.distanceMoved = 0.0F;

                        // Reset health
                        this.Health = 2.0F;

                        isVisible = false;
                        allowCollision = false;
                        timeBeforeReappear = 2.0F + Game.Random(4);
                    }

                    // The frame ladder rises 0→1→2→3, swings between 2 and 3 during the shots,
                    // then falls 2→1→0. Facing Up adds 3, so frames 4–6 replace 1–3. For example,
                    // moving Up at distanceMoved 10 gives frame 5.
                    int offset = 0;
                    if (this.movingDirection == Direction.Up)
                    {
                        offset = 3;
                    }

                    if (this.distanceMoved <= 3)
                    {
                        this.textureOffset = 0;
                    }
                    else if (this.distanceMoved <= 6)
                    {
                        this.textureOffset = offset + 1;
                    }
                    else if (this.distanceMoved <= 13)
                    {
                        this.textureOffset = offset + 2;
                    }
                    else if (this.distanceMoved <= 16)
                    {
                        this.textureOffset = offset + 3;
                    }
                    else if (this.distanceMoved <= 19)
                    {
                        this.textureOffset = offset + 2;
                    }
                    else if (this.distanceMoved <= 22)
                    {
                        this.textureOffset = offset + 3;
                    }
                    else if (this.distanceMoved <= 27)
                    {
                        this.textureOffset = offset + 2;
                    }
                    else if (this.distanceMoved <= 30)
                    {
                        this.textureOffset = offset + 1;
                    }
                    else if (this.distanceMoved <= 32)
                    {
                        this.textureOffset = 0;
                    }
                }
                else
                {
                    timeBeforeReappear -= Game.elapsedTime;
                }
            }
        }

        protected override void collisionAction()
        {
            projectileFired1 = false;
            projectileFired2 = false;
            playedSFX1 = false;
            playedSFX2 = false;

            this.isVisible = true;
            this.allowCollision = true;

            // Without water squares in the room, the enemy rises at its previous position.
            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations.Count > 0)
            {
                int randomIndex = Game.Random(Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations.Count);
                int waterSquareIndex = Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations[randomIndex];

                // The enemy is placed at the water square's X − 32 and Y + 8.
                this.Location.Set(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterSquareIndex].Location.X - 32,
                    Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterSquareIndex].Location.Y + 8);
            }

            // Faces Up if the target has a larger Y, otherwise Down. move() reads this to pick the
            // frame set.
            if (this.Location.Y < this.Target.Location.Y)
            {
                this.movingDirection = Direction.Up;
            }
            else
            {
                this.movingDirection = Direction.Down;
            }
        }

        /// <summary>
        /// Moves the texel values based on the TextureValue.
        /// </summary>
        /// <param name="textureValue"></param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Seven 32 px frames starting at x = 256 px, in a 32 px tall strip whose top sits
            // textureValue × 16 px below t = 1.
            for (int i = 0; i < 7; i++)
            {
                // Starting x,y
                this.texels[i].s[0] = (float) (i + 8) * 32 / Constants.enemyTextureSize.Width;
                this.texels[i].t[0] = (float) (Constants.enemyTextureSize.Height - (int)textureValue * 16) / Constants.enemyTextureSize.Height;

                // Ending x,y
                this.texels[i].s[1] = (float) ((i + 8) * 32 + 32) / Constants.enemyTextureSize.Width;
                this.texels[i].t[1] = (float) (Constants.enemyTextureSize.Height - (int)textureValue * 16 + 32) / Constants.enemyTextureSize.Height;
            }
        }
    }
}
