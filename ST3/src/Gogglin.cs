using System.Collections.Generic;
using System.Drawing;

namespace ST3
{
    /// <summary>
    /// Gogglin moves randomly and attacks the player, bouncing off walls.
    /// </summary>
    public class Gogglin : Enemy1x1, ITileWalker
    {
        /// <summary>
        /// Moving means moving randomly, Attacking means moving forward fast and bouncing off walls.
        /// </summary>
        private enum State
        {
            Moving,
            Attacking
        }
        private State state;        //state is moving or attacking
        private bool attackReady;   //Set when the Gogglin has been hit while moving
        private int wallsHit;       //Decides when to stop attacking
        private int squaresMoved;   //Decides when to stop attacking

        /// <summary>
        /// Constructor for the Gogglin moving randomly and attacking the player
        /// </summary>
        /// <param name="location">Location of the Gogglin</param>
        /// <param name="textureValue">Texture position of the enemy sprite</param>
        /// <param name="spriteValue">Collision sprite stuff</param>
        public Gogglin(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            Health = 5;
            collisionType = Collision.Enemy_One_and_One_Half_Hearts;
            giveHeart = 0.04f;
            giveStar = 0.25f;

            texture = Game.textures.enemyTexture;
            Location = new PointF(location.X, location.Y);
            startingLocation = new PointF(location.X, location.Y);
            this.spriteValue = spriteValue;
            size = new Size(16, 16);

            //Initializes texture coordinates array of size 12 and sets them up below
            texels = new Sprite.TextureCoordinates[12];
            for (int i = 0; i < 12; i++)
            {
                texels[i] = new Sprite.TextureCoordinates();
            }

            setupTextureCoordinates(textureValue);
        }

        /// <summary>
        /// Called at the start of a room: resets values
        /// </summary>
        public override void reset()
        {
            base.reset();

            Health = 5;
            state = State.Moving;
            attackReady = false;
            wallsHit = 0;
            squaresMoved = 0;
        }

        /// <summary>
        /// Moves the Gogglin
        /// </summary>
        protected override void move()
        {
            //If hit by an attack, enemy is hit 
            if (hit)
            {
                enemyHit();
            }

            //Only move if enough time is passed, if moving, and if not Hit i.e. ice frozen
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // A hit takes effect only at a square boundary, so the charge always starts from a
                // grid-aligned position.
                if (distanceMoved == 0)
                {
                    //Attack the player if attack ready is true
                    if (attackReady)
                    {
                        //Turn against the direction of the weapon that hit the Gogglin
                        if (weaponsMovingDirection == Direction.Up)
                        {
                            movingDirection = Direction.Down;
                        }
                        else if (weaponsMovingDirection == Direction.Down)
                        {
                            movingDirection = Direction.Up;
                        }
                        else if (weaponsMovingDirection == Direction.Left)
                        {
                            movingDirection = Direction.Right;
                        }
                        else if (weaponsMovingDirection == Direction.Right)
                        {
                            movingDirection = Direction.Left;
                        }

                        // Cleared before the state changes, so one hit starts one charge only.
                        attackReady = false;
                        state = State.Attacking;
                    }

                    collisionAction();
                }

                //If Moving 
                switch (state)
                {
                    case State.Moving:
                        // Walking takes 1.75 seconds per square and steps through two frames twice
                        // each square.
                        distanceMoved += desiredDistance * Game.elapsedTime / 1.75f;
                        movementValue = desiredDistance * Game.elapsedTime / 1.75f;

                        if (distanceMoved <= 8)
                        {
                            textureOffset = ((int)movingDirection * 2);
                        }
                        else if (distanceMoved > 8 && distanceMoved <= 16)
                        {
                            textureOffset = ((int)movingDirection * 2) + 1;
                        }
                        else if (distanceMoved > 16 && distanceMoved <= 24)
                        {
                            textureOffset = ((int)movingDirection * 2);
                        }
                        else
                        {
                            textureOffset = ((int)movingDirection * 2) + 1;
                        }
                        break;

                    //Else if attack mode, move faster
                    case State.Attacking:
                        // The charge moves about six times faster than walking, 3.575 against
                        // 1/1.75.
                        distanceMoved += desiredDistance * Game.elapsedTime * 3.575f;
                        movementValue = desiredDistance * Game.elapsedTime * 3.575f;

                        // Charge frames start at offset 8, one frame for each direction.
                        textureOffset = 8 + (int)movingDirection;
                        break;
                }

                //If traveled a square, stop there
                if (distanceMoved > desiredDistance)
                {
                    movementValue -= distanceMoved - desiredDistance;

                    if (collision == Collision.None)
                    {
                        changeLocation();
                    }

                    distanceMoved = 0;
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);
                    snapToGrid();
                }

