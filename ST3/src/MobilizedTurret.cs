/*
 * Moves an armoured turret cell by cell toward its Target. Once it has moved at least three cells
 * and lines up with the target on a column or row, it stops, fires two projectiles along that line
 * and can be damaged only during that attack. move alternates Moving and Attacking, and
 * distanceMoved is the clock for each cell step and for the whole attack. At the start of each
 * cell step, move calls collisionAction, which ranks the four directions by how they close the gap
 * to the target and takes the first that checkAllCollisions reports clear. forceCollisionCheck
 * makes that choice happen even without a collision: at the start, every third unaligned cell and
 * after each attack.
 */
using System;
using System.Collections.Generic;
using Tao.OpenGl;

namespace ST3
{
    public class MobilizedTurret : Enemy1x1
    {
        public enum State { Moving, Attacking };
        State state;
        int moveCount = 0;
        /// <summary>
        /// One flag per shot of the volley, so each shot fires once per attack; both are cleared
        /// when the attack ends and on reset.
        /// </summary>
        bool[] shotFired = new bool[2];
        /// <summary>
        /// When true, collisionAction re-chooses the heading even though the last check found
        /// nothing in the way.
        /// </summary>
        bool forceCollisionCheck = true;
        /// <summary>
        /// Firing direction fixed on entering Attacking, kept apart from movingDirection.
        /// </summary>
        Direction attackDirection = Direction.None;
        public MobilizedTurret(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2.5f;
            collisionType = Collision.Enemy_Five_Hearts;
            giveHeart = .08f;
            giveStar = Enemy.MAX_STALL_TIME;
        }
        public override void reset()
        {
            base.reset();
            Health = 2.5f;
            state = State.Moving;
            shotFired[0] = shotFired[1] = false;
            moveCount = 0;
            forceCollisionCheck = true;
            attackDirection = Direction.None;
        }
        protected override void move()
        {
            if (hit == true)
                enemyHit();
            // Nothing moves or fires until the stall time has run out, or once health is gone.
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // At the start of each cell step the heading may be re-chosen; collisionAction
                // returns without change unless there is a collision or a forced check.
                if (distanceMoved == 0)
                    collisionAction();
                if (state == State.Moving)
                {
                    // One cell per 0.75 s. movementValue is trimmed on the overshooting frame so
                    // each cell totals desiredDistance.
                    distanceMoved += desiredDistance * Game.elapsedTime / .75f;
                    movementValue = desiredDistance * Game.elapsedTime / .75f;
                    if (distanceMoved > desiredDistance)
                    {
                        movementValue -= (distanceMoved - desiredDistance);
                        // The last partial step is only taken when the path is clear.
                        if (collision == Collision.None)
                            changeLocation();
                        distanceMoved = 0;
                        // Adding 0.1 before truncating removes float drift just below a whole
                        // number, e.g. 127.98 becomes 128.
                        Location.X = (int)(Location.X + .1f);
                        Location.Y = (int)(Location.Y + .1f);
                        snapToGrid();
                        moveCount++;
                        // Alignment is tested only after three cells, then on every cell until
                        // found, because moveCount is zeroed only on alignment. For the column
                        // test the target X is floored to a multiple of 32: a target at X 100
                        // becomes 96, so a turret at X 96 attacks. For the row test the target Y
                        // is floored to a multiple of 32 and half a tile is added.
                        if (moveCount >= 3)
                        {
                            if (Location.X == (int)(Target.Location.X / 32f) * 32f)
                            {
                                moveCount = 0;
                                state = State.Attacking;
                                // Down when the turret has the greater Y, otherwise Up.
                                if (Location.Y > Target.Location.Y)
                                    attackDirection = Direction.Down;
                                else
                                    attackDirection = Direction.Up;
                            }
                            else if (Location.Y == (int)(Target.Location.Y / 32f) * 32f + (float)tileSize / 2)
                            {
                                moveCount = 0;
                                state = State.Attacking;
                                if (Location.X > Target.Location.X)
                                    attackDirection = Direction.Left;
                                else
                                    attackDirection = Direction.Right;
                            }
                            else if (moveCount % 3 == 0)
                            {
                                forceCollisionCheck = true;
                            }
                        }
                    }
                    else
                    {
                        if (collision == Collision.None)
                            changeLocation();
                    }
                    // Moving always shows frame 0.
                    textureOffset = 0;
                }
                else
                {
                    // The attack clock advances at 0.32·desiredDistance per second, so an attack
                    // lasts 1 / 0.32 = 3.125 s. movementValue 0 keeps the turret still.
                    distanceMoved += desiredDistance * Game.elapsedTime * 0.32f;
                    movementValue = 0f;
                    // The first shot fires once the clock passes three quarters of a tile. The
                    // second shot's branch is an else-if, so it fires no sooner than the frame
                    // after the first, once the clock is past 15.
                    if (distanceMoved > (float)tileSize * (3.0f / 4.0f) && shotFired[0] == false)
                    {
                        shotFired[0] = true;
                        if (attackDirection == Direction.Left)
                        {
                            // Each projectile starts at the turret's centre. In the third argument
                            // the half-tile terms cancel, leaving (Location − Target.Location)
                            // shifted by 32 along the attack axis. For Left, X loses 32: a turret
                            // at (160, 80) and a target at (64, 80) give (64, 0).
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile(new PointF(Location.X + (float)tileSize / 2f, Location.Y + (float)tileSize / 2f),
                                               Projectile.ProjectileType.MobilizedTurret, new PointF(-Target.Location.X - (float)tileSize / 2f + Location.X + (float)tileSize / 2f - 32f,
                                                                                             -Target.Location.Y - (float)tileSize / 2f + Location.Y + (float)tileSize / 2f), Target));
                        }
                        else if (attackDirection == Direction.Right)
                        {
                            // For Right, X gains 32.
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile(new PointF(Location.X + (float)tileSize / 2f, Location.Y + (float)tileSize / 2f),
                                               Projectile.ProjectileType.MobilizedTurret, new PointF(-Target.Location.X - (float)tileSize / 2f + Location.X + (float)tileSize / 2f + 32f,
                                                                                             -Target.Location.Y - (float)tileSize / 2f + Location.Y + (float)tileSize / 2f), Target));
                        }
                        else if (attackDirection == Direction.Down)
                        {
                            // For Down, Y loses 32.
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile(new PointF(Location.X + (float)tileSize / 2f, Location.Y + (float)tileSize / 2f),
                                               Projectile.ProjectileType.MobilizedTurret, new PointF(-Target.Location.X - (float)tileSize / 2f + Location.X + (float)tileSize / 2f, -Target.Location.Y - (float)tileSize / 2f + Location.Y + (float)tileSize / 2f - 32f),
                                                  Target));
                        }
                        else if (attackDirection == Direction.Up)
                        {
                            // For Up, Y gains 32.
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                   new Projectile(new PointF(Location.X + (float)tileSize / 2f, Location.Y + (float)tileSize / 2f),
                                  Projectile.ProjectileType.MobilizedTurret, new PointF(-Target.Location.X - (float)tileSize / 2f + Location.X + (float)tileSize / 2f,
                                                                                        -Target.Location.Y - (float)tileSize / 2f + Location.Y + (float)tileSize / 2f + 32f), Target));
                        }
                    }
                    else if (distanceMoved > 15f && shotFired[1] == false)
                    {
                        shotFired[1] = true;
                        if (attackDirection == Direction.Left)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile(new PointF(Location.X + (float)tileSize / 2f, Location.Y + (float)tileSize / 2f),
                                               Projectile.ProjectileType.MobilizedTurret, new PointF(-Target.Location.X - (float)tileSize / 2f + Location.X + (float)tileSize / 2f - 32f,
                                                                                             -Target.Location.Y - (float)tileSize / 2f + Location.Y + (float)tileSize / 2f), Target));
                        }
                        else if (attackDirection == Direction.Right)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile(new PointF(Location.X + (float)tileSize / 2f, Location.Y + (float)tileSize / 2f),
                                               Projectile.ProjectileType.MobilizedTurret, new PointF(-Target.Location.X - (float)tileSize / 2f + Location.X + (float)tileSize / 2f + 32f,
                                                                                             -Target.Location.Y - (float)tileSize / 2f + Location.Y + (float)tileSize / 2f), Target));
                        }
                        else if (attackDirection == Direction.Down)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile(new PointF(Location.X + (float)tileSize / 2f, Location.Y + (float)tileSize / 2f),
                                               Projectile.ProjectileType.MobilizedTurret, new PointF(-Target.Location.X - (float)tileSize / 2f + Location.X + (float)tileSize / 2f, -Target.Location.Y - (float)tileSize / 2f + Location.Y + (float)tileSize / 2f - 32f),
                                                   Target));
                        }
                        else if (attackDirection == Direction.Up)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile(new PointF(Location.X + (float)tileSize / 2f, Location.Y + (float)tileSize / 2f),
                                               Projectile.ProjectileType.MobilizedTurret, new PointF(-Target.Location.X - (float)tileSize / 2f + Location.X + (float)tileSize / 2f,
                                                                                                     -Target.Location.Y - (float)tileSize / 2f + Location.Y + (float)tileSize / 2f + 32f), Target));
                        }
                    }
                    // Frame 1 until the first shot's threshold, frame 2 after it.
                    if (distanceMoved <= (float)tileSize * (3.0f / 4.0f))
                        textureOffset = 1;
                    else
                        textureOffset = 2;
                    // Ending the attack zeroes the clock, forces a fresh heading, returns to
                    // Moving and re-arms both shots; moveCount is already 0 from the alignment.
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                        forceCollisionCheck = true;
                        state = State.Moving;
                        shotFired[0] = shotFired[1] = false;
                    }
                }
            }
        }
        /// <summary>
        /// Damage reaches the base class only during Attacking; hits while moving are ignored.
        /// </summary>
        public override void Hit(float damage, Direction weaponsMovingDirection, Player attacker)
        {
            if(state == State.Attacking)
                base.Hit(damage, weaponsMovingDirection, attacker);
        }
        protected override void collisionAction()
        {
            // The flag is cleared first, so a forced check happens once per request.
            if (collision != Collision.None || forceCollisionCheck == true)
            {
                forceCollisionCheck = false;
                PointF dif = new PointF();
                // The gaps are taken from the turret's location to the target's bounding-box
                // minimum, truncated to int. The larger gap decides which axis is tried first; on
                // a tie the horizontal axis comes first. With the turret at (96, 64) and the
                // target min at (32, 160), the gaps are (64, 96), so the order starts Up, then
                // Left.
                dif.X = Math.Abs((int)Location.X - (int)Target.boundingBox.min.X);
                dif.Y = Math.Abs((int)Location.Y - (int)Target.boundingBox.min.Y);
                List<Direction> dirList = new List<Direction>();
                if (dif.Y <= dif.X)
                {
                    if (Target.boundingBox.min.X > Location.X)
                        dirList.Add(Direction.Right);
                    else
                        dirList.Add(Direction.Left);
                    if (Target.boundingBox.min.Y > Location.Y)
                        dirList.Add(Direction.Up);
                    else
                        dirList.Add(Direction.Down);
                }
                else
                {
                    if (Target.boundingBox.min.Y > Location.Y)
                        dirList.Add(Direction.Up);
                    else
                        dirList.Add(Direction.Down);
                    if (Target.boundingBox.min.X > Location.X)
                        dirList.Add(Direction.Right);
                    else
                        dirList.Add(Direction.Left);
                }
                // The opposite of each preferred direction is appended, giving four entries: two
                // toward the target, then the two away from it. The example above becomes Up,
                // Left, Down, Right.
                switch (dirList[0])
                {
                    case Direction.Up:
                        dirList.Add(Direction.Down);
                        break;
                    case Direction.Down:
                        dirList.Add(Direction.Up);
                        break;
                    case Direction.Left:
                        dirList.Add(Direction.Right);
                        break;
                    case Direction.Right:
                        dirList.Add(Direction.Left);
                        break;
                }
                switch (dirList[1])
                {
                    case Direction.Up:
                        dirList.Add(Direction.Down);
                        break;
                    case Direction.Down:
                        dirList.Add(Direction.Up);
                        break;
                    case Direction.Left:
                        dirList.Add(Direction.Right);
                        break;
                    case Direction.Right:
                        dirList.Add(Direction.Left);
                        break;
                }
                // The loop relies on checkAllCollisions refreshing collision for the
                // movingDirection just set. It stops at the first clear direction.
                movingDirection = dirList[0];
                checkAllCollisions();
                if (collision != Collision.None)
                {
                    for (int i = 1; i < dirList.Count; i++)
                    {
                        movingDirection = dirList[i];
                        checkAllCollisions();
                        if (collision == Collision.None)
                            break;
                    }
                    if (collision != Collision.None)
                    {
                        // With all four blocked the turret stands still. collision stays set, so
                        // the next cell-start call tries again.
                        movingDirection = Direction.None;
                    }
                }
            }
        }
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Three frames from tile column 29 for the moving, pre-shot and post-shot poses.
            for (int x = 0; x < 3; x++)
            {
                texels[x].s[0] = (float)((x + 29) * tileSize) / (float)Constants.enemyTextureSize.Width;
                texels[x].t[0] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * tileSize) / (float)Constants.enemyTextureSize.Height;
                texels[x].s[1] = (float)((x + 29) * tileSize + tileSize) / (float)Constants.enemyTextureSize.Width;
                texels[x].t[1] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * tileSize + tileSize) / (float)Constants.enemyTextureSize.Height;
            }
        }
    }
}
