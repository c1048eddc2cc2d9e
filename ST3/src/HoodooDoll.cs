/*
 * Drives a 2x2 enemy that walks tile by tile toward its target. Whenever it lines up exactly with
 * the target on either axis, it stops, spins in place and launches four projectiles. move advances
 * the walk every frame and calls collisionAction at the start of each tile; collisionAction picks
 * the next direction and may start a spin. move then plays the spin out by turning the facing a
 * quarter step every 0.1 of elapsed time. The state, spinning and nextMovingDirection fields pass
 * control between the two methods, and setupTextureCoordinates picks a random starting facing and
 * lays out eight frames.
 */
namespace ST3
{
    using System.Collections.Generic;
    using System.Drawing;
    using Tao.OpenGl;

    public class HoodooDoll : Enemy2x2, ITileWalker
    {
        /// <summary>
        /// Moving steps a tile at a time. Spinning holds position and rotates until enough turns
        /// have passed and the facing is back on the stored direction.
        /// </summary>
        public enum State
        {
            Moving,
            Spinning
        }

        private State state;
        /// <summary>
        /// Elapsed time since the last quarter turn; it is zeroed each time it passes 0.1.
        /// </summary>
        private float spinTime;
        /// <summary>
        /// Counts turns in quarters of a revolution: each turn adds 0.25, so it reaches 4 after 16
        /// turns, which is four full revolutions.
        /// </summary>
        private float spinCount;
        /// <summary>
        /// Set when a spin starts and cleared by move only once the state is Moving again. So the
        /// first collisionAction after a spin is skipped, and the doll walks one tile in its stored
        /// direction before it can re-aim or spin again. Without this it could start a new spin at
        /// once while still aligned with the target.
        /// </summary>
        private bool spinning;
        /// <summary>
        /// Direction chosen just before the spin began; the spin can only end when the facing comes
        /// back round to it.
        /// </summary>
        private Direction nextMovingDirection;

        public HoodooDoll(PointF location, TextureValue textureValue, SpriteValue spriteValue) :
            base(location, textureValue, spriteValue)
        {
            // Starting values; reset puts the same health of 27 back.
            this.Health = 27;
            this.collisionType = Collision.Enemy_Eleven_Hearts;
            this.giveHeart = 0.08f;
            this.giveStar = 0.2f;
        }

        #region public 

        #region variables
        #endregion

        #region methods
        public override void reset()
        {
            base.reset();
            // Health is set again after base.reset so a reset doll starts with 27, like a new one.
            this.Health = 27;
        }
        #endregion

        #endregion

        #region private 

        #region variables
        #endregion

        #region methods

