/*
 * Moves a 32 by 32 enemy in two-square hops. Each time squaresMoved wraps from 2 back to 1, it
 * picks a random heading other than the current one, and collisionAction rerolls the heading
 * whenever it faces a wall. At the start of each hop there is a 3 in 4 chance of arming a volley
 * of up to three projectiles at the target: one midway through the first square and two in the
 * second. distanceMoved tracks progress within a square and returns to 0 at each square boundary.
 * That zero is the signal for every per-square decision.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ST3
{
    public class JetPackJumperSilver : Enemy2x2, IFlying
    {

        /// <summary>
        /// Cycles 1, 2, 1, 2 to record which square of the current hop is being flown. It is 0 only
        /// before the first square.
        /// </summary>
        int squaresMoved;
        /// <summary>
        /// Decided once per hop at square 1. Gates every shot in the volley.
        /// </summary>
        bool shootProjectile;
        /// <summary>
        /// One flag per shot point in a hop (midway through square 1, then the start and middle of
        /// square 2), so each shot fires only once.
        /// </summary>
        bool[] shotFired = new bool[3];




        #region Constructors

        /// <summary>
        /// constructor which wraps the base constructor which passes 
        /// the necessary parameters down to the Entity constructor.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="textureValue"></param>
        public JetPackJumperSilver(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 24;
            collisionType = Collision.Enemy_Two_and_One_Half_Hearts;
            giveHeart = 0.0f;
            giveStar = 0.0f;
        }

        #endregion


        #region Abstract Method Definitions
        public override void reset()
        {
            base.reset();
            Health = 24;
            // Random starting heading from the values 0 to 3.
            movingDirection = (Direction)Game.Random(4);

            squaresMoved = 0;
            shootProjectile = false;
            shotFired[0] = shotFired[1] = shotFired[2] = false;
        }

        /// <summary>
        /// Jet Pack Jumper Silver moving action in the X and Y directions.
        /// Jet Pack Jumper Silver bounces twice randomly in four directions
        /// and may or may not shoot out up to three projectiles.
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


                // Per-square decisions happen only when a new square begins.
                if (distanceMoved == 0)
                {
                    // changing direction
                    if (squaresMoved == 2)
                    {
                        // The candidates are the values 0 to 3 minus the current heading, so the
                        // new hop does not repeat it. For example, from value 1 the choices are 0,
                        // 2 and 3.
                        List<Direction> pickList = new List<Direction>();
                        for (int i = 0; i < 4; i++)
                        {
                            if (i != (int)movingDirection)
                            {
                                pickList.Add((Direction)i);
                            }
                        }
                        int index = Game.Random(pickList.Count);
                        this.movingDirection = pickList[index];
                        // Set straight to 1 rather than incremented, because the change of heading
                        // itself starts the new hop.
                        squaresMoved = 1;
                    }
                    else
                    {
                        squaresMoved += 1;
                    }

                    if (squaresMoved == 1)
                    {
                        // Game.Random(4) below 3 arms the volley. The flags are cleared and
                        // AcquireTarget(null) refreshes Target for this hop.
                        if (Game.Random(4) < 3)
                        {
                            shootProjectile = true;
                            shotFired[0] = shotFired[1] = shotFired[2] = false;
                            AcquireTarget(null);
                        }
                        else
                        {
                            shootProjectile = false;
                        }
                    }

                    // Runs after any change of heading, so collision reflects the direction this
                    // square will actually use.
                    this.collisionAction();
                }

                // Move one square
                distanceMoved += desiredDistance * Game.elapsedTime / 1.8f;
                // One square per 1.8 time units. movementValue is this frame's step.
                movementValue = desiredDistance * Game.elapsedTime / 1.8f;

                if (distanceMoved > desiredDistance)
                {
                    // Removes the overshoot so the square ends exactly desiredDistance from where
                    // it began.
                    movementValue = movementValue - (distanceMoved - desiredDistance);

                    // Only walls stop its flight. Other collision types do not block it.
                    if (collision != Collision.Wall)
                    {
                        changeLocation();
                    }
                    distanceMoved = 0;
                    // Adding 0.1 before truncating turns values just under a whole number into
                    // that number, for example 31.95 into 32, before snapToGrid.
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);
                    snapToGrid();
                }
                else
                {
                    if (collision != Collision.Wall)
                    {
                        changeLocation();
                    }

                }


                // Configure animations such that they are correct.
                // Different animations for shorter flights than longer ones.
                if (squaresMoved == 1)
                {
                    // The first square of a hop uses frames 6, 7, 4 and 5 in 8-unit quarters. The
                    // second square uses frames 0 to 3.
                    if (distanceMoved <= 8)
                    {
                        textureOffset = 0 + 6;
                    }
                    else if (distanceMoved <= 16)
                    {
                        textureOffset = 1 + 6;
                    }
                    else if (distanceMoved <= 24)
                    {
                        textureOffset = 4;
                    }
                    else
                    {
                        textureOffset = 5;
                    }


                    if (shootProjectile)
                    {
                        // make one bullet in the middle
                        if (distanceMoved >= 16)
                        {
                            // The flag keeps the >= 16 test from firing again on later frames of
                            // the square.
                            if (shotFired[0] == false)
                            {
                                shotFired[0] = true;
                                // Spawns 24 units right and down from Location, given Target. No
                                // sound is played here.
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8 + 16, this.Location.Y + 8 + 16), Projectile.ProjectileType.JetPackJumperSilver, new PointF(0, 0), Target));
                            }

                        }
                    }

                }
                else
                {
                    if (distanceMoved <= 8)
                    {
                        textureOffset = 0;
                    }
                    else if (distanceMoved <= 16)
                    {
                        textureOffset = 1;
                    }
                    else if (distanceMoved <= 24)
                    {
                        textureOffset = 2;
                    }
                    else
                    {
                        textureOffset = 3;
                    }

                    if (shootProjectile)
                    {
                        // initial burst
                        if (distanceMoved >= 0)
                        {
                            // distanceMoved >= 0 always holds, so this shot fires on the first
                            // frame of the second square.
                            if (shotFired[1] == false)
                            {
                                shotFired[1] = true;
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8 + 16, this.Location.Y + 8 + 16), Projectile.ProjectileType.JetPackJumperSilver, new PointF(0, 0), Target));
                            }

                        }
                        // second burst
                        if (distanceMoved >= 16)
                        {
                            // Second shot of square 2, once distanceMoved reaches its midpoint of
                            // 16.
                            if (shotFired[2] == false)
                            {
                                shotFired[2] = true;
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8 + 16, this.Location.Y + 8 + 16), Projectile.ProjectileType.JetPackJumperSilver, new PointF(0, 0), Target));
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Jet Pack Jumper collision.
        /// 
        /// Jet Pack Jumper Silver colliding with a wall picks a new random direction.
        /// </summary>
        protected override void collisionAction()
        {
            // Checks the current heading first. Only a wall triggers rerouting.
            checkAllCollisions();

            if (collision == Collision.Wall)
            {
                List<Direction> pickList = new List<Direction>();
                for (int i = 0; i < 4; i++)
                {
                    if (i != (int)movingDirection)
                    {
                        pickList.Add((Direction)i);
                    }
                }
                // Picks a random remaining candidate rather than trying them in a fixed order.
                int index = Game.Random(pickList.Count);
                this.movingDirection = pickList[index];
                checkAllCollisions();

                // hit one of the walls
                while (collision == Collision.Wall && pickList.Count != 0)
                {
                    // Swap-remove: the blocked candidate is overwritten by the last entry and the
                    // last slot is dropped. For example, [A, B, C] with B blocked becomes [A, C].
                    pickList[index] = pickList[pickList.Count - 1];
                    pickList.RemoveAt(pickList.Count - 1);
                    // we're surrounded, no moving
                    if (pickList.Count == 0)
                    {
                        // Every candidate is blocked, so it does not move. The loop ends because
                        // the list is empty, even though collision is still Wall.
                        this.movingDirection = Direction.None;
                    }
                    else
                    {
                        index = Game.Random(pickList.Count);
                        this.movingDirection = pickList[index];
                        this.checkAllCollisions();
                    }
                }


            }
        }

        /// <summary>
        /// Sets up the correct texture coordinates for this texture
        /// </summary>
        /// <param name="textureValue"></param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Starting frame 6 matches the first-square animation.
            textureOffset = 6;
            movingDirection = (Direction)Game.Random(4);
            for (int i = 0; i < 8; i++)
            {
                // Same 32-unit frame layout as the gold jumper, starting at x = 128.
                texels[i].s[0] = ((float)((i + 4) * 32)) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((float)((i + 4) * 32 + 32)) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16 + 32) / (float)Constants.enemyTextureSize.Height;
            }
        }

        #endregion
    }


}
