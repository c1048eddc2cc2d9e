/*
 * Moves an enemy diagonally one square at a time and chooses among the headings 4 to 7 in
 * collisionAction. When a square begins with a wall collision, it first pauses for one square's
 * time, then picks a new heading at the next square start and moves on. At the end of every moved
 * square it may also switch heading at random or fire a projectile at a freshly acquired target.
 * Its sprite spins between two frames on each half of a square.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ST3
{
    public class SpinnerRed : Enemy1x1, IFlying
    {
        /// <summary>
        /// True during the one-square pause after meeting a wall. Only move toggles it.
        /// </summary>
        bool wallStall;




        #region Constructors

        /// <summary>
        /// constructor which wraps the base constructor which passes 
        /// the necessary parameters down to the Entity constructor.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="textureValue"></param>
        public SpinnerRed(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            this.Health = 3;
            this.collisionType = Collision.Enemy_Two_Hearts;
            giveHeart = 0.04f;
            giveStar = 0.25f;
        }

        #endregion

        #region Abstract Method Definitions
        public override void reset()
        {
            base.reset();
            // Reset sets health to 3, the same as the constructor.
            Health = 3;
            wallStall = false;
        }

        /// <summary>
        /// Spinner Red moving action in the X and Y directions.
        /// Spinner Red moves diagonally similarly to a ball in a billiards
        /// game and now and then fires a projectile at its target.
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

                // A wall at square start first arms the pause. At the next square start, with the
                // wall still reported, collisionAction runs and the pause clears, so each bounce
                // costs one square of time.
                if ((distanceMoved == 0) && (collision == Collision.Wall))
                {
                    if (wallStall)
                    {
                        this.collisionAction();
                        wallStall = false;
                    }
                    else
                    {
                        wallStall = true;
                    }
                }

                if (wallStall == false)
                {
                    // One square per 0.8 time units.
                    distanceMoved += desiredDistance * Game.elapsedTime / 0.8f;
                    movementValue = desiredDistance * Game.elapsedTime / 0.8f;
                    if (distanceMoved > desiredDistance)
                    {
                        // The overshoot is trimmed only when this frame contributed movement.
                        if (movementValue != 0)
                        {
                            movementValue -= distanceMoved - desiredDistance;
                        }

                        // Here changeLocation is called without checking collision.
                        changeLocation();

                        distanceMoved = 0;

                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);
                        snapToGrid();

                        // When Game.Random(10) returns 0, the heading is rerolled even without a
                        // wall.
                        if (Game.Random(10) == 0)
                        {
                            collisionAction();
                        }
                        if (Game.Random(7) == 0)
                        {
                            // Refreshes Target before the shot. The projectile spawns 8 units
                            // right and down from Location.
                            AcquireTarget(null);
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.SpinnerRed, new PointF(0, 0), Target));
                        }
                    }
                    else
                    {
                        changeLocation();
                    }

                }
                else
                {
                    // Pause timer: distanceMoved advances without movement and wraps to 0 after
                    // one square of time.
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.0f;
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                    }
                }

                // Configure animations such that they are correct
                if (distanceMoved <= 16)
                {
                    // Two-frame spin keyed to the first or second half of the square.
                    textureOffset = 0;
                }
                else
                {
                    textureOffset = 1;
                }
            }
        }

        /// <summary>
        /// Spinner red hitting a wall will change to a random other diagonal direction
        /// </summary>
        protected override void collisionAction()
        {
            List<Direction> pickList = new List<Direction>();
            // Candidates are the values 4 to 7 cast to Direction, skipping the current value.
            for (int i = 4; i < 8; i++)
            {
                if (i != (int)movingDirection)
                {
                    pickList.Add((Direction)i);
                }
            }
            int index = Game.Random(pickList.Count);
            this.movingDirection = pickList[index];
            checkAllCollisions();

            // hit one of the walls
            while (collision == Collision.Wall && pickList.Count != 0)
            {
                // The blocked candidate is replaced by the last entry and the list shrinks by one
                // before a new random pick.
                pickList[index] = pickList[pickList.Count - 1];
                pickList.RemoveAt(pickList.Count - 1);

                if (pickList.Count != 0)
                {
                    index = Game.Random(pickList.Count);
                    this.movingDirection = pickList[index];
                    this.checkAllCollisions();
                }
                // we're surrounded, no moving
                else
                {
                    // All candidates are blocked, so it stays put. The empty list ends the loop.
                    this.movingDirection = Direction.None;
                }
            }

        }

        /// <summary>
        /// Sets up the correct texture coordinates for this texture
        /// </summary>
        /// <param name="textureValue"></param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Game.Random(4) + 4 selects one of the four named diagonals as a random starting
            // heading.
            switch (Game.Random(4) + 4)
            {
                case 4: movingDirection = Direction.UpperLeft; break;
                case 5: movingDirection = Direction.UpperRight; break;
                case 6: movingDirection = Direction.LowerLeft; break;
                case 7: movingDirection = Direction.LowerRight; break;
                default: break;
            }
            textureOffset = 0;
            for (int i = 0; i < 8; i++)
            {
                // All eight texel slots alternate between two 16-unit frames at x = (0 + 12) * 16
                // = 192 and 208, so offsets 0 and 1 are the two spin poses.
                texels[i].s[0] = ((float)((i % 2 + 12) * 16)) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((float)((i % 2 + 12) * 16 + 16)) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16 + 16) / (float)Constants.enemyTextureSize.Height;
            }
        }
        #endregion
    }
}
