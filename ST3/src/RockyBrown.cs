/*
 * Drives an enemy that stays hidden until it can emerge in the target's row. It slides toward the
 * target until it collides, then turns round, surfaces and fires, waits, shakes, fires again and
 * vanishes to start over. move runs this cycle one span of desiredDistance at a time and calls
 * collisionAction whenever distanceMoved is zero. collisionAction uses findStartingSpot to choose
 * where to emerge, and that method uses startingSpot to mark matching room objects to the left and
 * right of the target's grid cell. state and shakeCounter carry progress between frames, and
 * updateBoundingBox keeps the box still while the sprite shakes.
 */
namespace ST3
{
    using System.Collections.Generic;
    using System.Drawing;
    using Tao.OpenGl;

    public class RockyBrown : Enemy1x2, ITileWalker
    {
        /// <summary>
        /// The cycle runs Hidden, Moving, Appear, Stall, Shake, Explode, then back to Hidden.
        /// Hidden is the first member, so a new instance starts there.
        /// </summary>
        public enum State
        {
            Hidden,
            Moving,
            Appear,
            Stall,
            Shake,
            Explode
        }

        private State state;
        /// <summary>
        /// Counts finished spans in Stall and then in Shake. Each of those phases lasts three
        /// spans, and the counter is zeroed on every change.
        /// </summary>
        private int shakeCounter;
        /// <summary>
        /// X position saved on surfacing; the shake moves Location.X around it.
        /// </summary>
        private float shakeXLocation;
        
        public RockyBrown(PointF location, TextureValue textureValue, SpriteValue spriteValue) :
            base(location, textureValue, spriteValue)
        {
            this.Health = 2;
            this.collisionType = Collision.Enemy_Three_Hearts;
            this.giveHeart = 0.08f;
            this.giveStar = 0.2f;
            // Starts invisible; collisionAction makes it visible once a spawn spot is found.
            this.isVisible = false;
        }

        #region public 

        #region variables
        #endregion

        #region methods

        public override void reset()
        {
            base.reset();
            this.Health = 2;
            // Back to Hidden with a zero counter, so the next span start searches for a new spawn
            // spot.
            this.state = State.Hidden;
            this.shakeCounter = 0;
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
            if (this.hit && this.state != State.Moving)
            {
                // enemyHit is skipped while Moving. collisionAction sets hit when movement begins
                // and clears it when Appear begins.
                this.enemyHit();
            }

            // Nothing happens until stallTime reaches MAX_STALL_TIME, or once health is gone.
            if (this.stallTime >= MAX_STALL_TIME && this.Health > 0)
            {
                // distanceMoved is zero only at the start of a span, so collisionAction runs once
                // per span. In Hidden, a failed search is therefore retried only after the next
                // 0.65-long span has run out.
                if (this.distanceMoved == 0)
                {
                    this.collisionAction();
                }

                if (this.state == State.Moving)
                {
                    if (this.distanceMoved == 0)
                    {
                        // The sliding sound plays at the start of each span spent moving.
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.mirror);
                    }
                    // Moving covers a span in 1.15 units of elapsed time.
                    this.distanceMoved += this.desiredDistance * Game.elapsedTime / 1.15f;
                    this.movementValue = desiredDistance * Game.elapsedTime / 1.15f;
                }
                else
                {
                    // Every other state, Hidden included, runs spans of 0.65 that serve only as
                    // timers, since location changes only while Moving.
                    this.distanceMoved += this.desiredDistance * Game.elapsedTime / 0.65f;
                    this.movementValue = desiredDistance * Game.elapsedTime / 0.65f;
                }

                if (this.distanceMoved > this.desiredDistance)
                {
                    // The overshoot past desiredDistance is removed from this frame's step so a
                    // moving span ends exactly on its length.
                    this.movementValue -= this.distanceMoved - this.desiredDistance;
                    if (this.collision == Collision.None && this.state == State.Moving)
                    {
                        this.changeLocation();
                    }

                    this.distanceMoved = 0;
                    // Adding 0.1 before truncating absorbs float error, e.g. 95.97 becomes 96.
                    this.Location.X = (int)(this.Location.X + 0.1f);
                    this.Location.Y = (int)(this.Location.Y + 0.1f);

                    this.snapToGrid();

                    // Surfacing is complete. The current X is saved for the shake, and two
                    // projectiles are fired with -32 and +32 on Y, plus a third with -32 or +32 on
                    // X only when facing Left or Right.
                    if (this.state == State.Appear)
                    {
                        this.state = State.Stall;
                        this.shakeXLocation = this.Location.X;
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.RockyBrown, new PointF(-Target.Location.X - 8 + Location.X + 8, -Target.Location.Y - 8 + Location.Y + 8 - 32), Target));
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.RockyBrown, new PointF(-Target.Location.X - 8 + Location.X + 8, -Target.Location.Y - 8 + Location.Y + 8 + 32), Target));

