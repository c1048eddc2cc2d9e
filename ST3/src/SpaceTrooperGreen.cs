/*
 * Drives a 1x2 enemy that walks a dungeon grid one tile at a time and pauses for a step's worth of
 * time after each tile. After a random number of steps it turns toward its target and fires a
 * three-shot volley. Each call to move advances the current State by Game.elapsedTime, and
 * distanceMoved serves as the shared progress counter that each state resets to zero when it
 * finishes. collisionAction and checkForValidMoves decide whether the tile ahead is walkable
 * ground, a walkable tile, or a tile beyond water, and they pick another random heading when it is
 * blocked. A water crossing goes through StallBeforeJump into Jumping, which spans two tiles with
 * a vertical bob when the jump is sideways.
 */
namespace ST3
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public class SpaceTrooperGreen : Enemy1x2, ITileWalker
    {
        #region State enum
        /// <summary>
        /// Phases of the behaviour loop: Moving and Stall alternate per tile, Firing ends a run of
        /// squaresToMove tiles, and StallBeforeJump precedes Jumping. Moving is the first member,
        /// so a new instance's state field starts as Moving.
        /// </summary>
        public enum State
        {
            Moving,
            Stall,
            StallBeforeJump,
            Jumping,
            Firing
        }
        #endregion

        /// <summary>
        /// Current phase. move tests the phases in the order Firing, Stall, Moving,
        /// StallBeforeJump, Jumping within one call, so a switch to a later-tested phase runs in
        /// the same frame and a switch to an earlier-tested one waits for the next call.
        /// </summary>
        State state;
        /// <summary>
        /// Y recorded when a jump begins; it is written back at the end of a sideways jump so the
        /// vertical bob leaves no drift.
        /// </summary>
        float startingJumpLocationY;
        /// <summary>
        /// Steps and jumps completed since the last volley; compared with squaresToMove after each
        /// one finishes.
        /// </summary>
        int squaresMoved;
        /// <summary>
        /// Tiles the next jump spans: 1 when adjacent ground clears the move and 2 when a water
        /// check clears it. It scales both jump speed and jump length; matches on the other tile
        /// lists leave it unchanged.
        /// </summary>
        int squaresToJump = 1;
        /// <summary>
        /// Steps to take before the next volley; drawn again in reset and taken from a weighted
        /// table at the end of Firing.
        /// </summary>
        int squaresToMove = (Game.Random(5) + 1);
        /// <summary>
        /// One flag per shot of the volley, so each progress threshold in Firing fires once; all
        /// three are cleared when the volley ends and in reset.
        /// </summary>
        bool[] shotFired = new bool[3] { false, false, false };

        public SpaceTrooperGreen(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            // Starts with 10 health; reset restores the same value.
            this.Health = 10.0f;
            this.collisionType = Collision.Enemy_Five_Hearts;
            this.giveHeart = 0.08f;
            this.giveStar = 0.2f;
        }

        public override void reset()
        {
            // Base reset runs first, so the values set below take precedence over anything it
            // sets.
            base.reset();
            
            this.Health = 10.0f;
            this.state = State.Moving;
            // A new run length is drawn on every reset rather than kept from the previous life.
            this.squaresToMove = (Game.Random(5) + 1);
            this.squaresMoved = 0;
            shotFired[0] = shotFired[1] = shotFired[2] = false;

            // we want to fiddle around with his bounding box, unlike most standard enemies
            this.boundingBox.min.Y = (int)(this.Location.Y + Constants.FLOAT_TO_INT_OFFSET);
            // updateBoundingBox leaves the Y extent alone while heading Left or Right, so reset
            // sets it here to match the current location whatever the heading.
            this.boundingBox.max.Y = (int)(this.Location.Y + Constants.BOUNDING_BOX_ENEMY_HEIGHT + Constants.FLOAT_TO_INT_OFFSET);
        }

        /// <summary>
        /// Per-frame update. After the stall and health gate, a tile-start check runs and Moving
        /// may take a random new heading. The state blocks then run in a fixed order, each adding
        /// to distanceMoved and finishing when it passes desiredDistance. The texture offset is
        /// chosen last from the resulting state, heading and progress.
        /// </summary>
        protected override void move()
        {
            // A pending hit is handled before the gate below, so it is processed even on frames
            // where the rest of the update is skipped.
            if (this.hit)
                this.enemyHit();

            // Until stallTime reaches MAX_STALL_TIME, or once health is zero or less, the enemy
            // neither moves, fires nor changes texture frame.
            if (this.stallTime >= MAX_STALL_TIME && this.Health > 0)
            {
                // distanceMoved is zero only at the start of a step, pause or volley, so the tile
                // ahead is checked once per tile rather than every frame. When the checks report
                // water, this call can also switch the state to StallBeforeJump.
                if (this.distanceMoved == 0f)
                    this.collisionAction();

                // reset every round to check for invalidation
                if (this.state == State.Moving && distanceMoved == 0f)
                {
                    // A heading is redrawn at the start of every Moving step, which makes the walk
                    // random. The check is repeated only when the draw differs, because the call
                    // above already covered an unchanged heading.
                    Direction tempDirection = this.movingDirection;
                    this.movingDirection = (Direction)Game.Random(4);
                    if (tempDirection != this.movingDirection)
                        this.collisionAction();
                }

                // Firing turns toward the target, grows distanceMoved at two thirds of walking
                // speed, and fires at three progress thresholds before returning to Moving.
                if (this.state == State.Firing)
                {
                    // get the orientation of the prick relative to the player and calibrate hax direction
                    if (this.distanceMoved == 0f)
                    {
                        // Picks the axis with the larger gap to the target; a tie goes to the
                        // horizontal axis, and a zero gap on the chosen axis picks Up or Right.
                        // Example: deltaX 40 and deltaY -10 give Right.
                        float deltaX = this.Target.Location.X - this.Location.X;
                        float deltaY = this.Target.Location.Y - this.Location.Y;
                        if (Math.Abs(deltaX) < Math.Abs(deltaY))
                        {
                            if (deltaY >= 0)
                                this.movingDirection = Direction.Up;
                            else
                                this.movingDirection = Direction.Down;
                        }
                        else
                        {
                            if (deltaX >= 0)
                                this.movingDirection = Direction.Right;
                            else
                                this.movingDirection = Direction.Left;
                        }
                    }

                    // Dividing by 1.5 makes the volley last one and a half times as long as a
                    // walking step. movementValue is zeroed, and changeLocation is not called in
                    // this phase.
                    this.distanceMoved += this.desiredDistance * Game.elapsedTime / 1.5f;
                    this.movementValue = 0f;

                    // shoot some dickhole bullets
                    if (this.distanceMoved > 8.0f && !shotFired[0])
                    {
                        // Every shot starts at (X + 8, Y + 16) from the enemy's location. The
                        // third argument is that start minus the target location minus 8 on each
                        // axis, shifted 32 along the facing axis: minus for Left and Down, plus
                        // for Right and Up. Example: enemy at (100, 200), target at (164, 200),
                        // facing Right gives start (108, 216) and third argument (-164 - 8 + 108 +
                        // 32, -200 - 8 + 216) = (-32, 8).
                        if (this.movingDirection == Direction.Left)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f), 
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f) - 32.0f,
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f)), this.Target));
                        else if (this.movingDirection == Direction.Right)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f),
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f) + 32.0f,
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f)), this.Target));
                        else if (this.movingDirection == Direction.Down)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f),
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f), 
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f) - 32.0f), this.Target));
                        else if (this.movingDirection == Direction.Up)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f),
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f),
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f) + 32.0f), this.Target));
                        // Setting the flag after the spawn keeps this branch from firing again on
                        // later frames while distanceMoved stays above 8.
                        this.shotFired[0] = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);
                    }
                    else if (this.distanceMoved > 16.0f && !shotFired[1])
                    {
                        // The three thresholds form an else-if chain, so at most one shot fires
                        // per frame. If a long frame jumps past two thresholds, the second shot
                        // fires on the next call.
                        if (this.movingDirection == Direction.Left)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f),
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f) - 32.0f,
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f)), this.Target));
                        else if (this.movingDirection == Direction.Right)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f),
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f) + 32.0f,
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f)), this.Target));
                        else if (this.movingDirection == Direction.Down)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f),
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f),
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f) - 32.0f), this.Target));
                        else if (this.movingDirection == Direction.Up)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f),
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f),
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f) + 32.0f), this.Target));
                        this.shotFired[1] = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);
                    }
                    else if (this.distanceMoved > 24.0f && !shotFired[2])
                    {
                        // Third shot, with the same geometry as the first; after it, the remaining
                        // frames of Firing only advance distanceMoved.
                        if (this.movingDirection == Direction.Left)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f),
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f) - 32.0f,
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f)), this.Target));
                        else if (this.movingDirection == Direction.Right)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f),
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f) + 32.0f,
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f)), this.Target));
                        else if (this.movingDirection == Direction.Down)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f),
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f),
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f) - 32.0f), this.Target));
                        else if (this.movingDirection == Direction.Up)
                            Game.areas[Game.currentArea].rooms[Game.currentRoom]
                                .dungeonEnemies.projectileList.Add(new Projectile(new PointF(this.Location.X + 8.0f, this.Location.Y + 16.0f),
                            Projectile.ProjectileType.SpaceTrooperGreen, new PointF(-Target.Location.X - 8.0f + (this.Location.X + 8.0f), 
                                                                                    -Target.Location.Y - 8.0f + (this.Location.Y + 16.0f) + 32.0f), this.Target));
                        this.shotFired[2] = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);
                    }

                    // End of volley: progress, step count and shot flags are cleared and a new run
                    // length is drawn. collisionAction then checks the heading, which still faces
                    // the target, before the Moving block runs later in this same call.
                    if (distanceMoved > desiredDistance)
                    {
                        this.distanceMoved = 0f;
                        this.squaresMoved = 0;
                        // Weighted run length: among the nine entries, 2 and 3 appear three times
                        // each and 1, 4 and 5 once, so medium runs are the most common.
                        this.squaresToMove = new int[9] { 1, 2, 2, 2, 3, 3, 3, 4, 5 }[Game.Random(9)];
                        shotFired[0] = shotFired[1] = shotFired[2] = false;
                        this.state = State.Moving;
                        this.collisionAction();
                    }
                }

                // Pause after each tile. distanceMoved and movementValue advance as in walking,
                // but changeLocation is not called, so the enemy holds position for one step's
                // worth of time.
                if (this.state == State.Stall)
                {
                    this.distanceMoved += this.desiredDistance * Game.elapsedTime / 1f;
                    this.movementValue = this.desiredDistance * Game.elapsedTime / 1f;

                    if (this.distanceMoved > this.desiredDistance)
                    {
                        this.distanceMoved = 0f;
                        // The Moving block is tested after this one, so the first walking frame
                        // runs in this same call.
                        this.state = State.Moving;
                    }
                }

                // One tile step: distanceMoved counts progress along the tile and movementValue is
                // this frame's share of it.
                if (this.state == State.Moving)
                {
                    // tile move code
                    this.distanceMoved += this.desiredDistance * Game.elapsedTime / 1f;
                    this.movementValue = this.desiredDistance * Game.elapsedTime / 1f;

                    if (this.distanceMoved > this.desiredDistance)
                    {
                        // Trims the overshoot so the frames of one step add up to exactly
                        // desiredDistance. Example with desiredDistance 32: at 30 a frame adds 4,
                        // so distanceMoved becomes 34 and movementValue is cut from 4 to 2.
                        this.movementValue -= (this.distanceMoved - this.desiredDistance);
                        // The result of the last tile check gates the final partial move, so a
                        // blocked heading ends the step in place.
                        if (this.collision == Collision.None)
                            this.changeLocation();
                        this.distanceMoved = 0f;
                        // Rounding with the offset and then snapToGrid clears float error. That
                        // keeps the bounding box on whole positions that the 32-step box
                        // comparisons in checkForValidMoves can match.
                        this.Location.X = (int)(this.Location.X + Constants.FLOAT_TO_INT_OFFSET);
                        this.Location.Y = (int)(this.Location.Y + Constants.FLOAT_TO_INT_OFFSET);
                        this.snapToGrid();
                        // Each completed step is followed by a Stall pause, unless the count
                        // reaches squaresToMove and Firing replaces it. Firing is tested earlier
                        // in move, so it starts on the next call.
                        this.state = State.Stall;
                        squaresMoved++;

                        if (this.squaresMoved >= this.squaresToMove)
                            this.state = State.Firing;
                    }
                    else
                    {
                        // Partial step, taken only when the tile ahead was reported free.
                        if (this.collision == Collision.None)
                            this.changeLocation();
                    }
                }

                // Wind-up before a jump. Location does not change, and the texture block below
                // shows the heading's second frame during this state.
                if (this.state == State.StallBeforeJump)
                {
                    this.distanceMoved += this.desiredDistance * Game.elapsedTime / 1f;

                    if (this.distanceMoved > this.desiredDistance)
                    {
                        this.distanceMoved = 0;
                        // Snapping before recording startingJumpLocationY means the Y restored
                        // after a sideways jump is already grid-aligned.
                        this.snapToGrid();
                        this.startingJumpLocationY = this.Location.Y;
                        // Jumping is tested after this block, so the jump begins moving in the
                        // same call.
                        this.state = State.Jumping;
                    }
                }

                if (this.state == State.Jumping)
                {
                    // Speed and length both scale with squaresToJump, so a two-tile jump takes the
                    // same time as a one-tile step.
                    this.distanceMoved += this.desiredDistance * this.squaresToJump * Game.elapsedTime / 1f;
                    this.movementValue = this.desiredDistance * this.squaresToJump * Game.elapsedTime / 1f;

                    if (this.distanceMoved > this.desiredDistance * this.squaresToJump)
                    {
                        // Same overshoot trim as walking, measured against the full jump length.
                        // changeLocation runs here without the collision gate that Moving uses.
                        this.movementValue -= (this.distanceMoved - this.desiredDistance * this.squaresToJump);
                        this.changeLocation();
                        // For a sideways jump, the bob is cancelled by restoring the row recorded
                        // at the start, before rounding and snapping.
                        if (this.movingDirection == Direction.Left || this.movingDirection == Direction.Right)
                            this.Location.Y = this.startingJumpLocationY;
                        this.distanceMoved = 0f;
                        this.Location.X = (int)(this.Location.X + Constants.FLOAT_TO_INT_OFFSET);
                        this.Location.Y = (int)(this.Location.Y + Constants.FLOAT_TO_INT_OFFSET);
                        this.snapToGrid();
                        this.state = State.Stall;
                        // A jump counts as one step toward squaresToMove, however many tiles it
                        // spans.
                        this.squaresMoved++;

                        if (this.squaresMoved >= this.squaresToMove)
                            this.state = State.Firing;
                    }
                    else
                    {
                        this.changeLocation();
                        // In the first half of a sideways jump, Y grows by 5 * squaresToJump per
                        // unit of elapsed time. In the second half it shrinks at the same rate, so
                        // the net change is near zero and the restore at the end removes the rest.
                        // Vertical jumps get no bob.
                        if (this.distanceMoved <= this.desiredDistance * this.squaresToJump / 2)
                        {
                            if (this.movingDirection == Direction.Left || this.movingDirection == Direction.Right)
                                this.Location.Y += 5f * this.squaresToJump * Game.elapsedTime / 1f; // loosely a sin wave
                        }
                        else if (this.distanceMoved > this.desiredDistance * this.squaresToJump / 2)
                        {
                            if (this.movingDirection == Direction.Left || this.movingDirection == Direction.Right)
                                this.Location.Y -= 5f * this.squaresToJump * Game.elapsedTime / 1f; // loosely a sin wave
                        }
                    }
                }

                // apply textureOffsets based on orientation, whether it's walking or getting ready for a jump
                if (this.movingDirection != Direction.None)
                {
                    // Each heading has two frames, at 2 * (int)movingDirection and the index after
                    // it. The wind-up shows the second frame and a jump the first; other states
                    // switch from the first frame to the second once distanceMoved passes 16.
                    if (this.state == State.StallBeforeJump)
                        this.textureOffset = 2 * (int)this.movingDirection + 1;
                    else if (this.state == State.Jumping)
                        this.textureOffset = 2 * (int)this.movingDirection;
                    else
                    {
                        if (this.distanceMoved <= 16)
                            this.textureOffset = 2 * (int)this.movingDirection; // first frame of animation
                        else
                            this.textureOffset = 2 * (int)this.movingDirection + 1; // second frame of animation
                    }
                }
                else
                {
                    // With no heading, for example after collisionAction finds every heading
                    // blocked, offsets 2 and 3 are used.
                    if (this.distanceMoved <= 16)
                        this.textureOffset = 2;
                    else
                        this.textureOffset = 3; // seems default for spacetrooper
                }
            }
        }

        /// <summary>
        /// Clears collision to None when the tile ahead in movingDirection is walkable. It tries
        /// adjacent ground first, then the tile-like lists, then each water entry paired with every
        /// walkable list. Each search returns on its first match; if nothing matches, collision
        /// stays Wall.
        /// </summary>
        public void checkForValidMoves()
        {
            // Starts pessimistic: any path that finds no match leaves Wall, which collisionAction
            // treats as blocked.
            collision = Collision.Wall;

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; i++)
            {
                // The door test depends only on the heading and the enemy's box, not on ground
                // tile i. A door in the tile ahead therefore skips every ground tile, while the
                // later lists are not filtered by doors. If groundList is empty, the door test
                // never runs.
                bool doorFound = false;
                for (int l = 0; l < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; l++)
                {
                    if ((movingDirection == Direction.Up) && (this.boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[l].boundingBox, 0, -32))) doorFound = true;
                    else if ((movingDirection == Direction.Down) && (this.boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[l].boundingBox, 0, 32))) doorFound = true;
                    else if ((movingDirection == Direction.Left) && (this.boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[l].boundingBox, 32, 0))) doorFound = true;
                    else if ((movingDirection == Direction.Right) && (this.boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[l].boundingBox, -32, 0))) doorFound = true;
                }

                if (doorFound == false)
                {
                    switch (movingDirection)
                    {
                        // required: is adjacent to tile, and the current tile you are moving to is already occupied
                        case Direction.Up:
                            // Each heading compares the enemy's box with the ground tile's box at
                            // a fixed offset of 32 along that axis.
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 0, -32))
                                collision = Collision.None;
                            break;
                        case Direction.Down:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 0, 32))
                                collision = Collision.None;
                            break;
                        case Direction.Left:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 32, 0))
                                collision = Collision.None;
                            break;
                        case Direction.Right:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, -32, 0))
                                collision = Collision.None;
                            break;
                    }
                    // The first ground match wins and makes the next move a one-tile step.
                    if (collision != Collision.Wall)
                    {
                        squaresToJump = 1;
                        return;
                    }
                }
            }
            // The remaining walkable lists use the same adjacency test. Switches and triggered
            // tiles count only when Enabled, and sinking tiles only before they are triggered.
            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; j++)
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[j])) return;
            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; j++)
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[j])) return;
            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; j++)
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j].Enabled)
                    if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j])) return;
            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; j++)
                if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j].triggered)
                    if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j])) return;
            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; j++)
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[j])) return;
            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; j++)
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j].Enabled)
                    if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j])) return;
            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; j++)
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[j])) return;

            // Water crossing: each water entry is paired with every walkable object through
            // CheckForValidTileMove. The first water entry that leaves collision other than Wall
            // sets up a two-tile jump.
            for (int it_water = 0; it_water < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; it_water++)
            {
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; j++)
                    this.CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[it_water], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[j]);
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; j++)
                    this.CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[it_water], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[j]);
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; j++)
                    this.CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[it_water], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[j]);
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; j++)
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j].Enabled)
                        this.CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[it_water], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j]);
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; j++)
                    if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j].triggered)
                        this.CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[it_water], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j]);
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; j++)
                    this.CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[it_water], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[j]);
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; j++)
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j].Enabled)
                        this.CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[it_water], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j]);
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; j++)
                    this.CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[it_water], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[j]);

                if (collision != Collision.Wall)
                {
                    squaresToJump = 2;
                    return;
                }
            }
        }

        /// <summary>
        /// Inside checkForValidMoves, collision is still Wall when this runs, so the result says
        /// whether this object lies one tile ahead. Direction.None matches no case and leaves the
        /// result false.
        /// </summary>
        private bool CheckIfNextToTile(STObject tileObject)
        {
            switch (movingDirection)
            {
                // required: is adjacent to tile, and the current tile you are moving to is already occupied
                case Direction.Up:
                    if (boundingBox.Equals(tileObject.boundingBox, 0, -32))
                        collision = Collision.None;
                    break;
                case Direction.Down:
                    if (boundingBox.Equals(tileObject.boundingBox, 0, 32))
                        collision = Collision.None;
                    break;
                case Direction.Left:
                    if (boundingBox.Equals(tileObject.boundingBox, 32, 0))
                        collision = Collision.None;
                    break;
                case Direction.Right:
                    if (boundingBox.Equals(tileObject.boundingBox, -32, 0))
                        collision = Collision.None;
                    break;
            }
            return (this.collision == Collision.None);
        }

        /// <summary>
        /// Checks the current heading, and a Water result triggers the jump wind-up. Any other
        /// blocked result tries the remaining headings in random order until one is free, falling
        /// back to Direction.None when all fail.
        /// </summary>
        protected override void collisionAction()
        {
            this.checkForValidMoves();

            if (this.collision == Collision.Water)
                this.state = State.StallBeforeJump;

            if (this.collision != Collision.None && this.collision != Collision.Water)
            {
                // Candidates are the headings other than the current one, taken in index order
                // from 0 to FOUR_DIRECTIONS - 1.
                List<Direction> alternateDirs = new List<Direction>();

                for (int i = 0; i < Constants.FOUR_DIRECTIONS; i++)
                    if (i != (int)this.movingDirection)
                        alternateDirs.Add((Direction)i);
                int randomIndex = Game.Random(alternateDirs.Count);
                movingDirection = alternateDirs[randomIndex];
                this.checkForValidMoves();

                // A retry that reports Water still counts as blocked here, because the loop stops
                // only on None and the StallBeforeJump switch happened before the loop.
                while (this.collision != Collision.None && alternateDirs.Count != 0)
                {
                    // Removes the tried heading by moving the last candidate into its slot, so
                    // each heading is tried at most once. Example: candidates [Down, Left, Right]
                    // with Left tried and blocked become [Down, Right].
                    alternateDirs[randomIndex] = alternateDirs[alternateDirs.Count - 1];
                    alternateDirs.RemoveAt(alternateDirs.Count - 1);
                    if (alternateDirs.Count != 0)
                    {
                        randomIndex = Game.Random(alternateDirs.Count);
                        movingDirection = alternateDirs[randomIndex];
                        this.checkForValidMoves();
                    }
                    else
                        movingDirection = Direction.None;
                }
            }
        }

        /// <summary>
        /// Picks a random starting heading with its texture offset, then fills eight texel entries
        /// for the animation frames.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            switch ((Direction)Game.Random(4))
            {
                // Each heading starts on its first animation frame, and the offsets are two apart
                // to match the two-frames-per-heading layout used in move.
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

            // Eight 16-pixel-wide columns: frame i spans s from i*16 to i*16+16. Every frame uses
            // the same 32-pixel-tall band placed by textureValue times 16. Example with a 256-high
            // texture and textureValue 3: t runs from 208/256 = 0.8125 to 240/256 = 0.9375.
            for (int i = 0; i < 8; i++)
            {
                texels[i].s[0] = ((i * 16.0f) / Constants.enemyTextureSize.Width);
                texels[i].t[0] = ((Constants.enemyTextureSize.Height - (((int)textureValue) * 16.0f)) / Constants.enemyTextureSize.Height);

                texels[i].s[1] = (i * 16.0f + 16.0f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (((int)textureValue) * 16.0f) + 32.0f) / Constants.enemyTextureSize.Height;
            }
        }

        public override void updateBoundingBox()
        {
            // The X extent follows the location on every call, whatever the heading.
            this.boundingBox.min.X = (int)(this.Location.X + Constants.FLOAT_TO_INT_OFFSET);
            this.boundingBox.max.X = (int)(this.Location.X + Constants.BOUNDING_BOX_ENEMY_WIDTH + Constants.FLOAT_TO_INT_OFFSET);

            // make falling work smoother
            if (movingDirection != Direction.Left && movingDirection != Direction.Right)
            {
                // The Y extent updates only for vertical headings or no heading. The bob of a
                // sideways jump therefore never moves the box's rows, and reset has to set them
                // directly.
                this.boundingBox.min.Y = (int)(this.Location.Y + Constants.FLOAT_TO_INT_OFFSET);
                this.boundingBox.max.Y = (int)(this.Location.Y + Constants.BOUNDING_BOX_ENEMY_HEIGHT + Constants.FLOAT_TO_INT_OFFSET);
            }
        }
    }
}
