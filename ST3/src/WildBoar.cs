using System;
using System.Collections.Generic;
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
    public class WildBoar : Enemy1x1
    {
        public enum State : int
        {
            Moving,
            MoveOverOneSquare,
            Stall,
            Attacking
        }

        // specific variables
        State state;



        #region Constructors

        /// <summary>
        /// constructor which wraps the base constructor which passes 
        /// the necessary parameters down to the Entity constructor.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="textureValue"></param>
        public WildBoar(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2;
            collisionType = Collision.Enemy_Half_Heart;
            giveHeart = 0.04f;
            giveStar = 0.2f;

            // Set a random initial moving direction of the enemy.
            this.movingDirection = (Direction)Game.Random(4);

        }
        #endregion

        #region Abstract Function Definitions
        public override void reset()
        {
            base.reset();
            Health = 2;
            this.movingDirection = (Direction)Game.Random(4);

            state = State.Moving;
        }

        /// <summary>
        /// Wild Boar moving action in the X and Y directions.
        /// Wild Boar moves one square at a time and stalls in between.
        /// When the player is in the same row or column, the wild boar
        /// charges towards the player at a higher speed.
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

                if (state == State.Moving || state == State.Stall || state == State.Attacking)
                {
                    // do these only when the distance moved is 0, aka switching of action
                    if (distanceMoved == 0)
                    {
                        // Change direction on collision, and if collision didn't change direction
                        // do an action towards the player (if the player is in the same row or column).
                        if (state != State.Attacking)
                        {
                            // The row match compares the bounding box exactly, so the boar charges
                            // only when it is grid-aligned with the target.
                            if (Target.boundingBox.min.Y == this.boundingBox.min.Y)
                            {
                                // moving right
                                if (Target.Location.X > this.Location.X)
                                {
                                    this.movingDirection = Direction.Right;
                                }
                                // moving left
                                else if (Target.Location.X < this.Location.X)
                                {
                                    this.movingDirection = Direction.Left;
                                }
                                // The state changes to attacking even when the X positions are
                                // equal and the direction is left unchanged.
                                this.state = State.Attacking;
                            }
                            // on same column, alpha same X, beta changing Y
                            else if (Target.boundingBox.min.X == this.boundingBox.min.X)
                            {
                                // moving up
                                if (Target.Location.Y > this.Location.Y)
                                {
                                    this.movingDirection = Direction.Up;
                                }
                                // moving down
                                else if (Target.Location.Y < this.Location.Y)
                                {
                                    this.movingDirection = Direction.Down;
                                }
                                this.state = State.Attacking;
                            }
                        }


                        // Change direction on collision
                        checkAllCollisions();
                        if (collision != Collision.None)
                        {
                            collisionAction();
                        }

                    }
                }

                // Move one square, faster when attacking
                if (state == State.Moving || state == State.Attacking)
                {
                    // Seconds per square: 1.05 while walking and 0.85 while charging.
                    float timePerSquare = 1.05f;
                    if (state == State.Attacking)
                    {
                        timePerSquare = 0.85f;
                    }
                    distanceMoved += desiredDistance * Game.elapsedTime / timePerSquare;
                    movementValue = desiredDistance * Game.elapsedTime / timePerSquare;

                    if (distanceMoved > desiredDistance)
                    {
                        // The overshoot is trimmed so the last step ends exactly on the square.
                        movementValue = movementValue - (distanceMoved - desiredDistance);

                        if ((collision == Collision.None) && (!onTile))
                        {
                            changeLocation();
                        }
                        distanceMoved = 0;
                        // A charge keeps going square after square, and only walking drops into a
                        // stall.
                        if (state == State.Moving)
                        {
                            state = State.Stall;
                        }
                        // Adding 0.1 before truncating keeps float error such as 31.9999 from
                        // rounding down a whole pixel before snapToGrid.
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);
                        snapToGrid();

                        checkAllCollisions();
                        if (collision != Collision.None)
                        {
                            collisionAction();
                        }
                    }
                    else
                    {
                        if ((collision == Collision.None) && (!onTile))
                        {
                            changeLocation();
                        }

                    }
                }

                if (state == State.MoveOverOneSquare)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f;
                    movementValue = desiredDistance * Game.elapsedTime / 1.05f;
                    if (distanceMoved > desiredDistance)
                    {
                        movementValue = movementValue - (distanceMoved - desiredDistance);

                        if ((collision == Collision.None) && (!onTile))
                        {
                            changeLocation();
                        }
                        distanceMoved = 0;

                        state = State.Stall;
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);
                        snapToGrid();
                    }
                    else
                    {
                        if ((collision == Collision.None) && (!onTile))
                        {
                            changeLocation();
                        }
                    }
                }

                if (state == State.Stall)
                {
                    // The stall lasts about 1.9 seconds, measured in the same distanceMoved units
                    // as movement.
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.9f;
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                        snapToGrid();
                        state = State.Moving;
                        checkAllCollisions();
                        // collisionAction runs even without a collision, so each stall ends with a
                        // new random direction.
                        collisionAction();
                    }
                }

                // Configure animations such that they are correct
                if (movingDirection != Direction.None)
                {
                    // Two poses for each direction, swapping at the halfway point of 16.
                    if (distanceMoved <= 16)
                    {
                        textureOffset = ((int)movingDirection * 2);
                    }
                    else
                    {
                        textureOffset = ((int)movingDirection * 2 + 1);
                    }
                }
                else
                {
                    if (distanceMoved <= 16)
                    {
                        textureOffset = 2;
                    }
                    else
                    {
                        textureOffset = 3;
                    }
                }



            }
        }


        /// <summary>
        /// Wild Boar action upon collision.
        /// 
        /// Wild Boar picks a random direction that is not blocked.
        /// </summary>
        protected override void collisionAction()
        {
            // if collisin is wall, jump one square before continuing
            if (collision != Collision.None)
            {
                // A charge that hits something becomes a one-square sidestep rather than stopping.
                if (state == State.Attacking)
                {
                    this.state = State.MoveOverOneSquare;
                }
            }

            List<Direction> pickList = new List<Direction>();
            for (int i = 0; i < 4; i++)
            {
                pickList.Add((Direction)i);
            }


            // The sidestep leaves out both the current direction and its reverse, so only the two
            // perpendicular directions remain.
            if (state == State.MoveOverOneSquare)
            {
                pickList.Remove(this.movingDirection);
                if (movingDirection == Direction.Up)
                {
                    pickList.Remove(Direction.Down);
                }
                else if (movingDirection == Direction.Down)
                {
                    pickList.Remove(Direction.Up);
                }
                else if (movingDirection == Direction.Left)
                {
                    pickList.Remove(Direction.Right);
                }
                else if (movingDirection == Direction.Right)
                {
                    pickList.Remove(Direction.Left);
                }
            }


            // Choose a direction
            int index = Game.Random(pickList.Count);
            this.movingDirection = pickList[index];
            checkAllCollisions();

            // hit one of the walls
            while (collision != Collision.None && pickList.Count != 0)
            {
                // The tried entry is swapped with the last one and removed, so each direction is
                // tried at most once.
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
                    // With every direction blocked the boar stays still until a later check frees
                    // it.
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
            // two poses for each of the four moving directions
            for (int i = 0; i < 8; i++)
            {
                // Eight frames from the 16-pixel columns 0 to 7, two per direction.
                this.texels[i].s[0] = (float)(i) * 16 / (float)Constants.enemyTextureSize.Width;
                this.texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16) / (float)Constants.enemyTextureSize.Height;
                this.texels[i].s[1] = (((float)i) * 16 + 16) / (float)Constants.enemyTextureSize.Width;
                this.texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16 + 16) / (float)Constants.enemyTextureSize.Height;
            }

        }

        #endregion
    }
}
