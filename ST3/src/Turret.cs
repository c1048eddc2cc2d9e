/*
 * Holds an enemy in place that alternates between Waiting and Attacking. Waiting counts fireDelay
 * down by Game.elapsedTime. When the delay runs out, the target is refreshed and Attacking begins.
 * During Attacking, distanceMoved serves as a timer that fires four projectiles at set points and
 * drives a flash animation. Once the timer passes desiredDistance, the delay, flags and state
 * reset for the next round. Damage registers only while attacking, because Hit forwards to the
 * base class only in that state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ST3
{
    public class Turret : Enemy1x1
    {
        public enum State : int
        {
            Waiting,
            Attacking
        }

        /// <summary>
        /// Starts as Waiting, the enum's first value.
        /// </summary>
        State state;
        /// <summary>
        /// Delay before the first attack, 5 plus Game.Random(5). It is rerolled after every attack
        /// and on reset.
        /// </summary>
        private float fireDelay = 5.0f + Game.Random(5);


        // bool to keep track of each projectile shot
        bool[] shotFired = new bool[4];

        #region Constructors

        /// <summary>
        /// Constructor which wraps the base constructor which passes 
        /// the necessary parameters down to the Entity constructor.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="textureValue"></param>
        public Turret(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 4;
            collisionType = Collision.Water;
            giveHeart = 0.08f;
            giveStar = MAX_STALL_TIME;
        }
        #endregion

        #region Abstract Function Definitions
        public override void reset()
        {
            base.reset();
            Health = 4;
            fireDelay = 5.0f + Game.Random(5);
            state = State.Waiting;
            // Clears all four shot flags so the next attack fires its full set.
            shotFired[0] = shotFired[1] = shotFired[2] = shotFired[3] = false;
        }

        /// <summary>
        /// Turret moving action in both X and Y directions.
        /// Turret will remain stationary, wait a random delay and then
        /// fire four projectiles at its target.
        /// </summary>
        protected override void move()
        {
            if (hit == true)
            {
                enemyHit();

            }
            // prevent double activation
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {

                if (state == State.Waiting)
                {
                    // Counts down in the units of Game.elapsedTime. Reaching 0 or below starts an
                    // attack.
                    fireDelay -= Game.elapsedTime;
                    if (fireDelay <= 0)
                    {
                        AcquireTarget(null);
                        state = State.Attacking;
                    }

                    // Idle frame while waiting.
                    textureOffset = 0;
                }
                else
                {
                    // The timer runs at 0.0625 = 1/16 of desiredDistance per unit of elapsed time,
                    // so an attack passes desiredDistance after about 16 units of
                    // Game.elapsedTime.
                    distanceMoved += desiredDistance * Game.elapsedTime * 0.0625f;
                    // The turret never moves.
                    movementValue = 0;

                    // The else-if chain fires at most one shot per frame. If a frame jumps past
                    // two thresholds, the later shot follows on the next frame.
                    if (distanceMoved > 8 && shotFired[0] == false)
                    {
                        shotFired[0] = true;
                        // Spawns 8 units right and down from Location and is given Target.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.Turret, new PointF(0, 0), Target));
                    }
                    else if (distanceMoved > 10 && shotFired[1] == false)
                    {
                        shotFired[1] = true;
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.Turret, new PointF(0, 0), Target));
                    }
                    else if (distanceMoved > 19 && shotFired[2] == false)
                    {
                        shotFired[2] = true;
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.Turret, new PointF(0, 0), Target));
                    }
                    else if (distanceMoved > 21 && shotFired[3] == false)
                    {
                        shotFired[3] = true;
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.Turret, new PointF(0, 0), Target));
                    }


                    // Frame 3 flashes in the one-unit window after each shot threshold (8 to 9, 10
                    // to 11, 19 to 20, 21 to 22). Frame 2 shows otherwise, and frame 1 shows at
                    // the very start and after 31.
                    if (distanceMoved <= 1)
                    {
                        textureOffset = 1;
                    }
                    else if (distanceMoved <= 8)
                    {
                        textureOffset = 2;
                    }
                    else if (distanceMoved <= 9)
                    {
                        textureOffset = 3;
                    }
                    else if (distanceMoved <= 10)
                    {
                        textureOffset = 2;
                    }
                    else if (distanceMoved <= 11)
                    {
                        textureOffset = 3;
                    }
                    else if (distanceMoved <= 19)
                    {
                        textureOffset = 2;
                    }
                    else if (distanceMoved <= 20)
                    {
                        textureOffset = 3;
                    }
                    else if (distanceMoved <= 21)
                    {
                        textureOffset = 2;
                    }
                    else if (distanceMoved <= 22)
                    {
                        textureOffset = 3;
                    }
                    else if (distanceMoved <= 31)
                    {
                        textureOffset = 2;
                    }
                    else
                    {
                        textureOffset = 1;
                    }

                    // End of the attack: back to Waiting with a fresh random delay and
                    // distanceMoved at 0, so the next attack runs through the thresholds again.
                    if (distanceMoved > desiredDistance)
                    {

                        distanceMoved = 0;
                        fireDelay = 5.0f + Game.Random(5);

                        state = State.Waiting;

                        // reset booleans
                        shotFired[0] = shotFired[1] = shotFired[2] = shotFired[3] = false;


                    }

                }

            }
        }

        /// <summary>
        /// Hits while Waiting are dropped without calling base.Hit.
        /// </summary>
        public override void Hit(float damage, Direction weaponsMovingDirection, Player attacker)
        {
            if (state == State.Attacking)
            {
                base.Hit(damage, weaponsMovingDirection, attacker);
            }
        }

        /// <summary>
        /// If the turret collides with an object, it doesn't do anything.
        /// If the collision is with the player, nothing happens.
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
            // Five 16-unit frames from x = (0 + 24) * 16 = 384 up to 464. Frame 0 is the idle
            // pose, and frames 1 to 3 are used by the attack.
            for (int i = 0; i < 5; i++)
            {
                texels[i].s[0] = (float)((i + 24) * 16) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = (float)((i + 24) * 16 + 16) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16 + 16) / (float)Constants.enemyTextureSize.Height;
            }
        }

        #endregion
    }
}
