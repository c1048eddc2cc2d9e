/*
 * Drives a red water enemy that waits hidden and cannot be hit, then rises from a randomly chosen
 * water square, shoots twice at its target and submerges. move() either spends the reappear delay
 * or walks distanceMoved through one emergence. When distanceMoved is 0, the emergence begins with
 * collisionAction(), which repositions it, makes it visible and sets its facing, followed by
 * AcquireTarget. Thresholds on distanceMoved schedule the sound, both projectiles and the sprite
 * frame. Once distanceMoved exceeds desiredDistance, the enemy hides and a new random delay
 * starts.
 */
using System;
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
    public class MadMuddyRed: Enemy2x2
    {
        /// <summary>
        /// Guards that let each projectile and the sound fire only once per emergence.
        /// collisionAction rearms them.
        /// </summary>
        bool projectileFired1;
        bool projectileFired2;
        bool playedSFX;
        /// <summary>
        /// Time left underwater before the next emergence: 2 plus Game.Random(4) seconds, redrawn
        /// whenever the enemy resets or submerges.
        /// </summary>
        float timeBeforeReappear = 2.0F + Game.Random(4);


        /// <summary>
        /// Constructor
        /// </summary>
        public MadMuddyRed(PointF location, TextureValue textureValue, SpriteValue spriteValue): base(location, textureValue, spriteValue)
        {
            // Give defaults
            this.Health = 1.0F;
            this.collisionType = Collision.Enemy_Half_Heart;
            this.giveHeart = 0.08F;
            this.giveStar = MAX_STALL_TIME;

            // Not drawn and not hittable until the first emergence.
            this.isVisible = false;
            this.allowCollision = false;
        }

        public override void reset()
        {
            base.reset();
            this.Health = 1.0F;
            projectileFired1 = false;
            projectileFired2 = false;
            playedSFX = false;

            // Back to hidden, with fresh flags and a fresh delay.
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

            // The enemy waits out the base stall time first. A dead enemy (Health 0) never
            // surfaces again.
            if (this.stallTime >= MAX_STALL_TIME && this.Health > 0.0F)
            {
                if (timeBeforeReappear <= 0.0F)
                {
                    // This branch runs only on the first frame of an emergence, because
                    // distanceMoved is 0 only there.
                    if (this.distanceMoved == 0.0F)
                    {
                        this.collisionAction();
                        this.AcquireTarget(null);
                    }

                    // Dividing by 4.9 means an emergence takes about 4.9 seconds regardless of the
                    // size of desiredDistance.
                    this.distanceMoved += this.desiredDistance * Game.elapsedTime / 4.9F;
                    this.movementValue = this.desiredDistance * Game.elapsedTime / 4.9F;

                    if (this.distanceMoved >= 9 && !playedSFX)
                    {
                        playedSFX = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.madmuddy);
                    }

                    if (this.distanceMoved >= 15 && !projectileFired1)
                    {
                        projectileFired1 = true;
                        // Fired from Location + (24, 24) with no offset, toward the target's
                        // current spot. The shot type sets its damage and speed.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8 + 16, this.Location.Y + 8 + 16), Projectile.ProjectileType.MadMuddyRed, new PointF(0.0F, 0.0F), this.Target));
                    }

                    if (this.distanceMoved >= 22 && !projectileFired2)
                    {
                        projectileFired2 = true;
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8 + 16, this.Location.Y + 8 + 16), Projectile.ProjectileType.MadMuddyRed, new PointF(0.0F, 0.0F), this.Target));
                    }

                    // Submerges. Rewinding to 0 makes the next emergence begin with
                    // collisionAction again.
                    if (this.distanceMoved > this.desiredDistance)
                    {
                        this.distanceMoved = 0.0F;

                        isVisible = false;
                        allowCollision = false;
                        timeBeforeReappear = 2.0F + Game.Random(4);
                    }

                    // Up-facing frames are the down-facing ones shifted by 3 (4–6 instead of 1–3),
                    // and frame 0 is common to both. For example, at distanceMoved 20 while moving
                    // Down the frame is 0 + 2 = 2.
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
                    else if (this.distanceMoved <= 12)
                    {
                        this.textureOffset = offset + 2;
                    }
                    else if (this.distanceMoved <= 15)
                    {
                        this.textureOffset = offset + 3;
                    }
                    else if (this.distanceMoved <= 18)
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
            playedSFX = false;

            this.isVisible = true;
            this.allowCollision = true;

            // If the room lists no water locations, the position is left unchanged.
            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations.Count > 0)
            {
                int randomIndex = Game.Random(Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations.Count);
                int waterSquareIndex = Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations[randomIndex];

                // The new position is the water square's X − 32 and Y + 8.
                this.Location.Set(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterSquareIndex].Location.X - 32,
                    Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterSquareIndex].Location.Y + 8);
            }

            // Direction depends only on Y: a target with larger Y makes it face Up.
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
            // Maps seven 32 px wide frames starting at x = 256. Each row is 16 px and is chosen by
            // textureValue, counted down from the top edge of t.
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
