/*
 * Runs a hidden gold disc enemy that waits at its start cell, launches toward a player who shares
 * its column or row, slides eight cells and then hides again. DeathDiscGoldHub has zero health and
 * starts invisible; on its first move call it adds one DeathDiscGold at its own location to the
 * current room's enemy list. Its reset leaves inited untouched, so the disc is added once per hub
 * object. The disc cycles Waiting, Rising and Attacking, using distanceMoved as the clock for both
 * moving phases. attackDelay counts down only while a player is aligned, and attackCount lengthens
 * the pause after three runs in a row.
 */
using Tao.OpenGl;

namespace ST3
{
    public class DeathDiscGoldHub : Enemy1x1
    {
        /// <summary>
        /// Set on the first move call so the disc is added only once; reset does not clear it.
        /// </summary>
        bool inited = false;
        public DeathDiscGoldHub(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 0f;
            collisionType = Collision.Enemy_Four_and_One_Half_Hearts;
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
            if (!inited)
            {
                inited = true;
                // The disc gets an attack delay of 0, so in Waiting the first aligned frame with
                // positive elapsed time drives attackDelay below zero and it launches at once.
                DeathDiscGold deathDisc = new DeathDiscGold(Location, TextureValue.wall_broken_down_full_left, spriteValue, 0f);
                // The disc goes into the room that is current when move first runs, next to the
                // hub.
                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Add(deathDisc);
            }
        }
        protected override void collisionAction()
        {
        }
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Five tiles are read from a row of the enemy texture, starting at tile column 24; s
            // spans one tileSize-wide column and t picks row textureValue counted down from the
            // top edge. For example, x = 0 gives s from 24·tileSize/W to 25·tileSize/W, and
            // textureValue 1 gives t from (H − tileSize)/H to 1.
            for (int x = 0; x < 5; x++)
            {
                texels[x].s[0] = (float)((x + 24) * tileSize) / (float)Constants.enemyTextureSize.Width;
                texels[x].t[0] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * tileSize) / (float)Constants.enemyTextureSize.Height;
                texels[x].s[1] = (float)((x + 24) * tileSize + tileSize) / (float)Constants.enemyTextureSize.Width;
                texels[x].t[1] = ((float)Constants.enemyTextureSize.Height - (float)textureValue * tileSize + tileSize) / (float)Constants.enemyTextureSize.Height;
            }
        }
    }

    public class DeathDiscGold : Enemy1x1
    {
        public enum State { Waiting, Rising, Attacking };
        /// <summary>
        /// Not set in the constructor, so it starts at Waiting, the enum's first value.
        /// </summary>
        State state;
        /// <summary>
        /// Counts down by elapsed time while a player is aligned; launch happens once it drops
        /// below zero.
        /// </summary>
        float attackDelay;
        /// <summary>
        /// Restored whenever no player is aligned and at launch, so a broken line of sight restarts
        /// the countdown from this value rather than from the post-attack pause.
        /// </summary>
        float startingAttackDelay;
        /// <summary>
        /// Finished runs since the last long pause or the last frame with no aligned player;
        /// reaching 3 adds 3.5 s to the next pause.
        /// </summary>
        int attackCount;
        /// <summary>
        /// Cells crossed in the current run; the run ends at 8.
        /// </summary>
        int moveCount;
        float temp = 0;
        public DeathDiscGold(PointF location, TextureValue textureValue, SpriteValue spriteValue, float attackDelay)
            : base(location, textureValue, spriteValue)
        {
            Health = 4f;
            collisionType = Collision.Enemy_Three_Hearts;
            giveHeart = 0.0f;
            giveStar = 0.0f;
            startingAttackDelay = this.attackDelay = attackDelay;
            isVisible = false;
            // The disc is neither drawn nor collidable until it rises.
            allowCollision = false;
        }
        public override void reset()
        {
            base.reset();
            Health = 4f;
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
            // Hits are processed in every state. If enemyHit leaves the disc dead with hit
            // cleared, it is only hidden: the state stays as it is, Attacking then skips movement
            // through its Health checks, but it still counts cells to 8 and returns to Waiting.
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
                // The first player in AllPlayers that shares the start column, the start row, or
                // is jumping from a jump that began on the start row sets the direction and takes
                // time off the countdown. The break means only one player counts per frame.
                // Comparisons are exact, so a player between cells is not aligned.
                foreach (Player playerList in Game.AllPlayers)
                {
                    if (startingLocation.X == playerList.Location.X)
                    {
                        // Down when the player has the smaller Y; equal or greater Y gives Up.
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
                // For this disc startingAttackDelay is 0, so if the player leaves alignment for
                // one frame the 0.8 s or 4.3 s pause is dropped and the next aligned frame
                // launches.
                if (player == false)
                {
                    attackDelay = startingAttackDelay;
                    attackCount = 0;
                }
                // Each launch starts from the start cell with the bounding box refreshed, Health
                // back to 4 and dead cleared, whatever happened on the last run.
                if (attackDelay < 0)
                {
                    state = State.Rising;
                    attackDelay = startingAttackDelay;
                    Location.X = startingLocation.X;
                    Location.Y = startingLocation.Y;
                    updateBoundingBox();
                    Health = 4f;
                    dead = false;
                }
            }
            else if (state == State.Rising)
            {
                temp += Game.elapsedTime;
                isVisible = true;
                allowCollision = true;
                // The rise takes 1.25 s. Texture frames 0, 1 and 2 switch when distanceMoved
                // passes 5 and then 10 units.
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
                if (distanceMoved > desiredDistance)
                {
                    // distanceMoved is shared with Attacking, so it must be zeroed before the
                    // first cell step.
                    distanceMoved = 0;
                    state = State.Attacking;
                }
            }
            else if (state == State.Attacking)
            {
                // At the start of each cell step, a live disc that reports a wall collision is
                // hidden and made non-collidable, but it keeps counting cells.
                if (distanceMoved == 0 && Health > 0 && collision == Collision.Wall)
                {
                    isVisible = false;
                    allowCollision = false;
                }
                // One cell per 0.25 s. On the frame that overshoots, the step is trimmed by the
                // overshoot so the steps in a cell add up to desiredDistance: at 0.1 s per frame
                // each step is 0.4d, the third frame reaches 1.2d and its step becomes 0.2d,
                // giving 0.4d + 0.4d + 0.2d = d.
                distanceMoved += desiredDistance * Game.elapsedTime / .25f;
                movementValue = desiredDistance * Game.elapsedTime / .25f;
                if (distanceMoved > desiredDistance)
                {
                    movementValue -= (distanceMoved - desiredDistance);
                    distanceMoved = 0;
                    if (Health > 0f)
                    {
                        changeLocation();
                        // Adding 0.1 before truncating pulls values that drifted just below a
                        // whole number back up, e.g. 95.97 becomes 96, before snapToGrid.
                        Location.X = (int)(Location.X + .1f);
                        Location.Y = (int)(Location.Y + .1f);
                        snapToGrid();
                        // Alternates frames 2 and 3 on each cell crossed.
                        if (textureOffset == 3)
                            textureOffset = 2;
                        else
                            textureOffset = 3;
                    }
                    moveCount++;
                    // After eight cells the disc stops colliding and is hidden unless a hit is
                    // still in progress. It then waits 0.8 s of aligned time, or 4.3 s after the
                    // third run in a row.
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
        /// Empty override; walls are handled in move through the collision field.
        /// </summary>
        protected override void collisionAction()
        {
        } 
        /// <summary>
        /// Same strip as the hub; move uses frames 0 to 3 of it.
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
}
