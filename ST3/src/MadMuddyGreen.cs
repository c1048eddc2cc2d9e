/*
 * Runs a water enemy that stays hidden and cannot be hit until a random delay runs out. It then
 * surfaces at a random water square, fires two projectiles at its target and sinks again. Each
 * frame, move() either counts the delay down or advances distanceMoved through one emergence. The
 * first frame of an emergence calls collisionAction() to reposition and face the target, and then
 * calls AcquireTarget. distanceMoved also drives the animation: its thresholds trigger the sound,
 * both shots and each textureOffset frame. Passing desiredDistance hides the enemy and starts a
 * new delay, and reset() restores the hidden starting state.
 */
using System;
using System.Drawing;

namespace ST3
{
    public class MadMuddyGreen : Enemy2x2
    {
        /// <summary>
        /// Each of these flags is set on the frame that first crosses its threshold, so each shot
        /// and the sound happen once per emergence. collisionAction clears them for the next
        /// emergence.
        /// </summary>
        bool projectileFired1;
        bool projectileFired2;
        bool playedSFX;
        /// <summary>
        /// Seconds the enemy stays submerged: 2 plus Game.Random(4). It is drawn again on each
        /// reset and at the end of each emergence.
        /// </summary>
        float timeBeforeReappear = 2.0F + Game.Random(4);


        /// <summary>
        /// Constructor
        /// </summary>
        public MadMuddyGreen(PointF location, TextureValue textureValue, SpriteValue spriteValue): base(location, textureValue, spriteValue)
        {
            // Give defaults
            this.Health = 1.0F;
            this.collisionType = Collision.Enemy_Half_Heart;
            this.giveHeart = 0.08F;
            this.giveStar = MAX_STALL_TIME;

            // Starts submerged: it is not drawn and not collidable until move() brings it up.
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

            // Returns to the submerged state and draws a new delay, so a reset enemy waits before
            // surfacing again.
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

            // Nothing runs until the base stall time has passed. Once Health reaches 0, the enemy
            // stops cycling.
            if (this.stallTime >= MAX_STALL_TIME && this.Health > 0.0F)
            {
                if (timeBeforeReappear <= 0.0F)
                {
                    // distanceMoved is exactly 0 only on the first frame of an emergence, whether
                    // fresh or after the rewind below, so the reposition and retargeting happen
                    // once per cycle.
                    if (this.distanceMoved == 0.0F)
                    {
                        this.collisionAction();
                        this.AcquireTarget(null);
                    }

                    // distanceMoved grows by desiredDistance every 4.9 seconds, so one emergence
                    // lasts about 4.9 seconds whatever desiredDistance is.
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
                        // The shot spawns 24 px in from Location on both axes with a zero offset,
                        // so it aims at the target's position on this frame.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(
                            new PointF(this.Location.X + 8 + 16, this.Location.Y + 8 + 16), Projectile.ProjectileType.MadMuddyGreen,
                            new PointF(0.0F, 0.0F), this.Target));
                    }

                    if (this.distanceMoved >= 22 && !projectileFired2)
                    {
                        projectileFired2 = true;
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(
                            new PointF(this.Location.X + 8 + 16, this.Location.Y + 8 + 16), Projectile.ProjectileType.MadMuddyGreen,
                            new PointF(0.0F, 0.0F), this.Target));
                    }

                    // This ends the emergence. Rewinding distanceMoved to 0 makes the next
                    // surfacing call collisionAction again.
                    if (this.distanceMoved > this.desiredDistance)
                    {
                        this.distanceMoved = 0.0F;

                        isVisible = false;
                        allowCollision = false;
                        timeBeforeReappear = 2.0F + Game.Random(4);
                    }

                    // Frames 1–3 are the down-facing set and 4–6 the up-facing set, and frame 0 is
                    // shared. For example, moving Up at distanceMoved 14 gives 3 + 3 = frame 6.
                    // Past 32 the frame keeps its last value.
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

            // If the room has no water squares, the enemy surfaces wherever it last was.
            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations.Count > 0)
            {
                int randomIndex = Game.Random(Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations.Count);
                int waterSquareIndex = Game.areas[Game.currentArea].rooms[Game.currentRoom].waterEnemyLocations[randomIndex];

                // Positions the enemy at the chosen water square's Location with X − 32 and Y + 8.
                this.Location.Set(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterSquareIndex].Location.X - 32,
                    Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterSquareIndex].Location.Y + 8);
            }

            // Faces Up when the target's Y is greater, which makes move() use the second frame
            // set.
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
            // Seven 32×32 frames sit side by side, starting at column 8 (x = 256 px). textureValue
            // picks the row in 16 px steps down from t = 1. For example, textureValue 2 gives t
            // from (H − 32)/H up to 1.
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