                //Else still moving towards next square
                else if (collision == Collision.None)
                {
                    changeLocation();
                }
            }
        }

        /// <summary>
        /// The Gogglin goes into attack mode if hit while moving. This is called from CollisionDetector.
        /// </summary>
        /// <param name="damage">Amount of damage enemy has been hit with</param>
        /// <param name="weaponsMovingDirection">Direction of the weapon</param>
        /// <param name="attacker">Player who attacked</param>
        public override void Hit(float damage, Direction weaponsMovingDirection, Player attacker)
        {
            base.Hit(damage, weaponsMovingDirection, attacker);

            // Hits taken during a charge do not queue another charge.
            if (state == State.Moving)
            {
                attackReady = true;
            }
        }

        /// <summary>
        /// Actions to do when Gogglin encounters an object
        /// </summary>
        protected override void collisionAction()
        {
            //If moving, go in a random direction
            if (state == State.Moving)
            {
                checkAllCollisions();
                List<Direction> validMoves = new List<Direction>();

                //Removes the current direction if it is blocked, so the Gogglin won't walk in place against the wall
                for (int i = 0; i < 4; i++)
                {
                    // The current direction stays in the list only when it is free, so a blocked
                    // enemy never picks it again.
                    if (collision == Collision.None || i != (int)movingDirection)
                    {
                        validMoves.Add((Direction)i);
                    }
                }

                //1 in 4 chance to change direction when the way ahead is free
                int stall = Game.Random(4);

                //If blocked, or by chance, choose a new random direction
                if (collision != Collision.None || stall == 0)
                {
                    int num = Game.Random(validMoves.Count);
                    movingDirection = validMoves[num];
                    checkAllCollisions();

                    //Retries until a valid direction is chosen, or no directions remain
                    while (collision != Collision.None)
                    {
                        if (validMoves.Count != 0)
                        {
                            validMoves[num] = validMoves[validMoves.Count - 1];
                            validMoves.RemoveAt(validMoves.Count - 1);

                            if (validMoves.Count != 0)
                            {
                                num = Game.Random(validMoves.Count);
                                movingDirection = validMoves[num];
                                checkAllCollisions();
                            }
                        }
                        else
                        {
                            // With every direction blocked the enemy keeps its last direction and
                            // does not move, because changeLocation runs only when nothing
                            // collides.
                            break;
                        }
                    }
                }
            }

            //Else if attacking, bounce off walls three times and then move three squares and then stop
            else if (state == State.Attacking)
            {
                checkAllCollisions();

                // Squares are counted only after the third wall bounce, so the charge ends three
                // squares after that bounce.
                if (wallsHit >= 3)
                {
                    squaresMoved += 1;

                    if (squaresMoved == 3)
                    {
                        state = State.Moving;
                        wallsHit = 0;
                        squaresMoved = 0;
                    }
                }

                // A bounce reverses direction; this move does not go ahead because collision is
                // still set.
                if (collision != Collision.None)
                {
                    switch (movingDirection)
                    {
                        case Direction.Up: movingDirection = Direction.Down; break;
                        case Direction.Down: movingDirection = Direction.Up; break;
                        case Direction.Left: movingDirection = Direction.Right; break;
                        case Direction.Right: movingDirection = Direction.Left; break;
                        case Direction.UpperLeft: movingDirection = Direction.LowerRight; break;
                        case Direction.UpperRight: movingDirection = Direction.LowerLeft; break;
                        case Direction.LowerLeft: movingDirection = Direction.UpperRight; break;
                        case Direction.LowerRight: movingDirection = Direction.UpperLeft; break;
                    }

                    wallsHit++;
                }
            }
        }
	
        /// <summary>
        /// Creates the texture coordinates
        /// </summary>
        /// <param name="textureValue">Texture coordinate position of the enemy sprite</param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            switch ((Direction)Game.Random(4))
            {
                case Direction.Up: textureOffset = 0; movingDirection = Direction.Up; break;
                case Direction.Down: textureOffset = 2; movingDirection = Direction.Down; break;
                case Direction.Left: textureOffset = 4; movingDirection = Direction.Left; break;
                case Direction.Right: textureOffset = 6; movingDirection = Direction.Right; break;
            }

            //Sets the texture coordinates, 3 groups of 4 (3x4 = 12 or texel array length)
            for (int i = 0; i < 12; i++)
            {
                texels[i].s[0] = ((float)((i + 16) * 16.0f) / (float)Constants.enemyTextureSize.Width);
                texels[i].t[0] = ((float)(Constants.enemyTextureSize.Height - (int)textureValue * 16) / (float)Constants.enemyTextureSize.Height);
                texels[i].s[1] = ((float)((i + 16) * 16.0f + 16.0f) / (float)Constants.enemyTextureSize.Width);
                texels[i].t[1] = ((float)(Constants.enemyTextureSize.Height - (int)textureValue * 16 + 16.0f) / (float)Constants.enemyTextureSize.Height);
            }
        }
    }
}
