/*
 * Drives the shared behaviour of all enemies: movement, collisions, being hit, dying and dropping
 * items. Each frame, nextFrame scans the current room's dungeon object lists into the collision,
 * onTile and onWater fields, but only while distanceMoved is zero. It then calls the subclass's
 * move unless a room or camera transition is running, refreshes the bounding box and draws. Hit
 * lowers Health, sets the hit flag and picks a target. enemyHit plays the flash and explosion
 * sequence, timed by Game.elapsedTime, and on death fires the trigger action and may drop a heart
 * or star. Enemy1x1 fixes a 16x16 size, and BreakableWall is an invisible, stationary enemy that
 * blows up the wall at its own location when struck.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tao.OpenGl;

namespace ST3
{
    public abstract class Enemy : Sprite
    {
        #region Members
        /// <summary>
        /// Result of the last checkAllCollisions pass. resetCollision clears it to None, each
        /// matching object overwrites it with that object's collisionType, and the room-edge check
        /// may finally replace it with Wall.
        /// </summary>
        public Collision collision;

        /// <summary>
        /// Eight values, one for each of the eight texel entries the constructors allocate.
        /// </summary>
        public enum EnemySprites
        {
            Up1 = 0,
            Up2 = 1,
            Down1 = 2,
            Down2 = 3,
            Left1 = 4,
            Left2 = 5,
            Right1 = 6,
            Right2 = 7
        }

        /// <summary>
        /// The setter clamps at zero, so overkill still reads as exactly 0. For example, Health 1
        /// hit for 3 gives -2, which is stored as 0. This is what lets enemyHit test Health == 0f
        /// for death.
        /// </summary>
        public float Health
        {
            get
            {
                return health;
            }
            set
            {
                health = value;

                if (health < 0f)
                {
                    health = 0f;
                }
            }
        }
        /// <summary>
        /// Base health is 1. reset does not restore it; subclasses such as BreakableWall must do
        /// that themselves.
        /// </summary>
        private float health = 1f;
        /// <summary>
        /// Value that reset restores stallTime to. Hit sets stallTime to zero instead.
        /// </summary>
        protected const float MAX_STALL_TIME = 0.33f;
        /// <summary>
        /// One cell of the enemy texture in pixels.
        /// </summary>
        protected const int tileSize = 16;
        /// <summary>
        /// Drop chance as a fraction. enemyHit compares it times 100 against a roll from
        /// Game.Random(100).
        /// </summary>
        protected float giveHeart = 0.02f;
        /// <summary>
        /// Cumulative with giveHeart. A roll that is not below 2 but is at most 10 gives a star, so
        /// the star band starts where the heart band ends.
        /// </summary>
        protected float giveStar = 0.1f;
        protected bool flash;
        /// <summary>
        /// Time since the texture was last swapped between the normal and hit textures. It is
        /// cleared on each swap.
        /// </summary>
        protected float flashTime;
        /// <summary>
        /// Seconds since the current hit sequence began. Zero marks the first frame of a sequence,
        /// and the final branch of enemyHit zeroes it again.
        /// </summary>
        protected float hitTime;
        /// <summary>
        /// Set by Hit and cleared by enemyHit when its sequence ends. While paused, nextFrame runs
        /// enemyHit only if this flag is set.
        /// </summary>
        public bool hit;
        /// <summary>
        /// Set during the explosion phase. It stops drawing, limits the destroyed sound to one play
        /// and enables the trigger action and item drop.
        /// </summary>
        protected bool dead;
        /// <summary>
        /// When set, Hit skips the damage but still plays the sound, sets hit and retargets.
        /// </summary>
        public bool invincible;
        public float stallTime = MAX_STALL_TIME;
        /// <summary>
        /// Set only when the enemy's box coincides with an enabled non-wall object's box with no
        /// offset.
        /// </summary>
        protected bool onTile;
        protected bool onWater;
        /// <summary>
        /// Drives changeLocation, the one-cell lookahead in checkObjectCollision, the edge checks
        /// and snapToGrid. Its default, None, matches no case, so no lookahead or edge collision
        /// happens.
        /// </summary>
        protected Direction movingDirection = Direction.None;
        /// <summary>
        /// nextFrame runs the collision scan only when this is exactly zero. reset zeroes it.
        /// </summary>
        protected float distanceMoved;
        /// <summary>
        /// Distance changeLocation adds per call. Diagonals apply it to both axes, so a diagonal
        /// step covers both X and Y by this amount.
        /// </summary>
        protected float movementValue;
        /// <summary>
        /// Copy of the spawn point that reset moves the enemy back to.
        /// </summary>
        protected PointF startingLocation = new PointF(0f, 0f);
        protected float desiredDistance = 32f;
        /// <summary>
        /// Chosen by AcquireTarget. It can be Game.mike or Game.mica, or the attacker passed in.
        /// </summary>
        public Player Target;
        public bool allowCollision = true;
        /// <summary>
        /// Direction of the last weapon that hit, stored by Hit.
        /// </summary>
        public Direction weaponsMovingDirection = Direction.None;
        #endregion

        #region Methods
        /// <summary>
        /// The texel array must exist before setupTextureCoordinates fills it, so the order of
        /// these steps matters. The location is stored twice, once as the live position and once as
        /// the reset point.
        /// </summary>
        public Enemy(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            texels = new TextureCoordinates[] { new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates() };
            this.texture = Game.textures.enemyTexture;
            this.Location = new PointF(location.X, location.Y);
            this.startingLocation = new PointF(location.X, location.Y);
            this.spriteValue = spriteValue;
            this.setupTextureCoordinates(textureValue);
            // With a null target the choice falls to the area rule, the active player or a coin
            // flip.
            AcquireTarget(null);
        }

        /// <summary>
        /// Allocates only the texel array. Location, texture and texture coordinates are left for
        /// the subclass to set.
        /// </summary>
        public Enemy()
        {
            texels = new TextureCoordinates[] { new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates(), new TextureCoordinates() };
        }

        protected abstract void move();

        protected abstract void collisionAction();

        /// <summary>
        /// Returns the enemy to its spawn state: position, bounding box, timers, flags and texture.
        /// It then retargets with Game.mike as the fallback. Health is not restored here.
        /// </summary>
        public virtual void reset()
        {
            Location.X = startingLocation.X;
            Location.Y = startingLocation.Y;
            updateBoundingBox();
            distanceMoved = 0f;
            hitTime = 0f;
            flashTime = 0f;
            stallTime = MAX_STALL_TIME;
            hit = false;
            dead = false;
            this.texture = Game.textures.enemyTexture;
            AcquireTarget(Game.mike);
        }

        /// <summary>
        /// Runs at the start of every collision scan, so results from an earlier frame never carry
        /// over.
        /// </summary>
        protected void resetCollision()
        {
            collision = Collision.None;
            onTile = false;
            onWater = false;
        }

        /// <summary>
        /// Picks a target in priority order. First, an area whose PlayerCharacter is Mike or Mica
        /// forces that player. Next, an active player of Game.mike always gives Game.mike. Next
        /// comes the given target. Next, an active Game.mica gives a coin flip. Anything else gives
        /// Game.mike.
        /// </summary>
        public void AcquireTarget(Player target)
        {
            // Guards the area index before the areas list is read. Past the end, the area rule is
            // skipped.
            if (Game.currentArea < Game.areas.Count)
            {
                switch (Game.areas[Game.currentArea].areaProperties.PlayerCharacter)
                {
                    case Area.PlayerCharacterType.Mike:
                        Target = Game.mike;
                        return;
                    case Area.PlayerCharacterType.Mica:
                        Target = Game.mica;
                        return;
                }
            }

            if (Game.ActivePlayer == Game.mike)
            {
                Target = Game.mike;
                return;
            }
            else if (target != null)
            {
                Target = target;
                return;
            }
            else if (Game.ActivePlayer == Game.mica)
            {
                // Only a result of 1 selects Game.mica. Any other value falls through to Game.mike
                // below.
                int rand = Game.Random(2);

                if (rand == 1)
                {
                    Target = Game.mica;
                    return;
                }
            }

            Target = Game.mike;
        }

        /// <summary>
        /// Per-frame update. It runs while the game is unpaused; when paused, the only work is the
        /// hit sequence for a spiked-shoe attack. draw is called in every case, and draw itself
        /// hides dead enemies.
        /// </summary>
        public void nextFrame()
        {
            if (!Game.isPaused)
            {
                bool skip = false;
                // These four enemy types never run the per-frame collision scan here.
                if ((this is Octot) || (this is Skull))
                {
                    skip = true;
                }
                else if ((this is NinjaMonkey) || (this is Bonehead))
                {
                    skip = true;
                }

                // Collisions are sampled only when no distance has been covered in the current
                // step.
                if (!skip && (distanceMoved == 0f))
                {
                    checkAllCollisions();
                }

                // Movement is frozen during room and camera transitions, but the bounding box is
                // still refreshed below.
                if ((!Game.roomTransitioning) && (!Game.IsCameraTransitioning))
                {
                    move();
                }

                updateBoundingBox();
            }
            else if (WeaponManager.SpikedShoeAttack && (hit))
            {
                enemyHit();
            }

            draw();
        }

        public override void draw()
        {
            if (!dead)
            {
                base.draw();
            }
        }

        /// <summary>
        /// Scans every dungeon object list of the current room in a fixed order. Each match
        /// overwrites collision, so the last matching list wins. Walls and doors come late, then
        /// treasure chests, then the room edges. Reordering these loops changes which collision
        /// type is reported when several objects match.
        /// </summary>
        public void checkAllCollisions()
        {
            resetCollision();

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTimedTileList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTimedTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.earthquakeTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.crackedTileList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i]);
            }
            bool skip = false;
            // Flying enemies are not blocked by treasure chests.
            if (this is IFlying)
            {
                skip = true;
            }
            if (!skip)
            {
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.treasureChestList.Count; i++)
                {
                    checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.treasureChestList[i]);
                }
            }

            // Tile walkers ignore a Tile result. This applies only when Tile is the final value
            // after all the lists above.
            if ((this is ITileWalker) && (collision == Collision.Tile))
            {
                collision = Collision.None;
            }

            // Runs last, so hitting a room edge overrides any object match with Wall.
            checkEdgesOfRoom();
        }

        /// <summary>
        /// Changes the object's location based on direction.
        /// </summary>
        protected void changeLocation()
        {
            // Up increases Y and Down decreases it. None, and any other value, leaves the location
            // unchanged.
            switch (movingDirection)
            {
                case Direction.Up: Location.Y += movementValue; break;
                case Direction.Down: Location.Y -= movementValue; break;
                case Direction.Left: Location.X -= movementValue; break;
                case Direction.Right: Location.X += movementValue; break;
                case Direction.UpperLeft: Location.X -= movementValue; Location.Y += movementValue; break;
                case Direction.UpperRight: Location.X += movementValue; Location.Y += movementValue; break;
                case Direction.LowerLeft: Location.X -= movementValue; Location.Y -= movementValue; break;
                case Direction.LowerRight: Location.X += movementValue; Location.Y -= movementValue; break;
            }
        }

        /// <summary>
        /// Applies damage unless the enemy is invincible, then starts the hit state. stallTime is
        /// zeroed and the attacker is offered to AcquireTarget. The attacker only wins when neither
        /// the area rule nor an active Game.mike decides first.
        /// </summary>
        public virtual void Hit(float damage, Direction weaponsMovingDirection, Player attacker)
        {
            if (!invincible)
            {
                this.Health -= damage;
            }

            Game.audioPlayer.playSFX(AudioPlayer.sfx.enemy_hit);
            this.hit = true;
            this.stallTime = 0f;
            this.weaponsMovingDirection = weaponsMovingDirection;
            AcquireTarget(attacker);
        }

        /// <summary>
        /// When an enemy is hit, this method is called. It contains the entire animation 
        /// when the enemies are destroyed.
        /// </summary>
        protected virtual void enemyHit()
        {
            // The first frame of a sequence also zeroes stallTime.
            if (hitTime == 0f)
            {
                this.stallTime = 0f;
            }

            hitTime += Game.elapsedTime;
            flashTime += Game.elapsedTime;
            stallTime += Game.elapsedTime;

            // The texture swaps each time more than 0.1 s has built up since the last swap.
            if (flashTime > 0.1f)
            {
                if (texture == Game.textures.enemyHitTexture)
                {
                    texture = Game.textures.enemyTexture;
                }
                else
                {
                    texture = Game.textures.enemyHitTexture;
                }

                flashTime = 0f;
            }

            if (hitTime >= 0.7f)
            {
                // First explosion window. The explosion sprite's frame and position depend on the
                // enemy's size class. For other Enemy subclasses, enemyExplosion keeps whatever
                // offset and location were last set.
                if ((hitTime < 1f) && ((Health == 0f)))
                {
                    if (this is Enemy1x1)
                    {
                        Game.enemyExplosion.setTextureOffset(0);
                        Game.enemyExplosion.setLocation(Location.X, Location.Y);
                    }
                    else if (this is Enemy1x2)
                    {
                        // For a 1x2 enemy, frame 0 shows until 0.85 s and frame 1 after it, both
                        // drawn 32 units above Location.
                        if (hitTime < 0.85f)
                        {
                            Game.enemyExplosion.setTextureOffset(0);
                            Game.enemyExplosion.setLocation(Location.X, Location.Y + 32f);
                        }
                        else
                        {
                            Game.enemyExplosion.setTextureOffset(1);
                            Game.enemyExplosion.setLocation(Location.X, Location.Y + 32f);
                        }
                    }
                    else if (this is Enemy2x1)
                    {
                        if (hitTime < 0.85f)
                        {
                            Game.enemyExplosion.setTextureOffset(0);
                            Game.enemyExplosion.setLocation(Location.X, Location.Y);
                        }
                        else
                        {
                            Game.enemyExplosion.setTextureOffset(1);
                            Game.enemyExplosion.setLocation(Location.X, Location.Y);
                        }
                    }
                    else if (this is Enemy2x2)
                    {
                        // For a 2x2 enemy, the window splits into 0.075 s slices. Frames 0 and 1
                        // play at (X, Y+16), then frames 0 and 1 play at (X+32, Y+16).
                        if (hitTime < 0.775f)
                        {
                            Game.enemyExplosion.setTextureOffset(0);
                            Game.enemyExplosion.setLocation(Location.X, Location.Y + 16f);
                        }
                        else if (hitTime < 0.85f)
                        {
                            Game.enemyExplosion.setTextureOffset(1);
                            Game.enemyExplosion.setLocation(Location.X, Location.Y + 16f);
                        }
                        else if (hitTime < 0.925f)
                        {
                            Game.enemyExplosion.setTextureOffset(0);
                            Game.enemyExplosion.setLocation(Location.X + 32f, Location.Y + 16f);
                        }
                        else
                        {
                            Game.enemyExplosion.setTextureOffset(1);
                            Game.enemyExplosion.setLocation(Location.X + 32f, Location.Y + 16f);
                        }
                    }

                    Game.enemyExplosion.draw();

                    // dead becomes true straight after on this same frame, so the destroyed sound
                    // plays once, on the first explosion frame.
                    if (!dead)
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.enemy_destroyed);

                    if (Health == 0f)
                    {
                        dead = true;
                    }
                }
                else if ((hitTime < 1.3f) && ((Health == 0f)))
                {
                    if (this is Enemy1x1)
                    {
                        Game.enemyExplosion.setTextureOffset(1);
                        Game.enemyExplosion.setLocation(Location.X, Location.Y);
                    }
                    else if (this is Enemy1x2)
                    {
                        if (hitTime < 1.15f)
                        {
                            Game.enemyExplosion.setTextureOffset(0);
                            Game.enemyExplosion.setLocation(Location.X, Location.Y);
                        }
                        else
                        {
                            Game.enemyExplosion.setTextureOffset(1);
                            Game.enemyExplosion.setLocation(Location.X, Location.Y);
                        }
                    }
                    else if (this is Enemy2x1)
                    {
                        if (hitTime < 1.15f)
                        {
                            Game.enemyExplosion.setTextureOffset(0);
                            Game.enemyExplosion.setLocation(Location.X + 32f, Location.Y);
                        }
                        else
                        {
                            Game.enemyExplosion.setTextureOffset(1);
                            Game.enemyExplosion.setLocation(Location.X + 32f, Location.Y);
                        }
                    }
                    else if (this is Enemy2x2)
                    {
                        // For a 2x2 enemy, the slices are 0.075 s again. Two frames play at (X+16,
                        // Y+32), then two at (X+16, Y).
                        if (hitTime < 1.075f)
                        {
                            Game.enemyExplosion.setTextureOffset(0);
                            Game.enemyExplosion.setLocation(Location.X + 16f, Location.Y + 32f);
                        }
                        else if (hitTime < 1.15f)
                        {
                            Game.enemyExplosion.setTextureOffset(1);
                            Game.enemyExplosion.setLocation(Location.X + 16f, Location.Y + 32f);
                        }
                        else if (hitTime < 1.225f)
                        {
                            Game.enemyExplosion.setTextureOffset(0);
                            Game.enemyExplosion.setLocation(Location.X + 16f, Location.Y);
                        }
                        else
                        {
                            Game.enemyExplosion.setTextureOffset(1);
                            Game.enemyExplosion.setLocation(Location.X + 16f, Location.Y);
                        }
                    }

                    Game.enemyExplosion.draw();
                }
                else
                {
                    // End of the sequence: the hit state and texture return to normal, ready for
                    // the next Hit.
                    hitTime = 0f;
                    hit = false;
                    texture = Game.textures.enemyTexture;

                    if (dead)
                    {
                        TriggerActions.enemyTriggerAction(this);

                        // Worked example: a roll of 1 gives a heart (1 < 2). A roll of 7 gives a
                        // star (7 <= 10). A roll of 11 gives nothing.
                        int rand = Game.Random(100);

                        if (rand < giveHeart * 100)
                        {
                            HeartSingleItem heartSingle = new HeartSingleItem(new PointF(Location.X, Location.Y), TextureValue.wall_empty);
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList.Add(heartSingle);
                        }
                        else if (rand <= giveStar * 100)
                        {
                            StarItem star = new StarItem(new PointF(Location.X, Location.Y), TextureValue.wall_right);
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].items.itemList.Add(star);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets Wall when the box sits exactly on a room limit in the direction of travel. The
        /// limits are a top of 455, a bottom of 104, a left of 0 and a right of the room width in
        /// cells times 32, minus 1. The test is exact equality, so it only fires when movement
        /// lands the box precisely on the limit.
        /// </summary>
        protected void checkEdgesOfRoom()
        {
            if ((movingDirection == Direction.Up) || (movingDirection == Direction.UpperLeft) || (movingDirection == Direction.UpperRight))
            {
                if (boundingBox.max.Y == 455f)
                {
                    collision = Collision.Wall;
                }
            }
            if ((movingDirection == Direction.Down) || (movingDirection == Direction.LowerLeft) || (movingDirection == Direction.LowerRight))
            {
                if (boundingBox.min.Y == 104f)
                {
                    collision = Collision.Wall;
                }
            }
            if ((movingDirection == Direction.Left) || (movingDirection == Direction.UpperLeft) || (movingDirection == Direction.LowerLeft))
            {
                if (boundingBox.min.X == 0f)
                {
                    collision = Collision.Wall;
                }
            }
            if ((movingDirection == Direction.Right) || (movingDirection == Direction.UpperRight) || (movingDirection == Direction.LowerRight))
            {
                // The Width enum value is read as a cell count. For example, a value of 16 would
                // give a right limit of 16 * 32 - 1 = 511.
                if (boundingBox.max.X == (int)(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width) * 32 - 1)
                {
                    collision = Collision.Wall;
                }
            }
        }

        /// <summary>
        /// In wide rooms, treats the 512-unit visible window as walls. A player X below 224 gives a
        /// window of 0..511. An X from 224 to 736 gives X-224 .. X+287. A larger X gives 512..1023.
        /// For example, X = 400 gives 176..687. Narrow rooms are not affected.
        /// </summary>
        protected void checkEdgesOfScreen()
        {
            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide)
            {
                float minX = 0f;
                float maxX = 511f;

                if (Game.ActivePlayer.Location.X >= 224f)
                {
                    if (Game.ActivePlayer.Location.X <= 736f)
                    {
                        minX = Game.ActivePlayer.Location.X - 224f;
                        maxX = minX + 512 - 1;
                    }
                    else
                    {
                        minX = 512f;
                        maxX = 1023f;
                    }
                }

                if ((movingDirection == Direction.Left) || (movingDirection == Direction.UpperLeft) || (movingDirection == Direction.LowerLeft))
                {
                    if (boundingBox.min.X <= minX)
                    {
                        collision = Collision.Wall;
                    }
                }

                if ((movingDirection == Direction.Right) || (movingDirection == Direction.UpperRight) || (movingDirection == Direction.LowerRight))
                {
                    if (boundingBox.max.X >= maxX)
                    {
                        collision = Collision.Wall;
                    }
                }
            }
        }

        /// <summary>
        /// Disabled objects are ignored. For each movement direction, the enemy's box is compared
        /// with the object's box at a one-cell (32-unit) offset with the signs shown. A match
        /// copies the object's collisionType. A zero-offset match marks onTile, and onWater for
        /// water, except for walls.
        /// </summary>
        protected void checkObjectCollision(STObject stObject)
        {
            if (stObject.Enabled)
            {
                switch (movingDirection)
                {
                    case Direction.Up:
                        if (boundingBox.Equals(stObject.boundingBox, 0f, -32f))
                            this.collision = stObject.collisionType;
                        break;
                    case Direction.Down:
                        if (boundingBox.Equals(stObject.boundingBox, 0f, 32f))
                            this.collision = stObject.collisionType;
                        break;
                    case Direction.Left:
                        if (boundingBox.Equals(stObject.boundingBox, 32f, 0f))
                            this.collision = stObject.collisionType;
                        break;
                    case Direction.Right:
                        if (boundingBox.Equals(stObject.boundingBox, -32f, 0f))
                            this.collision = stObject.collisionType;
                        break;
                    case Direction.UpperLeft:
                        if (boundingBox.Equals(stObject.boundingBox, 32f, -32f))
                            this.collision = stObject.collisionType;
                        break;
                    case Direction.UpperRight:
                        if (boundingBox.Equals(stObject.boundingBox, -32f, -32f))
                            this.collision = stObject.collisionType;
                        break;
                    case Direction.LowerLeft:
                        if (boundingBox.Equals(stObject.boundingBox, 32f, 32f))
                            this.collision = stObject.collisionType;
                        break;
                    case Direction.LowerRight:
                        if (boundingBox.Equals(stObject.boundingBox, -32f, 32f))
                            this.collision = stObject.collisionType;
                        break;
                }

                // Walls can block movement but never count as the tile the enemy stands on.
                if (stObject is Wall)
                {
                    return;
                }

                if (boundingBox.Equals(stObject.boundingBox, 0f, 0f))
                {
                    onTile = true;

                    if (stObject is Water)
                    {
                        onWater = true;
                    }
                }
            }
        }

        /// <summary>
        /// Ensures this object cannot pass through a wall because of the direction of the water.
        /// </summary>
        protected void CheckForValidTileMove(Water water, STObject tileObject)
        {
            bool isDoor = false;

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; i++)
            {
                switch (movingDirection)
                {
                    case Direction.Up:
                        if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i].boundingBox, 0f, -64f))
                        {
                            isDoor = true;
                        }
                        break;
                    case Direction.Down:
                        if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i].boundingBox, 0f, 64f))
                        {
                            isDoor = true;
                        }
                        break;
                    case Direction.Left:
                        if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i].boundingBox, 64f, 0f))
                        {
                            isDoor = true;
                        }
                        break;
                    case Direction.Right:
                        if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i].boundingBox, -64f, 0f))
                        {
                            isDoor = true;
                        }
                        break;
                }
            }

            if (!isDoor)
            {
                switch (movingDirection)
                {
                    case Direction.Up:
                        if (boundingBox.Equals(water.boundingBox, 0f, -32f) &&
                            boundingBox.Equals(tileObject.boundingBox, 0f, -64f))
                        {
                            this.collision = Collision.Water;
                        }
                        break;
                    case Direction.Down:
                        if (boundingBox.Equals(water.boundingBox, 0f, 32f) &&
                            boundingBox.Equals(tileObject.boundingBox, 0f, 64f))
                        {
                            this.collision = Collision.Water;
                        }
                        break;
                    case Direction.Left:
                        if (boundingBox.Equals(water.boundingBox, 32f, 0f) &&
                            boundingBox.Equals(tileObject.boundingBox, 64f, 0f))
                        {
                            this.collision = Collision.Water;
                        }
                        break;
                    case Direction.Right:
                        if (boundingBox.Equals(water.boundingBox, -32f, 0f) &&
                            boundingBox.Equals(tileObject.boundingBox, -64f, 0f))
                        {
                            this.collision = Collision.Water;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Rounds the location to the movement grid along each moving axis. Y cells sit at 32k+8
        /// and X cells at 32k. For example, moving Up with Y = 50: 50 is not above 56, so Y becomes
        /// 40, and Y = 60 becomes 72. Moving Right with X = 50: 50 is above 48, so X becomes 64,
        /// while X = 40 becomes 32.
        /// </summary>
        public void snapToGrid()
        {
            if ((movingDirection == Direction.Up) || (movingDirection == Direction.UpperLeft) || (movingDirection == Direction.UpperRight))
            {
                int y = ((int)Location.Y) / 32;

                if (Location.Y > ((y * 32) + 8 + 16))
                {
                    Location.Y = ((y + 1) * 32) + 8;
                }
                else
                {
                    Location.Y = (y * 32) + 8;
                }
            }
            else if ((movingDirection == Direction.Down) || (movingDirection == Direction.LowerLeft) || (movingDirection == Direction.LowerRight))
            {
                int y = ((int)Location.Y) / 32;

                // Moving Down with Y = 50 gives y = 1, and 50 > 24, so Y becomes 40.
                if (Location.Y > ((y * 32) + 8 - 16))
                {
                    Location.Y = (y * 32) + 8;
                }
                else
                {
                    Location.Y = ((y - 1) * 32) + 8;
                }
            }

            if ((movingDirection == Direction.Left) || (movingDirection == Direction.UpperLeft) || (movingDirection == Direction.LowerLeft))
            {
                int x = ((int)Location.X) / 32;

                if (Location.X > ((x * 32) - 16))
                {
                    Location.X = x * 32;
                }
                else
                {
                    Location.X = (x - 1) * 32;
                }
            }
            else if ((movingDirection == Direction.Right) || (movingDirection == Direction.UpperRight) || (movingDirection == Direction.LowerRight))
            {
                int x = ((int)Location.X) / 32;

                if (Location.X > ((x * 32) + 16))
                {
                    Location.X = (x + 1) * 32;
                }
                else
                {
                    Location.X = x * 32;
                }
            }
        }

        /// <summary>
        /// In wide rooms, returns false when any part of the box lies outside the 512-unit window
        /// that follows the player. The window is computed the same way as in checkEdgesOfScreen.
        /// Narrow rooms always return true.
        /// </summary>
        public bool onScreen()
        {
            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide)
            {
                float minX = 0f;
                float maxX = 511f;

                if (Game.ActivePlayer.Location.X >= 224f)
                {
                    if (Game.ActivePlayer.Location.X <= 736f)
                    {
                        minX = Game.ActivePlayer.Location.X - 224f;
                        maxX = minX + 512 - 1;
                    }
                    else
                    {
                        minX = 512f;
                        maxX = 1023f;
                    }
                }

                if ((boundingBox.min.X < minX) || (boundingBox.max.X > maxX))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion
    }

    public abstract class Enemy1x1 : Enemy
    {
        /// <summary>
        /// The size is set only after the base constructor has already built the texture
        /// coordinates.
        /// </summary>
        public Enemy1x1(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            size = new Size(16, 16);
        }

        /// <summary>
        /// Leaves size unset. A subclass using this constructor must set it.
        /// </summary>
        public Enemy1x1() { }
    }

    /// <summary>
    /// Stationary and drawn by nothing of its own. As IFlying, it is not blocked by treasure
    /// chests.
    /// </summary>
    public class BreakableWall : Enemy1x1, IFlying
    {
        public BreakableWall(PointF location, TextureValue textureValue, SpriteValue spriteValue) : base(location, textureValue, spriteValue)
        {
            this.Health = 1f;
            // Being invincible means base Hit deals no damage; the overridden Hit zeroes Health
            // instead.
            this.collisionType = Collision.Enemy_Lose_Weapon;
            // Zero drop chances, so no heart or star is dropped.
            this.giveHeart = 0f;
            this.giveStar = 0f;
            this.allowCollision = false;
            this.invincible = true;
        }

        #region Methods
        /// <summary>
        /// Base reset leaves Health alone, so the single hit point is restored here.
        /// </summary>
        public override void reset()
        {
            base.reset();
            Health = 1f;
        }

        public override void draw()
        {
        }

        protected override void move()
        {
        }

        /// <summary>
        /// Always forces Health to 0 after the base hit handling. It then finds the first wall
        /// whose location exactly equals this object's and triggers that wall's explosion by its
        /// list index. If no wall matches, nothing explodes.
        /// </summary>
        public override void Hit(float damage, Direction weaponsMovingDirection, Player attacker)
        {
            base.Hit(damage, weaponsMovingDirection, attacker);
            this.Health = 0f;

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].Location.X == this.Location.X && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].Location.Y == this.Location.Y)
                {
                    TriggerActions.triggerWallExplosion(0, i);
                    break;
                }
            }
        }

        /// <summary>
        /// Empty, so neither the flash and explosion sequence nor the trigger action and item drop
        /// of the base version run.
        /// </summary>
        protected override void enemyHit()
        {
        }

        protected override void collisionAction()
        {
        }

        /// <summary>
        /// Fills only the first texel entry. The column starts at textureValue times 16 pixels, and
        /// the row spans 112 to 128 pixels, both scaled by the object texture size. For example, a
        /// value of 3 gives s from 48/width to 64/width.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            textureOffset = 0;
            texels[0].s[0] = ((int)textureValue * 16f) / Constants.objectTextureSize.Width;
            texels[0].t[0] = (112f / Constants.objectTextureSize.Height);
            texels[0].s[1] = ((((int)textureValue * 16f) + 16f) / Constants.objectTextureSize.Width);
            texels[0].t[1] = (128f / Constants.objectTextureSize.Height);
        }
        #endregion
    }
}
