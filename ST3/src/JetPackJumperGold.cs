/*
 * Drives a 32 by 32 enemy through a four-state cycle. While Moving it hops one grid square at a
 * time toward the target's column and reroutes around blocked squares in collisionAction. Once its
 * X equals the target's X it switches to FlyingDown. While flying it stops only at walls and fires
 * one projectile at the start of each square. On reaching a wall it stalls for one square's time,
 * then flies back up until another wall returns it to Moving. move runs every frame but calls
 * collisionAction only when a square begins (distanceMoved is 0), so the collision found there is
 * reused for the rest of that square.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


namespace ST3
{
    public class JetPackJumperGold : Enemy2x2, ITileWalker
    {
        // specific variables
        public enum State : int
        {
            /// <summary>
            /// Value 0 is the default, so a new instance starts in the hopping state even before
            /// reset runs.
            /// </summary>
            Moving,
            FlyingDown,
            /// <summary>
            /// Pause after the downward flight meets a wall. It lasts one square's worth of time
            /// before FlyingUp begins.
            /// </summary>
            FlyStall,
            FlyingUp
        }

        /// <summary>
        /// Both move and collisionAction read and change this. What collisionAction does depends
        /// entirely on it.
        /// </summary>
        State state;


        #region Constructors

        /// <summary>
        /// constructor which wraps the base constructor which passes 
        /// the necessary parameters down to the Entity constructor.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="textureValue"></param>
        public JetPackJumperGold(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 64;
            collisionType = Collision.Enemy_Five_Hearts;
            giveHeart = 0.0f;
            giveStar = 0.0f;
            
        }

        #endregion


        #region Abstract Method Definitions
        public override void reset()
        {
            // base.reset runs first, so the health and state written below are the values that
            // stay.
            base.reset();
            Health = 64;
            state = State.Moving;
        }

        /// <summary>
        /// JetPackJumperGold moving action in the X and Y directions.
        /// JetPackJumperGold will always try his best to land on a square
        /// aligned with the player before flying down and up again,
        /// shooting a projectile on every square of the flight.
        /// 
        /// JetPackJumperGold is the most intelligent of the JetPackJumpers as he
        /// has to recognize slightly more stimuli than he has to react.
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

                // distanceMoved is 0 only when a square begins, so collision checks and rerouting
                // happen once per square rather than every frame.
                if ((distanceMoved == 0))
                {
                    collisionAction();
                }
                if (state == State.Moving)
                {

                    // do the following if we haven't moved since last turn
                    // alpha tracking the player in the same row
                    // process happens when the enemy starts up or after a stall.
                    if (distanceMoved == 0)
                    {
                        // Kept so that a change of heading below can trigger a second collision
                        // check for the new direction.
                        Direction oldDir = this.movingDirection;
                        // prime it for moving alpha
                        if (Target.Location.X > this.Location.X)
                        {
                            this.movingDirection = Direction.Right;
                        }
                        else if (Target.Location.X < this.Location.X)
                        {
                            this.movingDirection = Direction.Left;
                        }
                        else if (Target.Location.X == this.Location.X)
                        {
                            // Already in the target's column. The X-equality check after this
                            // block then starts the flight.
                            this.movingDirection = Direction.Down;
                        }

                        // When Game.Random(15) returns 0 it heads Down whatever the target's
                        // position, which varies its path.
                        if (Game.Random(15) == 0)
                        {
                            this.movingDirection = Direction.Down;
                        }

                        // we have some miracle situation here, where the
                        // gold jetpack hops against a wall, which causes
                        // direction change towards and into the player.
                        if (oldDir != this.movingDirection)
                        {
                            // collision was computed for oldDir when the square began, so it is
                            // recomputed for the new heading before changeLocation relies on it.
                            collisionAction();
                        }
                    }
                    // This is checked on every Moving frame, not only when a square begins. Exact
                    // X equality switches to FlyingDown and zeroes distanceMoved, abandoning any
                    // partial hop.
                    if (Target.Location.X == this.Location.X)
                    {
                        this.state = State.FlyingDown;
                        this.movingDirection = Direction.Down;
                        this.distanceMoved = 0;
                        // Runs the FlyingDown branch of collisionAction at once. A wall directly
                        // below therefore turns this into FlyStall before any projectile is fired.
                        collisionAction();
                    }
                }



                // jump one square towards the player
                if (state == State.Moving)
                {
                    // The divisor 1.3 means one square takes 1.3 units of Game.elapsedTime. For
                    // example, an elapsedTime of 0.1 adds desiredDistance / 13 per frame, so the
                    // square is passed after about 14 frames.
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.3f;
                    movementValue = desiredDistance * Game.elapsedTime / 1.3f;
                    if (distanceMoved > desiredDistance)
                    {
                        // Trims the overshoot so the total movement for the square equals
                        // desiredDistance. If distanceMoved reached desiredDistance + 3, this
                        // frame's movementValue is cut by 3.
                        movementValue = movementValue - (distanceMoved - desiredDistance);

                        // Any collision keeps the enemy in place, but distanceMoved keeps running,
                        // so the hop's time passes without movement.
                        if (collision == Collision.None)
                        {
                            changeLocation();
                        }
                        distanceMoved = 0;

                        // Adding 0.1 before truncating lifts values just under a whole number:
                        // 47.95 becomes 48, while 47.8 stays 47. snapToGrid is then called on the
                        // result.
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);
                        snapToGrid();

                    }
                    else
                    {
                        if (collision == Collision.None)
                        {
                            changeLocation();
                        }

                    }
                }

                // Flight stops only for Wall. Every other collision type is ignored and
                // changeLocation still runs.
                if (state == State.FlyingDown || state == State.FlyingUp)
                {
                    if (distanceMoved == 0)
                    {
                        // distanceMoved is 0 only on the first frame of each flown square, which
                        // gives one projectile per square. It spawns 8 + 16 = 24 units right and
                        // down from Location and is given Target.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8 + 16, this.Location.Y + 8 + 16), Projectile.ProjectileType.JetPackJumperGold, new PointF(0, 0), Target));
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);
                    }
                    // Flight is faster than hopping: one square per 0.95 time units.
                    distanceMoved += desiredDistance * Game.elapsedTime / 0.95f;
                    movementValue = desiredDistance * Game.elapsedTime / 0.95f;
                    if (distanceMoved > desiredDistance)
                    {
                        movementValue = movementValue - (distanceMoved - desiredDistance);

                        if (collision != Collision.Wall)
                        {
                            changeLocation();
                        }
                        distanceMoved = 0;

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
                }

                // The stall uses distanceMoved purely as a timer (divisor 1.0). It sets no
                // movementValue and never calls changeLocation.
                if (state == State.FlyStall)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.0f;
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;

                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);
                        // FlyingUp starts with distanceMoved at 0, so the next frame fires the
                        // first projectile of the climb.
                        this.state = State.FlyingUp;
                        this.movingDirection = Direction.Up;
                    }
                }


                // Configure animations such that they are correct
                if (movingDirection != Direction.None)
                {
                    // Hopping frames come in pairs per direction: movingDirection * 2, plus 1 once
                    // distanceMoved passes 16.
                    if (state == State.Moving)
                    {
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
                        // Flying and stalling show frames 0 and 1 whatever the direction.
                        if (distanceMoved <= 16)
                        {
                            textureOffset = (0);
                        }
                        else
                        {
                            textureOffset = (1);
                        }
                    }
                }
                else
                {
                    // When collisionAction has boxed it in (movingDirection None), it falls back
                    // to frames 2 and 3.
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
        /// JetPackJumperGold collision.
        /// 
        /// JetPackJumperGold colliding with a wall attempts to move towards the player.
        /// </summary>
        protected override void collisionAction()
        {
            // Only the Moving state reroutes. The flying states just watch for a wall that
            // advances the cycle.
            if (state == State.Moving)
            {

                // all states ignore collision until they are done "flying"
                checkAllCollisions();
                if (collision != Collision.None)
                {
                    // Candidates are listed in order of preference. When hopping sideways, Down
                    // comes first and then the reverse direction. When heading Down, the side
                    // toward the target comes first.
                    List<Direction> pickList = new List<Direction>();
                    if (movingDirection == Direction.Left)
                    {
                        pickList.Add(Direction.Down);
                        pickList.Add(Direction.Right);

                    }
                    else if (movingDirection == Direction.Right)
                    {
                        pickList.Add(Direction.Down);
                        pickList.Add(Direction.Left);
                    }
                    else if (movingDirection == Direction.Down)
                    {
                        // If the target shares this X, neither branch adds anything and the list
                        // stays empty, which leads to Direction.None below.
                        if (Target.Location.X > this.Location.X)
                        {
                            pickList.Add(Direction.Right);
                            pickList.Add(Direction.Left);
                        }
                        else if (Target.Location.X < this.Location.X)
                        {
                            pickList.Add(Direction.Left);
                            pickList.Add(Direction.Right);
                        }
                    }

                    // hit one of the walls
                    if (pickList.Count > 0)
                    {
                        this.movingDirection = pickList[0];
                        this.checkAllCollisions();

                        // Tries the candidates in order and re-runs checkAllCollisions for each
                        // one. Any collision other than None counts as blocked.
                        while (collision != Collision.None)
                        {
                            pickList.RemoveAt(0);
                            // we're surrounded, no moving
                            if (pickList.Count == 0)
                            {
                                this.movingDirection = Direction.None;
                                break;
                            }
                            else
                            {
                                this.movingDirection = pickList[0];
                                this.checkAllCollisions();
                            }
                        }
                    }
                    else
                    {
                        this.movingDirection = Direction.None;
                    }

                }
            }

            // if currently flying down, increment fly status.
            else if (state == State.FlyingDown)
            {
                checkAllCollisions();
                // Meeting a wall while descending ends the dive, and move then runs the FlyStall
                // timer.
                if (collision == Collision.Wall)
                {
                    this.state = State.FlyStall;
                }
            }
            // if currently flying up, increment fly status.
            else if (state == State.FlyingUp)
            {
                checkAllCollisions();
                if (collision == Collision.Wall)
                {
                    // The climb ends at the next wall, and Moving logic resumes from the next
                    // square start.
                    this.state = State.Moving;
                }
            }
        }

        /// <summary>
        /// Sets up the correct texture coordinates for this texture
        /// </summary>
        /// <param name="textureValue"></param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Starting pose is frame 2, facing Down, before the first move.
            textureOffset = 2;
            movingDirection = Direction.Down;
            for (int i = 0; i < 8; i++)
            {
                // Eight frames, each 32 units wide, sit side by side from x = (0 + 4) * 32 = 128.
                // For example, frame 1 spans 160 to 192. Dividing by the texture width gives
                // coordinates from 0 to 1.
                texels[i].s[0] = ((float)((i + 4) * 32)) / (float)Constants.enemyTextureSize.Width;
                // t spans from Height - textureValue * 16 up to 32 units above that, each divided
                // by the texture height.
                texels[i].t[0] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((float)((i + 4) * 32 + 32)) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * 16 + 32) / (float)Constants.enemyTextureSize.Height;
            }


        }

        #endregion
    }
}