        // move the boundingBox of the enemy
        protected override void move()
        {
            // stop movement when the enemy is showing the pain sprite
            if (this.hit)
            {
                this.enemyHit();
            }

            // Nothing moves or animates until stallTime has reached MAX_STALL_TIME, and a doll
            // whose health is gone stays still.
            if (this.stallTime >= MAX_STALL_TIME && this.Health > 0)
            {
                // distanceMoved is zero only at the start of a tile, so direction choice and the
                // spin check run once per tile rather than every frame.
                if (this.distanceMoved == 0)
                {
                    this.collisionAction();
                }

                // Dividing by 1.8 makes one tile of desiredDistance take 1.8 units of elapsed
                // time. distanceMoved keeps growing even while spinning, so tile cycles still end
                // and re-snap during a spin.
                this.distanceMoved += this.desiredDistance * Game.elapsedTime / 1.8f;
                this.movementValue = desiredDistance * Game.elapsedTime / 1.8f;

                // Spinning zeroes this frame's step so the doll turns on the spot.
                if (this.state == State.Spinning)
                {
                    movementValue = 0;
                    this.spinTime += Game.elapsedTime;
                    // One quarter turn every 0.1: Up to Right, Right to Down, Down to Left, Left
                    // to Up.
                    if (this.spinTime > 0.1f)
                    {
                        this.spinCount += 0.25f;
                        switch (movingDirection)
                        {
                            case Direction.Up:
                                movingDirection = Direction.Right;
                                break;
                            case Direction.Down:
                                movingDirection = Direction.Left;
                                break;
                            case Direction.Left:
                                movingDirection = Direction.Up;
                                break;
                            case Direction.Right:
                                movingDirection = Direction.Down;
                                break;
                        }

                        // Four turns bring the facing back to where it started. After 16 turns it
                        // therefore equals nextMovingDirection, which was the facing when the spin
                        // began, so the spin ends on the 16th turn. A facing of None is left
                        // unchanged by the switch and matches too. Walking then restarts from
                        // distance 0.
                        if (this.spinCount >= 4 && movingDirection == this.nextMovingDirection)
                        {
                            this.spinCount = 0;
                            this.state = State.Moving;
                            this.distanceMoved = 0;
                        }

                        this.spinTime = 0;
                    }
                }
                else
                {
                    spinning = false;
                }

                // Tile finished: the overshoot past desiredDistance is taken off this frame's step
                // so the doll stops on the tile edge rather than past it.
                if (this.distanceMoved > this.desiredDistance)
                {
                    // While spinning movementValue is already zero, so trimming would make it
                    // negative; the guard skips it and changeLocation gets a zero step.
                    if (movementValue != 0)
                    {
                        this.movementValue -= this.distanceMoved - this.desiredDistance;
                    }

                    if (this.collision == Collision.None)
                    {
                        this.changeLocation();
                    }

                    this.distanceMoved = 0;
                    // Adding 0.1 before truncating absorbs float error, e.g. 63.95 becomes 64
                    // instead of 63.
                    this.Location.X = (int)(this.Location.X + 0.1f);
                    this.Location.Y = (int)(this.Location.Y + 0.1f);

                    this.snapToGrid();
                }
                else if (this.collision == Collision.None)
                {
                    this.changeLocation();
                }

                // The frame index is the direction value times two. None borrows direction value 1
                // so the offset still points at a real frame.
                int currentMovingDirection = (int)this.movingDirection;

                if (this.movingDirection == Direction.None)
                {
                    currentMovingDirection = 1;
                }

                if (this.state == State.Moving)
                {
                    // While walking, the second frame of the direction is shown once more than 16
                    // units of the tile are covered. While spinning only the first frame is used,
                    // so the changing facing alone animates the turn.
                    if (distanceMoved <= 16)
                    {
                        textureOffset = currentMovingDirection * 2;
                    }
                    else
                    {
                        textureOffset = currentMovingDirection * 2 + 1;
                    }
                }
                else
                {
                    textureOffset = currentMovingDirection * 2;
                }


            }
        }

