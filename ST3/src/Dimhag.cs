/*
 * Runs an enemy that waits hidden, appears on a free tile three to five tiles from its target,
 * fires one projectile, and then vanishes again. move() is called every update and uses
 * distanceMoved as a phase timer. Each time distanceMoved passes desiredDistance, the State
 * advances one step: Hidden → Appearing → Attacking → Disappearing → Hidden. Leaving Hidden goes
 * through collisionAction(), which calls findStartingSpot() to place the sprite and set
 * movingDirection. If no spot is found, the state stays Hidden and the search repeats when the
 * next Hidden phase ends. state, projectileFired and the visibility and collision flags are shared
 * by these methods, and reset() restores all of them.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace ST3
{
    public class Dimhag : Enemy1x2, ITileWalker, IDamagedByReflection
    {
        
        #region "Enumerations"
        /// <summary>
        /// Phases of one appearance cycle, advanced strictly in this order by move(). Only the end
        /// of Hidden triggers a search for a spot, and the enemy can stay in Hidden for any number
        /// of cycles while no spot qualifies.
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
        /// Public, so code outside the class can read it; reset() sets it to Hidden, and move() and
        /// collisionAction() advance it.
        /// </summary>
        public State state;
        /// <summary>
        /// Limits the enemy to one shot per appearance. It is set when the projectile is spawned
        /// and cleared only when Disappearing ends or in reset().
        /// </summary>
        private bool projectileFired;
        #endregion

        #region "Constructor"
        public Dimhag(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 1f;
            collisionType = Collision.Enemy_One_and_One_Half_Hearts;
            giveHeart = 0.08f;
            giveStar = 0.2f;

            // The enemy starts invisible and not collidable. Both flags turn on only once
            // collisionAction() finds a spot.
            isVisible = false;
            allowCollision = false;
        }
        #endregion

        #region "reset()"
        /// <summary>
        /// Calls base.reset() first, so the hidden, full-health, unfired values set afterwards win
        /// over whatever the base assigns.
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
            // Damage is applied before the Health check below, so a hit that brings Health to zero
            // stops the phase timer in this same update.
            if (hit)
            {
                enemyHit();
            }

            // While stalled, or once Health is zero or below, nothing advances: the phase, frame
            // and visibility freeze.
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // distanceMoved grows by desiredDistance times elapsed time divided by the phase
                // length, so it passes desiredDistance once the summed Game.elapsedTime exceeds
                // that divisor. Hidden therefore lasts 1.0 unit of Game.elapsedTime, Appearing and
                // Disappearing 1.8 each, and Attacking 4.5.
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
                    distanceMoved += (desiredDistance * Game.elapsedTime / 4.5f);
                }
                movementValue = 0;

                if (distanceMoved > desiredDistance)
                {
                    if (movementValue != 0)
                        movementValue -= (distanceMoved - desiredDistance);

                    changeLocation();

                    distanceMoved = 0;

                    // Adding 0.1 before truncating keeps a coordinate that drifted to, say,
                    // 95.99998 at 96 rather than 95, so snapToGrid() starts from the intended
                    // whole pixel.
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);

                    snapToGrid();

                    // Exactly one transition happens per completed phase, and every new phase
                    // begins with distanceMoved at zero.
                    if (state == State.Hidden)
                    {
                        // This is the only way a new appearance starts. If no spot is found here,
                        // a full Hidden phase of 1.0 unit must pass before the next try.
                        collisionAction();
                    }
                    else if (state == State.Appearing)
                    {
                        // Visibility is forced on because the blink code below runs only in
                        // Appearing and Disappearing. Without this, Attacking would keep whatever
                        // the last blink left.
                        isVisible = true;
                        state = State.Attacking;
                    }
                    else if (state == State.Attacking)
                    {
                        state = State.Disappearing;
                    }
                    else if (state == State.Disappearing)
                    {
                        // Clearing projectileFired here re-arms the single shot for the next
                        // appearance.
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


                // The sprite blinks in two-unit bands of distanceMoved: 0 to under 2 hidden, 2 to
                // under 4 shown, 4 to under 6 hidden, and so on. Because a new phase starts at
                // zero, the first band of Appearing is hidden even though collisionAction() has
                // just set isVisible to true.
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
                    // Frame 1 shows only while distanceMoved is above 12 and at most 20; frame 0
                    // shows before and after that band.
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

                    // The shot fires on the first Attacking update where distanceMoved exceeds 12,
                    // the same update in which frame 1 first appears.
                    if (distanceMoved > 12 && !projectileFired)
                    {
                        projectileFired = true;
                        // The projectile spawns at Location offset by (8, 16). In the third
                        // argument the −8 and +8 cancel, leaving Location minus Target.Location,
                        // shifted by 32 on the axis of movingDirection. Example: Location.X 320
                        // and Target.Location.X 160 give X = 128 when facing Left and 192 when
                        // facing Right. If movingDirection matches none of the four branches, no
                        // projectile is added.
                        if (movingDirection == Direction.Left)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
                                new Projectile
                                (
                                    new PointF(Location.X + 8, Location.Y + 16),
                                    Projectile.ProjectileType.Dimhag,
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
                                    Projectile.ProjectileType.Dimhag,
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
                                    Projectile.ProjectileType.Dimhag,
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
                                    Projectile.ProjectileType.Dimhag,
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
        /// move() calls this at the end of each Hidden phase; it does nothing in any other state.
        /// findStartingSpot() signals failure by leaving movingDirection as None, in which case the
        /// enemy stays hidden, non-colliding and silent.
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
        /// This method determines which spot Dimhag will come from.
        /// </summary>
        private void findStartingSpot()
        {
            // Target is refreshed before any of its fields are read; the jump test and all
            // positions below use it.
            AcquireTarget(null);

            // No spot is chosen while the target is jumping, so the enemy never appears during a
            // jump.
            if (Target.isJumping == true)
            {
                movingDirection = Direction.None;
                return;
            }

            Sprite.BoundingBox targetBoundingBox = new Sprite.BoundingBox();
            // The target's box is snapped to its 32-pixel tile, with 8 added to Y to match the
            // offset the wall test removes. Example: a min corner at (70, 150) becomes (64, 136).
            targetBoundingBox.min.Set((int)(Target.boundingBox.min.X / 32f) * 32, ((int)(Target.boundingBox.min.Y / 32f) * 32) + 8.0f);
            targetBoundingBox.max.Set((int)((Target.boundingBox.max.X + 1.0f) / 32f) * 32 - 1, ((int)(Target.boundingBox.max.Y / 32f) * 32) + 8.0f - 1);

            // Three rings of 12 spots, 36 in all, are built at 96, 128 and 160 pixels (3, 4 and 5
            // tiles) from the snapped corner along each axis. Each ring has the straight position
            // plus one tile to either side of it.
            List<PointF> collisionList = new List<PointF>();

            // Create a list of all valid locations that Dimhag could attack from.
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
                    // Stepping ii back after RemoveAt makes the loop re-check the element that
                    // shifted into this index. Bounds example: in a room 16 tiles wide, a spot
                    // survives only if X is in 64..416 and Y is in 136..360.
                    collisionList.RemoveAt(ii);
                    ii--;
                }
            }

            // Next, remove all locations where there is a wall.
            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; j++)
            {
                // A wall matches a spot when its min corner equals the spot with the 8-pixel Y
                // offset removed. The 36 spots are all distinct, so a wall can match at most one,
                // which is why the inner loop stops at the first match.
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

            // None is the failure signal that collisionAction() reads; it stays None when every
            // spot has been removed.
            movingDirection = Direction.None;
            if (collisionList.Count > 0)
            {
                // Pick a random spot out of the remaining locations to set Dimhag's initial location.
                int randomValue = Game.Random(collisionList.Count);
                // The X tests catch every spot in the left and right columns, including the ±32
                // rows, since their X offset is at least 96. All other spots have an X offset of
                // at most 32 and fall through to the Y tests. So each chosen spot gets one
                // direction: X ≤ target−96 gives Right, X ≥ target+96 gives Left, Y ≤ target−96
                // gives Up, and Y ≥ target+96 gives Down.
                Location.Set(collisionList[randomValue].X, collisionList[randomValue].Y);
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

                // Location has just moved, so the bounding box is refreshed before
                // collisionAction() turns collision on.
                updateBoundingBox();
            }
        }

        /// <summary>
        /// This method checks all possible starting spots to confirm that Dimhag can come from them.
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
            // The two frames, selected by textureOffset 0 and 1, come from sheet columns 62 and 63
            // of 16-pixel cells. Each frame is 16 pixels wide (column 62 covers pixels 992 to
            // 1008) and 32 pixels tall, with the row chosen by textureValue.
            for (int i = 0; i < 2; i++)
            {
                texels[i].s[0] = ((i + 62) * 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f) / Constants.enemyTextureSize.Height;

                texels[i].s[1] = ((i + 62) * 16f + 16) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f + 32f) / Constants.enemyTextureSize.Height;
            }
        }
        #endregion

    } // End Dimhag class

} // End ST3 namespace