                        if (movingDirection == Direction.Left)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.RockyBrown, new PointF(-Target.Location.X - 8 + Location.X + 8 - 32, -Target.Location.Y - 8 + Location.Y + 8), Target));
                        }
                        else if (movingDirection == Direction.Right)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.RockyBrown, new PointF(-Target.Location.X - 8 + Location.X + 8 + 32, -Target.Location.Y - 8 + Location.Y + 8), Target));

                        }
                    }
                    else if (this.state == State.Stall)
                    {
                        // Stall lasts three spans, about 1.95 of elapsed time, before shaking
                        // starts.
                        this.shakeCounter++;

                        if (this.shakeCounter == 3)
                        {
                            this.shakeCounter = 0;
                            this.state = State.Shake;
                        }
                    }
                    else if (this.state == State.Shake)
                    {
                        // After three shaking spans the same volley as on surfacing is fired
                        // again, together with the explosion sound.
                        this.shakeCounter++;

                        if (this.shakeCounter == 3)
                        {
                            this.state = State.Explode;
                            this.shakeCounter = 0;
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.RockyBrown, new PointF(-Target.Location.X - 8 + Location.X + 8, -Target.Location.Y - 8 + Location.Y + 8 - 32), Target));
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.RockyBrown, new PointF(-Target.Location.X - 8 + Location.X + 8, -Target.Location.Y - 8 + Location.Y + 8 + 32), Target));

                            if (movingDirection == Direction.Left)
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.RockyBrown, new PointF(-Target.Location.X - 8 + Location.X + 8 - 32, -Target.Location.Y - 8 + Location.Y + 8), Target));
                            }
                            else if (movingDirection == Direction.Right)
                            {
                                Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8, this.Location.Y + 8), Projectile.ProjectileType.RockyBrown, new PointF(-Target.Location.X - 8 + Location.X + 8 + 32, -Target.Location.Y - 8 + Location.Y + 8), Target));

                            }

                            Game.audioPlayer.playSFX(AudioPlayer.sfx.wall_explode);
                        }
                    }
                    else if (this.state == State.Explode)
                    {
                        // One span of Explode leads back to Hidden with collisions off and health
                        // restored to 2. The next span start then makes collisionAction search for
                        // a new spot.
                        this.state = State.Hidden;
                        this.allowCollision = false;
                        this.Health = 2;

                        // respawn in new spot along the edge
                    }
                }
                else if (this.collision == Collision.None && this.state == State.Moving)
                {
                    // Only Moving changes location between span ends.
                    this.changeLocation();
                }

                if (this.state == State.Moving)
                {
                    // Moving is drawn invisible for the first 26 units of each span. Its two
                    // direction frames then switch once past 29 units.
                    this.isVisible = true;
                    if (distanceMoved <= 26)
                    {
                        this.isVisible = false;
                    }
                    else if (distanceMoved <= 29)
                    {
                        textureOffset = (int)movingDirection * 2;
                    }
                    else
                    {
                        textureOffset = (int)movingDirection * 2 + 1;
                    }
                }
                else if (this.state == State.Appear)
                {
                    // Appear is hidden for its first 8 units. It shows the two direction frames up
                    // to 24 units, then the resting frame, which is 2 when facing Right and 0
                    // otherwise.
                    if (distanceMoved <= 8)
                    {
                        this.isVisible = false;
                    }
                    else
                    {
                        this.isVisible = true;
                    }
                    int extraOffset = 0;
                    if (movingDirection == Direction.Right)
                    {
                        extraOffset += 2;
                    }
                    if (distanceMoved > 8 && distanceMoved <= 16)
                    {
                        textureOffset = (int)movingDirection * 2;
                    }
                    else if (distanceMoved <= 24)
                    {
                        textureOffset = (int)movingDirection * 2 + 1;
                    }
                    else
                    {
                        textureOffset = extraOffset;
                    }
                }
                else if (this.state == State.Stall)
                {
                    // Stall shows only the resting frame for the current facing.
                    int extraOffset = 0;
                    if (movingDirection == Direction.Right)
                    {
                        extraOffset += 2;
                    }
                    textureOffset = extraOffset;
                }
                else if (this.state == State.Shake)
                {
                    int extraOffset = 0;
                    if (movingDirection == Direction.Right)
                    {
                        extraOffset += 2;
                    }
                    // The first 4 units of each shaking span leave X as it is. After that, every 4
                    // units the X becomes shakeXLocation +4, 0, -4, 0, +4, 0, then +4 to the end,
                    // and the frame alternates between the resting frame and the one after it.
                    if (distanceMoved <= 4)
                    {
                        textureOffset = extraOffset;
                    }
                    else if (distanceMoved <= 8)
                    {
                        Location.X = shakeXLocation + 4;
                        textureOffset = 1 + extraOffset;
                    }
                    else if (distanceMoved <= 12)
                    {
                        Location.X = shakeXLocation;
                        textureOffset = extraOffset;
                    }
                    else if (distanceMoved <= 16)
                    {
                        Location.X = shakeXLocation - 4;
                        textureOffset = 1 + extraOffset;
                    }
                    else if (distanceMoved <= 20)
                    {
                        Location.X = shakeXLocation;
                        textureOffset = extraOffset;
                    }
                    else if (distanceMoved <= 24)
                    {
                        Location.X = shakeXLocation + 4;
                        textureOffset = 1 + extraOffset;
                    }
                    else if (distanceMoved <= 28)
                    {
                        Location.X = shakeXLocation;
                        textureOffset = extraOffset;
                    }
                    else
                    {
                        Location.X = shakeXLocation + 4;
                        textureOffset = 1 + extraOffset;
                    }
                }
                else if (this.state == State.Explode)
                {
                    // Explode shows two direction frames for 12 units each, then hides for the
                    // rest of the span.
                    if (distanceMoved <= 12)
                    {
                        textureOffset = (int)movingDirection * 2 + 1;
                    }
                    else if (distanceMoved <= 24)
                    {
                        textureOffset = (int)movingDirection * 2;
                    }
                    else
                    {
                        this.isVisible = false;
                    }
                }
            }
        }

        protected override void collisionAction()
        {
            // Every search runs a fresh findStartingSpot. A result other than None makes the enemy
            // visible, collidable and Moving.
            if (this.state == State.Hidden)
            {
                this.findStartingSpot();
                if (this.movingDirection != Direction.None)
                {
                    this.state = State.Moving;
                    isVisible = true;
                    hit = true;
                    allowCollision = true;
                }
            }
            else if (this.state == State.Moving)
            {
                // Moving ends on the first collision. Appear starts and horizontal facing is
                // reversed, so the resting frame and the side of the third projectile point back
                // the way it came.
                if (this.collision != Collision.None)
                {
                    this.state = State.Appear;
                    this.hit = false;
                    if (movingDirection == Direction.Left)
                    {
                        movingDirection = Direction.Right;
                    }
                    else if (movingDirection == Direction.Right)
                    {
                        movingDirection = Direction.Left;
                    }
                }
            }
        }

        private void findStartingSpot()
        {
            this.AcquireTarget(null);

            // No spot is searched while the target is jumping. None leaves the state at Hidden for
            // another try later.
            if (Target.isJumping)
            {
                this.movingDirection = Direction.None;
                return;
            }
            // Five rows, one for each distance of 0 to 4 tiles from the target's cell, each with
            // two columns for the two horizontal sides. A cell starts false and turns true when
            // one of the listed room objects matches it.
            List<bool[]> startingSpot = new List<bool[]>();
            for (int i = 0; i < 5; i++)
            {
                startingSpot.Add(new bool[] { false, false });
            }

            int j = 0;
            // Ground, tiles, trigger steps and light switches mark cells, and so do trigger
            // switches and triggered tiles while they are enabled.
            for (j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; j++)
            {
                this.startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[j], ref startingSpot);
            }
            int i2 = 0;
            for (i2 = 0; i2 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; i2++)
            {
                this.startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[i2], ref startingSpot);
            }
            int i3 = 0;
            for (i3 = 0; i3 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; i3++)
            {
                this.startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[i3], ref startingSpot);
            }
            int i4 = 0;
            for (i4 = 0; i4 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i4++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i4].Enabled)
                {
                    this.startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i4], ref startingSpot);
                }
            }
            int i5 = 0;
            for (i5 = 0; i5 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; i5++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i5].Enabled)
                {
                    this.startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i5], ref startingSpot);
                }
            }

            int i6 = 0;
            for (i6 = 0; i6 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; i6++)
            {
                this.startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[i6], ref startingSpot);
            }

            // The same grid cell that startingSpot builds: the target's box floored to multiples
            // of FULL, with 8 added on Y.
            Sprite.BoundingBox targetBoundingBox = new Sprite.BoundingBox();
            targetBoundingBox.min.Set((int)(Target.boundingBox.min.X / SpriteObject.FULL) * SpriteObject.FULL, (int)(Target.boundingBox.min.Y / SpriteObject.FULL) * SpriteObject.FULL + 8);
            targetBoundingBox.max.Set((int)((Target.boundingBox.max.X + 1) / SpriteObject.FULL) * SpriteObject.FULL - 1, (int)(Target.boundingBox.max.Y / SpriteObject.FULL) * SpriteObject.FULL + 8 - 1);

            int i7 = 0;
            for (i7 = 0; i7 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; i7++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i7].Enabled)
                {
                    Door door = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i7];
                    
                    // Enabled doors clear matching cells at distances 1 to 4; distance 0 is never
                    // cleared by a door.
                    for (int i8 = startingSpot.Count - 1; i8 >= 1; i8--)
                    {
                        if (startingSpot[i8][0] && targetBoundingBox.Equals(door.boundingBox, i8 * SpriteObject.FULL, 0))
                        {
                            startingSpot[i8][0] = false;
                        }
                        if (startingSpot[i8][1] && targetBoundingBox.Equals(door.boundingBox, i8 * -SpriteObject.FULL, 0))
                        {
                            startingSpot[i8][1] = false;
                        }
                    }
                }
            }

            int i9 = 0;
            for (i9 = 0; i9 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Count; i9++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i9] is RockyBrown)
                {
                    RockyBrown rockyBrown = (RockyBrown)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i9];

                    // If another RockyBrown with health left has its Location.Y on the target
                    // cell's minimum Y, every cell is cleared and no spawn happens this time.
                    if (rockyBrown != this && rockyBrown.Health > 0)
                    {
                        if (rockyBrown.Location.Y == targetBoundingBox.min.Y)
                        {
                            for (int i10 = startingSpot.Count - 1; i10 >= 0; i10--)
                            {
                                if (startingSpot[i10][0])
                                {
                                    startingSpot[i10][0] = false;
                                }
                                if (startingSpot[i10][1])
                                {
                                    startingSpot[i10][1] = false;
                                }
                            }
                        }
                    }
                }           
            }

            // Forward pass: a false cell makes the next farther cell on the same side false, so
            // only an unbroken run outward from distance 0 stays true. Example: one side true at
            // 0, 1 and 2, false at 3 and true at 4 keeps only 0 to 2.
            for (int i13 = 0; i13 < startingSpot.Count - 1; i13++)
            {
                for (int i14 = 0; i14 < 2; i14++)
                {
                    if (!startingSpot[i13][i14])
                    {
                        startingSpot[i13 + 1][i14] = false;
                    }
                }
            }

            List<Direction> possibleDirection = new List<Direction> { };
            int rowIndex = -1;
            // Scanning from distance 4 inward, the first row with any true cell wins, and
            // possibleDirection lists its true columns.
            for (int i11 = startingSpot.Count - 1; i11 >= 0; i11--)
            {
                for (int i12 = 0; i12 < 2; i12++)
                {
                    if (startingSpot[i11][i12])
                    {
                        possibleDirection.Add((Direction)i12);
                    }
                }
                if (possibleDirection.Count > 0)
                {
                    rowIndex = i11;
                    break;
                }
            }
            
            // None stays if no row had a true cell, and the state then remains Hidden.
            this.movingDirection = Direction.None;

            if (rowIndex > -1)
            {
                // One of the true columns is picked at random, and its index plus 2 is cast to a
                // Direction. The Left case places the enemy rowIndex tiles to the left of the
                // target cell, moving Right. The Right case places it rowIndex tiles to the right,
                // moving Left.
                int randomSpot = Game.Random(possibleDirection.Count);
                this.movingDirection = possibleDirection[randomSpot] + 2;
                switch (movingDirection)
                {
                    case Direction.Left:
                        movingDirection = Direction.Right;
                        Location.Set(targetBoundingBox.min.X + rowIndex * -SpriteObject.FULL, targetBoundingBox.min.Y + 0);
                        break;
                    case Direction.Right:
                        movingDirection = Direction.Left;
                        Location.Set(targetBoundingBox.min.X + rowIndex * SpriteObject.FULL, targetBoundingBox.min.Y + 0);
                        break;
                }

                this.updateBoundingBox();
            }

            // Refreshes collision for the new spot, or for the old one if no spot was found.
            this.checkAllCollisions();
        }

        /// <summary>
        /// Marks cells true where the object's box matches, through BoundingBox.Equals, the target
        /// cell shifted by row*FULL for column 0 or -row*FULL for column 1. Cells are never set
        /// false here, so calling it for many objects combines all their matches. The target cell
        /// is rebuilt on every call.
        /// </summary>
        private void startingSpot(STObject stObject, ref List<bool[]> list)
        {
            Sprite.BoundingBox targetBoundingBox = new Sprite.BoundingBox();
            
            targetBoundingBox.min.Set((int)(Target.boundingBox.min.X/SpriteObject.FULL) * SpriteObject.FULL, (int)(Target.boundingBox.min.Y/SpriteObject.FULL) * SpriteObject.FULL + 8);
            targetBoundingBox.max.Set((int)((Target.boundingBox.max.X + 1) / SpriteObject.FULL) * SpriteObject.FULL - 1, (int)(Target.boundingBox.max.Y / SpriteObject.FULL) * SpriteObject.FULL + 8 - 1);
            
            for (int row = list.Count - 1; row >= 0; row--)
            {
                if (!list[row][0] && targetBoundingBox.Equals(stObject.boundingBox, row * SpriteObject.FULL, 0))
                {
                    list[row][0] = true;
                }
                if (!list[row][1] && targetBoundingBox.Equals(stObject.boundingBox, row * -SpriteObject.FULL, 0))
                {
                    list[row][1] = true;
                }
            }
        }
        public override void updateBoundingBox()
        {
            // During Shake the X bounds are not updated, so the jitter in Location.X moves only
            // the drawn sprite, not the box. The Y bounds always follow Location, giving a 32 by
            // 32 box with the same 0.1 rounding as move.
            if (this.state != State.Shake)
            {
                boundingBox.min.X = (int)(Location.X + 0.1f);
                boundingBox.max.X = (int)(Location.X + 32 - 1 + 0.1f);
            }

            boundingBox.min.Y = (int)(Location.Y + 0.1f);
            boundingBox.max.Y = (int)(Location.Y + 32 - 1 + 0.1f);
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // randomize the moving direction of the boss start
            Direction randomDirection = (Direction)Game.Random(4);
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

            // Eight frames, each 16 pixels wide, starting at pixel column 24*16 = 384, so frame i
            // spans (i+24)*16 to (i+24)*16+16. Each frame is 32 pixels tall from the row set by
            // textureValue times 16.
            for (int i = 0; i < 8; i++)
            {
                this.texels[i].s[0] = (float)((i + 24) * 16) / Constants.enemyTextureSize.Width;
                this.texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16) / (float)Constants.enemyTextureSize.Height;

                this.texels[i].s[1] = ((i + 24) * 16 + 16) / (float)Constants.enemyTextureSize.Width;
                this.texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16 + 32) / (float)Constants.enemyTextureSize.Height;
            }
        }

        #endregion

        #endregion
    }
}