        protected override void collisionAction()
        {
            // A doll that is spinning, or has only just finished a spin, keeps its direction.
            if (this.state == State.Moving && !this.spinning)
            {
                // The path is only re-chosen when the doll is blocked or when its box shares the X
                // or Y minimum with the target's box; otherwise the current direction is kept.
                if (this.collision != Collision.None || Target.boundingBox.min.X == this.boundingBox.min.X || Target.boundingBox.min.Y == this.boundingBox.min.Y)
                {
                    PointF distance = new PointF();
                    // Gaps use truncated integer coordinates on both sides.
                    distance.X = System.Math.Abs((int)Location.X - (int)Target.boundingBox.min.X);
                    distance.Y = System.Math.Abs((int)Location.Y - (int)Target.boundingBox.min.Y);

                    List<Direction> directionList = new List<Direction> { };

                    // The axis with the larger gap comes first, and ties go to the horizontal
                    // axis. The second entry is the step toward the target on the other axis.
                    if (distance.Y <= distance.X)
                    {
                        if (Target.boundingBox.min.X > this.Location.X)
                        {
                            directionList.Add(Direction.Right);
                        }
                        else
                        {
                            directionList.Add(Direction.Left);
                        }
                        
                        if (Target.boundingBox.min.Y > this.Location.Y)
                        {
                            directionList.Add(Direction.Up);
                        }
                        else
                        {
                            directionList.Add(Direction.Down);
                        }
                    }
                    else
                    {
                        if (Target.boundingBox.min.Y > this.Location.Y)
                        {
                            directionList.Add(Direction.Up);
                        }
                        else
                        {
                            directionList.Add(Direction.Down);
                        }
                        if (Target.boundingBox.min.X > this.Location.X)
                        {
                            directionList.Add(Direction.Right);
                        }
                        else
                        {
                            directionList.Add(Direction.Left);
                        }
                    }


                    // The reverse of each of the first two entries is appended in the same order,
                    // giving four candidates in order of preference. Example: the target is 96 to
                    // the right and 32 higher in Y, so the gaps are X 96 and Y 32, and the list
                    // becomes Right, Up, Left, Down.
                    Direction opposite = directionList[0];
                    switch (opposite)
                    {
                        case Direction.Up:
                            directionList.Add(Direction.Down);
                            break;
                        case Direction.Down:
                            directionList.Add(Direction.Up);
                            break;
                        case Direction.Left:
                            directionList.Add(Direction.Right);
                            break;
                        case Direction.Right:
                            directionList.Add(Direction.Left);
                            break;
                    }

                    opposite = directionList[1];
                    switch (opposite)
                    {
                        case Direction.Up:
                            directionList.Add(Direction.Down);
                            break;
                        case Direction.Down:
                            directionList.Add(Direction.Up);
                            break;
                        case Direction.Left:
                            directionList.Add(Direction.Right);
                            break;
                        case Direction.Right:
                            directionList.Add(Direction.Left);
                            break;
                    }

                    // Each candidate is tried with checkAllCollisions until collision comes back
                    // None. If all four are blocked, the direction is None and the doll stands
                    // still for this tile.
                    this.movingDirection = directionList[0];
                    this.checkAllCollisions();
                    if (this.collision != Collision.None)
                    {
                        for (int i = 1; i < directionList.Count; i++)
                        {
                            this.movingDirection = directionList[i];
                            this.checkAllCollisions();

                            if (this.collision == Collision.None)
                            {
                                break;
                            }
                        }
                        if (this.collision != Collision.None)
                        {
                            this.movingDirection = Direction.None;
                        }
                    }

                    // An exact match of Location with the target's Location on either axis starts
                    // the spin. nextMovingDirection keeps the direction chosen above, so the doll
                    // resumes that way after spinning.
                    if (Target.Location.X == this.Location.X || Target.Location.Y == this.Location.Y)
                    {
                        this.state = State.Spinning;
                        spinning = true;
                        nextMovingDirection = movingDirection;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.hoodoo_doll);
                        // All four projectiles start at Location plus 24, 8. The third argument is
                        // built from Location minus the target's Location. The first two add 16 on
                        // X and -32 or +32 on Y. The last two add -16 on X, then -64 or +64 on X.
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 24, this.Location.Y + 8), Projectile.ProjectileType.HoodooDoll, new PointF(-Target.Location.X + 16 + Location.X, -Target.Location.Y - 8 + Location.Y + 8 - 32), Target));
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 24, this.Location.Y + 8), Projectile.ProjectileType.HoodooDoll, new PointF(-Target.Location.X + 16 + Location.X, -Target.Location.Y - 8 + Location.Y + 8 + 32), Target));
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 24, this.Location.Y + 8), Projectile.ProjectileType.HoodooDoll, new PointF(-Target.Location.X - 24 + Location.X + 8 - 64, -Target.Location.Y - 8 + Location.Y + 8), Target));
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 24, this.Location.Y + 8), Projectile.ProjectileType.HoodooDoll, new PointF(-Target.Location.X - 24 + Location.X + 8 + 64, -Target.Location.Y - 8 + Location.Y + 8), Target));
                    }
                }
            }
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // randomize the moving direction of the boss start
            Direction randomDirection = (Direction)Game.Random(4);
            // Random(4) selects one of the four directions; each starting offset is the first of
            // that direction's two frames.
            switch (randomDirection)
            {
                case Direction.Up:
                    this.textureOffset = 0;
                    this.movingDirection = Direction.Up;
                    break;
                case Direction.Down:
                    this.textureOffset = 2;
                    this.movingDirection = Direction.Down;
                    break;
                case Direction.Left:
                    this.textureOffset = 4;
                    this.movingDirection = Direction.Left;
                    break;
                case Direction.Right:
                    this.textureOffset = 6;
                    this.movingDirection = Direction.Right;
                    break;
            }

            // Eight frames, each 32 pixels wide from the left edge of the enemy texture, so frame
            // i covers pixels i*32 to i*32+32 (frame 3 spans 96 to 128). Vertically each frame
            // spans 32 pixels, starting from a row set by textureValue times 16.
            for (int i = 0; i < 8; i++)
            {
                this.texels[i].s[0] = (float)(i * 32) / Constants.enemyTextureSize.Width;
                this.texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16) / (float)Constants.enemyTextureSize.Height;

                this.texels[i].s[1] = (i * 32 + 32) / (float)Constants.enemyTextureSize.Width;
                this.texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16 + 32) / (float)Constants.enemyTextureSize.Height;
            }
        }
        #endregion

        #endregion
    }
}
