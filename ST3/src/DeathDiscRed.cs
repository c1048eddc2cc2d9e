/*
 * Runs a pair of hidden red discs that share one start cell, each waiting for a player on its
 * column or row, then rising and sliding eight cells toward that player. DeathDiscRedHub has zero
 * health and is invisible; on its first move call it adds two DeathDiscRed to the current room's
 * enemy list, one with a 0 s start delay and one with 2.3 s. Each disc keeps its own countdown, so
 * the second trails the first while a player stays aligned. Each disc runs Waiting, Rising and
 * Attacking with distanceMoved as the shared phase clock and one health point per launch.
 */
using Tao.OpenGl;

namespace ST3
{
    public class DeathDiscRedHub : Enemy1x1
    {
        /// <summary>
        /// Guards the one-time spawn; reset leaves it set, so the pair is added once per hub
        /// object.
        /// </summary>
        bool inited = false;
        public DeathDiscRedHub(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 0f;
            collisionType = Collision.Enemy_Half_Heart;
            giveHeart = .08f;
            giveStar = Enemy.MAX_STALL_TIME;
            isVisible = false;
        }
        public override void reset()
        {
            base.reset();
            Health = 0f;
        }
        protected override void move()
        {
            // Both discs take the hub's location as their start cell and go into whichever room is
            // current at that moment.
            if (!inited)
            {
                inited = true;
                DeathDiscRed deathDisc = new DeathDiscRed(Location, TextureValue.wall_broken_right, spriteValue, 0f);
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Add(deathDisc);
                // With a player staying aligned, the first disc launches on the first aligned
                // frame and this one after 2.3 s of aligned time. If alignment breaks, the two
                // return to 0 and 2.3 s.
                deathDisc = new DeathDiscRed(Location, TextureValue.wall_broken_right, spriteValue, 2.3f);
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Add(deathDisc);
            }
        }
        protected override void collisionAction()
        {
        }
        /// <summary>
        /// Reads five tiles from tile column 24 of the enemy texture, on the row given by
        /// textureValue counted from the top; x = 2 gives s from 26·tileSize/W to 27·tileSize/W.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int x = 0; x < 5; x++)
            {
                texels[x].s[0] = (float)((x + 24) * tileSize) / (float)Constants.enemyTextureSize.Width;
                texels[x].t[0] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * tileSize) / (float)Constants.enemyTextureSize.Height;
                texels[x].s[1] = (float)((x + 24) * tileSize + tileSize) / (float)Constants.enemyTextureSize.Width;
                texels[x].t[1] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * tileSize + tileSize) / (float)Constants.enemyTextureSize.Height;
            }
        }
    }
    public class DeathDiscRed : Enemy1x1
    {
        public enum State { Waiting, Rising, Attacking };
        /// <summary>
        /// Left at its default, Waiting, until a launch.
        /// </summary>
        State state;
        /// <summary>
        /// Decremented by elapsed time only on frames where a player is aligned.
        /// </summary>
        float attackDelay;
        /// <summary>
        /// The per-disc start delay (0 or 2.3 s from the hub), restored when no player is aligned
        /// and at each launch.
        /// </summary>
        float startingAttackDelay;
        /// <summary>
        /// Counts runs in a row; at 3 it returns to 0 and the next pause grows by 3.5 s. Any
        /// unaligned waiting frame zeroes it.
        /// </summary>
        int attackCount;
        /// <summary>
        /// Cells crossed in the current run; 8 ends it.
        /// </summary>
        int moveCount;
        float temp = 0;
        public DeathDiscRed(PointF location, TextureValue textureValue, SpriteValue spriteValue, float attackDelay)
            : base(location, textureValue, spriteValue)
        {
            Health = 1f;
            collisionType = Collision.Enemy_Three_Hearts;
            giveHeart = 0.0f;
            giveStar = 0.0f;
            startingAttackDelay = this.attackDelay = attackDelay;
            isVisible = false;
            allowCollision = false;
        }
        public override void reset()
        {
            base.reset();
            Health = 1f;
            attackDelay = startingAttackDelay;
            attackCount = 0;
            moveCount = 0;
            state = State.Waiting;
            isVisible = false;
            allowCollision = false;
            temp = 0;
            attackCount = 0;
        }
        protected override void move()
        {
            // If the hit leaves the disc dead, it is hidden but its state is unchanged. An
            // attacking disc then stops moving through the Health checks while still counting its
            // eight cells.
            if (hit == true)
            {
                enemyHit();
                if (hit == false && dead == true)
                {
                    isVisible = false;
                }
            }
            if (state == State.Waiting)
            {
                bool player = false;
                // Only the first aligned player found is used (break). The row test also accepts a
                // jumping player whose jump started on the disc's start row.
                foreach (Player playerList in Game.AllPlayers)
                {
                    if (startingLocation.X == playerList.Location.X)
                    {
                        // A player with a lower Y is Down; otherwise Up.
                        if (startingLocation.Y > playerList.Location.Y)
                            movingDirection = Direction.Down;
                        else
                            movingDirection = Direction.Up;
                        attackDelay -= Game.elapsedTime;
                        player = true;
                        break;
                    }
                    else if (startingLocation.Y == playerList.Location.Y ||
                        (playerList.isJumping && playerList.startingYLocationOfJump == startingLocation.Y))
                    {
                        if (startingLocation.X > playerList.Location.X)
                        {
                            movingDirection = Direction.Left;
                        }
                        else
                            movingDirection = Direction.Right;
                        attackDelay -= Game.elapsedTime;
                        player = true;
                        break;
                    }
                }
                // Any frame with no aligned player resets both the countdown and the run counter.
                // For the second disc this restarts its 2.3 s wait.
                if (player == false)
                {
                    attackDelay = startingAttackDelay;
                    attackCount = 0;
                }
                // A launch resets the position to the start cell, refreshes the bounding box and
                // restores full health, so a disc killed on its last run comes back.
                if (attackDelay < 0)
                {
                    state = State.Rising;
                    attackDelay = startingAttackDelay;
                    Location.X = startingLocation.X;
                    Location.Y = startingLocation.Y;
                    updateBoundingBox();
                    Health = 1f;
                    dead = false;
                }
            }
            else if (state == State.Rising)
            {
                temp += Game.elapsedTime;
                isVisible = true;
                allowCollision = true;
                // Rising takes 1.25 s; texture frames 0, 1 and 2 change at 5 and 10 units of
                // distanceMoved.
                distanceMoved += desiredDistance * Game.elapsedTime / 1.25f;
                if (distanceMoved <= 5)
                {
                    textureOffset = 0;
                }
                else if (distanceMoved <= 10)
                {
                    textureOffset = 1;
                }
                else
                {
                    textureOffset = 2;
                }
                // The phase clock is zeroed so Attacking begins its first cell from 0.
                if (distanceMoved > desiredDistance)
                {
                    distanceMoved = 0;
                    state = State.Attacking;
                }
            }
            else if (state == State.Attacking)
            {
                // Checked only when a cell step begins and the disc is alive; hitting a wall hides
                // it and disables collision for the rest of the run.
                if (distanceMoved == 0 && Health > 0 && collision == Collision.Wall)
                {
                    isVisible = false;
                    allowCollision = false;
                }
                // One cell every 0.25 s. The final frame's step is cut by the overshoot so each
                // cell totals exactly desiredDistance.
                distanceMoved += desiredDistance * Game.elapsedTime / .25f;
                movementValue = desiredDistance * Game.elapsedTime / .25f;
                if (distanceMoved > desiredDistance)
                {
                    movementValue -= (distanceMoved - desiredDistance);
                    distanceMoved = 0;
                    if (Health > 0f)
                    {
                        changeLocation();
                        // Truncating after adding 0.1 rounds up positions a hair below a whole
                        // number before snapping.
                        Location.X = (int)(Location.X + .1f);
                        Location.Y = (int)(Location.Y + .1f);
                        snapToGrid();
                        // Frames 2 and 3 alternate per cell during the run.
                        if (textureOffset == 3)
                            textureOffset = 2;
                        else
                            textureOffset = 3;
                    }
                    moveCount++;
                    // After eight cells the disc leaves the board: it is hidden unless a hit is
                    // still playing, and it is made non-collidable. It returns to Waiting with a
                    // 0.8 s pause, or 4.3 s after three runs in a row.
                    if (moveCount == 8)
                    {
                        int play = attackCount;
                        moveCount = 0;
                        if (!hit)
                        {
                            isVisible = false;
                        }
                        allowCollision = false;
                        state = State.Waiting;
                        attackDelay = .8f;
                        attackCount = play + 1;
                        if (attackCount == 3)
                        {
                            attackCount = 0;
                            attackDelay += 3.5f;
                        }
                    }
                }
                else if (Health > 0f)
                {
                    changeLocation();
                }
            }
        }
        /// <summary>
        /// Does nothing here; move reads the collision field directly.
        /// </summary>
        protected override void collisionAction()
        {
        }
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int x = 0; x < 5; x++)
            {
                texels[x].s[0] = (float)((x + 24) * tileSize) / (float)Constants.enemyTextureSize.Width;
                texels[x].t[0] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * tileSize) / (float)Constants.enemyTextureSize.Height;
                texels[x].s[1] = (float)((x + 24) * tileSize + tileSize) / (float)Constants.enemyTextureSize.Width;
                texels[x].t[1] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * tileSize + tileSize) / (float)Constants.enemyTextureSize.Height;
            }
        }
    }
}
