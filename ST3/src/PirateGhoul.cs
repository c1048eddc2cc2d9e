/*
 * Runs an enemy that stays hidden, then blinks in on a free tile three to five tiles from its
 * target, fires one projectile, and blinks out. move() uses distanceMoved as a phase timer and
 * steps the State through Hidden → Appearing → Attacking → Disappearing → Hidden each time it
 * passes desiredDistance. Leaving Hidden goes through collisionAction(), which calls
 * findStartingSpot() to place the sprite and pick movingDirection from the spot's side. If no spot
 * qualifies, the enemy stays hidden and retries after another Hidden phase. state, projectileFired
 * and the visibility and collision flags are shared by these methods and restored by reset().
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace ST3
{
    public class PirateGhoul : Enemy1x2, ITileWalker, IDamagedByReflection
    {

        #region "Enumerations"
        /// <summary>
        /// Phases of one appearance, always visited in this order. Only the end of Hidden leads to
        /// a spot search, and Hidden repeats for as long as the search fails.
        /// </summary>
        public enum State
        {
            Hidden,
            Appearing,
            Attacking,
            Disappearing
        }
        #endregion

        #region "Variables"
        /// <summary>
        /// Public; reset() sets it to Hidden, while move() and collisionAction() advance it.
        /// </summary>
        public State state;
        /// <summary>
        /// Allows one shot per appearance. It is cleared only when Disappearing ends and in
        /// reset().
        /// </summary>
        private bool projectileFired;
        #endregion

        #region "Constructor"
        public PirateGhoul(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 1f;
            collisionType = Collision.Enemy_One_and_One_Half_Hearts;
            giveHeart = 0.08f;
            giveStar = 0.2f;

            // The enemy starts unseen and not collidable until collisionAction() places it.
            isVisible = false;
            allowCollision = false;
        }
        #endregion

        #region "reset()"
        /// <summary>
        /// Calls base.reset() first, so the hidden, one-health, unfired values set afterwards are
        /// the ones that remain.
        /// </summary>
        public override void reset()
        {
            base.reset();
            Health = 1f;
            state = State.Hidden;
            isVisible = false;
            allowCollision = false;
            projectileFired = false;
        }
        #endregion

        #region "move()"
        protected override void move()
        {
            // Damage is applied before the Health test, so a killing hit freezes the timer in the
            // same update.
            if (hit)
            {
                enemyHit();
            }

            // While stalled, or with Health at zero or below, no phase, frame or shot advances.
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // A phase ends when the summed Game.elapsedTime exceeds its divisor: 1.0 for
                // Hidden, 1.8 each for Appearing and Disappearing, and 3.5 for Attacking.
                if (state == State.Hidden)
                {
                    distanceMoved += (desiredDistance * Game.elapsedTime / 1.0f);
                }
                else if (state == State.Appearing || state == State.Disappearing)
                {
                    distanceMoved += (desiredDistance * Game.elapsedTime / 1.8f);
                }
                else
                {
                    distanceMoved += (desiredDistance * Game.elapsedTime / 3.5f);
                }
                movementValue = 0;

                if (distanceMoved > desiredDistance)
                {
                    if (movementValue != 0)
                        movementValue -= (distanceMoved - desiredDistance);

                    changeLocation();

                    distanceMoved = 0;

                    // Adding 0.1 before truncating keeps a value such as 95.99998 at 96 instead of
                    // 95 before snapToGrid().
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);

                    snapToGrid();

                    if (state == State.Hidden)
                    {
                        // This is the only way an appearance begins. A failed search costs one
                        // more Hidden phase of 1.0 unit.
                        collisionAction();
                    }
                    else if (state == State.Appearing)
                    {
                        // The blink code below skips Attacking, so visibility is set here
                        // explicitly.
                        isVisible = true;
                        state = State.Attacking;
                    }
                    else if (state == State.Attacking)
                    {
                        state = State.Disappearing;
                    }
                    else if (state == State.Disappearing)
                    {
                        // Clearing projectileFired here re-arms the shot for the next appearance.
                        state = State.Hidden;
                        isVisible = false;
                        allowCollision = false;
                        projectileFired = false;
                    }
                }
                else
                {
                    changeLocation();
                }


                // Visibility toggles every 2 units of distanceMoved, starting hidden: 0 to under 2
                // off, 2 to under 4 on, and so on. So the sprite is hidden during the first update
                // of Appearing despite collisionAction() having set isVisible.
                if (state == State.Appearing || state == State.Disappearing)
                {
                    isVisible = true;
                    textureOffset = 0;
                    if (((int)distanceMoved / 2) % 2 == 0)
                    {
                        isVisible = false;
                    }
                }
                if (state == State.Attacking)
                {
                    // Frame 1 shows for distanceMoved above 12 up to 20; frame 0 shows otherwise.
                    if (distanceMoved <= 12)
                    {
                        textureOffset = 0;
                    }
                    else if (distanceMoved <= 20)
                    {
                        textureOffset = 1;
                    }
                    else
                    {
                        textureOffset = 0;
                    }

                    // The single shot fires on the first Attacking update past 12, together with
                    // the switch to frame 1.
                    if (distanceMoved > 12 && !projectileFired)
                    {
                        projectileFired = true;
                        // The projectile spawns at Location offset by (8, 16). The third argument
                        // reduces to Location minus Target.Location, shifted 32 on
                        // movingDirection's axis. Example: Location.Y 200 and Target.Location.Y
                        // 136 give Y = 32 for Down and 96 for Up. No projectile is added for a
                        // direction outside these four.
                        if (movingDirection == Direction.Left)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile
                                (
                                    new PointF(Location.X + 8, Location.Y + 16),
                                    Projectile.ProjectileType.PirateGhoul,
                                    new PointF((-Target.Location.X - 8 + Location.X + 8) - 32, (-Target.Location.Y - 8 + Location.Y + 16)),
                                    Target
                                )
                            );
                        }
                        else if (movingDirection == Direction.Right)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile
                                (
                                    new PointF(Location.X + 8, Location.Y + 16),
                                    Projectile.ProjectileType.PirateGhoul,
                                    new PointF((-Target.Location.X - 8 + Location.X + 8) + 32, (-Target.Location.Y - 8 + Location.Y + 16)),
                                    Target
                                )
                            );
                        }
                        else if (movingDirection == Direction.Down)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile
                                (
                                    new PointF(Location.X + 8, Location.Y + 16),
                                    Projectile.ProjectileType.PirateGhoul,
                                    new PointF((-Target.Location.X - 8 + Location.X + 8), (-Target.Location.Y - 8 + Location.Y + 16) - 32),
                                    Target
                                )
                            );
                        }
                        else if (movingDirection == Direction.Up)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile
                                (
                                    new PointF(Location.X + 8, Location.Y + 16),
                                    Projectile.ProjectileType.PirateGhoul,
                                    new PointF((-Target.Location.X - 8 + Location.X + 8), (-Target.Location.Y - 8 + Location.Y + 16) + 32),
                                    Target
                                )
                            );
                        }
                    }
                }
            }
        }
        #endregion

        #region "collisionAction()"
        /// <summary>
        /// move() calls this when a Hidden phase ends; it has no effect in other states. A
        /// movingDirection of None after the search means the enemy stays hidden, non-colliding and
        /// silent.
        /// </summary>
        protected override void collisionAction()
        {
            if (state == State.Hidden)
            {
                findStartingSpot();

                if (movingDirection != Direction.None)
                {
                    state = State.Appearing;
                    isVisible = true;
                    allowCollision = true;
                    
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.dimhag);
                }
            }
        }
        #endregion

        #region "findStartingSpot()"
        /// <summary>
        /// This method determines which spot the ghoul will come from.
        /// </summary>
        private void findStartingSpot()
        {
            // Target is refreshed first; every position below is taken from it.
            AcquireTarget(null);

            // The enemy never appears while the target is jumping.
            if (Target.isJumping == true)
            {
                movingDirection = Direction.None;
                return;
            }

            Sprite.BoundingBox targetBoundingBox = new Sprite.BoundingBox();
            // The target's corner is snapped to its 32-pixel tile, with Y raised by 8, the offset
            // the wall test later removes. Example: (70, 150) becomes (64, 136).
            targetBoundingBox.min.Set((int)(Target.boundingBox.min.X / 32f) * 32, ((int)(Target.boundingBox.min.Y / 32f) * 32) + 8.0f);
            targetBoundingBox.max.Set((int)((Target.boundingBox.max.X + 1.0f) / 32f) * 32 - 1, ((int)(Target.boundingBox.max.Y / 32f) * 32) + 8.0f - 1);

            // Thirty-six candidates are built: for each distance of 96, 128 and 160 pixels, a
            // straight spot and the spots one tile to either side, in each of four directions.
            List<PointF> collisionList = new List<PointF>();

            // Create a list of all valid locations that the ghoul could attack from.
            for (int i = 0; i < 3; i++)
            {
                // Check top location
                collisionList.Add(new PointF(targetBoundingBox.min.X, targetBoundingBox.min.Y + 96 + (i * 32)));

                // Check top-left location
                collisionList.Add(new PointF(targetBoundingBox.min.X - 32, targetBoundingBox.min.Y + 96 + (i * 32)));

                // Check top-right location
                collisionList.Add(new PointF(targetBoundingBox.min.X + 32, targetBoundingBox.min.Y + 96 + (i * 32)));

                // Check bottom location
                collisionList.Add(new PointF(targetBoundingBox.min.X, targetBoundingBox.min.Y - 96 - (i * 32)));

                // Check bottom-left location
                collisionList.Add(new PointF(targetBoundingBox.min.X - 32, targetBoundingBox.min.Y - 96 - (i * 32)));

                // Check bottom-right location
                collisionList.Add(new PointF(targetBoundingBox.min.X + 32, targetBoundingBox.min.Y - 96 - (i * 32)));

                // Check left location
                collisionList.Add(new PointF(targetBoundingBox.min.X - 96 - (i * 32), targetBoundingBox.min.Y));

                // Check left-top location
                collisionList.Add(new PointF(targetBoundingBox.min.X - 96 - (i * 32), targetBoundingBox.min.Y - 32));

                // Check left-bottom location
                collisionList.Add(new PointF(targetBoundingBox.min.X - 96 - (i * 32), targetBoundingBox.min.Y + 32));

                // Check right location
                collisionList.Add(new PointF(targetBoundingBox.min.X + 96 + (i * 32), targetBoundingBox.min.Y));

                // Check right-top location
                collisionList.Add(new PointF(targetBoundingBox.min.X + 96 + (i * 32), targetBoundingBox.min.Y - 32));

                // Check right-bottom location
                collisionList.Add(new PointF(targetBoundingBox.min.X + 96 + (i * 32), targetBoundingBox.min.Y + 32));
            }

            // Next, remove all invalid locations from the list.
            for (int ii = 0; ii < collisionList.Count; ii++)
            {
                // First, remove all locations that are outside of the room.
                if (collisionList[ii].X < 64 ||
                    collisionList[ii].X > (int)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width * 32 - 96 ||
                    collisionList[ii].Y < 136 ||
                    collisionList[ii].Y > 360
                )
                {
                    // Decrementing ii re-checks the element that moved into this index. Example:
                    // with a room Width of 20, X must lie in 64..544 and Y in 136..360.
                    collisionList.RemoveAt(ii);
                    ii--;
                }
            }

            // Next, remove all locations where there is a wall.
            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; j++)
            {
                // A wall removes a spot when its min corner equals the spot minus the 8-pixel Y
                // offset. Candidates are all distinct, so stopping at the first match per wall
                // loses nothing.
                Wall wall = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[j];
                for (int ii = 0; ii < collisionList.Count; ii++)
                {
                    if (wall.boundingBox.min.X == collisionList[ii].X
                        && wall.boundingBox.min.Y == collisionList[ii].Y - 8
                    )
                    {
                        collisionList.RemoveAt(ii);
                        break;
                    }
                }
            }

            // None tells collisionAction() that no spot was chosen; it remains None when the list
            // ends up empty.
            movingDirection = Direction.None;
            if (collisionList.Count > 0)
            {
                // Pick a random spot out of the remaining locations to set the ghoul's initial location.
                int randomValue = Game.Random(collisionList.Count);
                Location.Set(collisionList[randomValue].X, collisionList[randomValue].Y);
                // The X tests come first and catch every spot at least 96 pixels to the side,
                // including the ±32 rows. The rest, offset at most 32 in X, reach the Y tests. So
                // each chosen spot gets exactly one direction: X ≤ target−96 gives Right, X ≥
                // target+96 gives Left, Y ≤ target−96 gives Up, and Y ≥ target+96 gives Down.
                if (collisionList[randomValue].X <= targetBoundingBox.min.X - 96)
                {
                    movingDirection = Direction.Right;
                }
                else if (collisionList[randomValue].X >= targetBoundingBox.min.X + 96)
                {
                    movingDirection = Direction.Left;
                }
                else if (collisionList[randomValue].Y <= targetBoundingBox.min.Y - 96)
                {
                    movingDirection = Direction.Up;
                }
                else if (collisionList[randomValue].Y >= targetBoundingBox.min.Y + 96)
                {
                    movingDirection = Direction.Down;
                }

                // The bounding box must follow the new Location before collision is switched on.
                updateBoundingBox();
            }
        }

        /// <summary>
        /// This method checks all possible starting spots to confirm that the ghoul can come from them.
        /// </summary>
        /// <param name="stObject">The object in question to check.</param>
        /// <param name="list">A list of possible spawn locations.</param>
        private void startingSpot(STObject stObject, ref List<bool[]> list)
        {
            Sprite.BoundingBox targetBoundingBox = new Sprite.BoundingBox();
            targetBoundingBox.min.Set((int)(Target.boundingBox.min.X / 32f) * 32, ((int)(Target.boundingBox.min.Y / 32f) * 32) + 8.0f);
            targetBoundingBox.max.Set((int)((Target.boundingBox.max.X + 1.0f) / 32f) * 32 - 1, ((int)(Target.boundingBox.max.Y / 32f) * 32) + 8.0f - 1);

            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (!list[i][0] && targetBoundingBox.Equals(stObject.boundingBox, i * 32f, 0))
                {
                    list[i][0] = true;
                }
                if (!list[i][1] && targetBoundingBox.Equals(stObject.boundingBox, i * -32f, 0))
                {
                    list[i][1] = true;
                }
            }
        }
        #endregion

        #region "setupTextureCoordinates()"
        /// <summary>
        /// This method initializes the texture coordinates for this object.
        /// </summary>
        /// <param name="textureValue">The texture value being used.</param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // The two frames map to textureOffset 0 and 1 and come from sheet columns 62 and 63,
            // each 16 pixels wide and 32 tall (column 63 spans pixels 1008 to 1024). textureValue
            // picks the row.
            for (int i = 0; i < 2; i++)
            {
                texels[i].s[0] = ((i + 62) * 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f) / Constants.enemyTextureSize.Height;

                texels[i].s[1] = ((i + 62) * 16f + 16) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f + 32f) / Constants.enemyTextureSize.Height;
            }
        }
        #endregion

    } // End PirateGhoul class

} // End ST3 namespace
