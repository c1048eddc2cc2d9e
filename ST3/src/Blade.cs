/*
 * Runs an enemy that keeps reappearing in line with the player and sliding toward them one square
 * at a time, flickering in and out once per square. reset, and collisionAction while there is no
 * direction, call findStartingSpot. It marks every standable tile up to four tiles from the player
 * on each side, removes spots blocked by enabled doors or taken by earlier blades, then places the
 * blade as far out as possible and aims it at the player. move advances the blade each frame and
 * toggles visibility, collision and the animation frame by how far into the square it is. After
 * the fifth completed square, or on any collision, it picks a new placement.
 */
using System;
using System.Collections.Generic;
using Tao.OpenGl;
using System.Drawing;

namespace ST3
{
    public class Blade : Enemy1x2, ITileWalker
    {
        /// <summary>
        /// Counts squares completed since the last placement; findStartingSpot zeroes it and move
        /// re-places the blade once it reaches 5.
        /// </summary>
        int squaresMoved;
        /// <summary>
        /// Keeps the sound to one play per square's appear-and-vanish cycle; move sets it in the
        /// first band and clears it only in the band past 28.
        /// </summary>
        bool playedSFX;
        /// <summary>
        /// Selects which triple of frames move shows: 0 gives frame indexes 0 to 2, 1 gives 3 to 5;
        /// only horizontal placements write it, so a vertical placement keeps the last value.
        /// </summary>
        int beginningTextureOffset;

        public Blade(
            PointF location,
            TextureValue textureValue,
            SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 1;
            collisionType = Collision.Enemy_Two_Hearts;

            giveHeart = 0.08f;
            giveStar = 0.2f;

            invincible = true;
            hit = true;
            // With no direction and collision off, the blade does nothing until findStartingSpot
            // runs, either from reset or from collisionAction's Direction.None check at a square
            // boundary.
            movingDirection = Direction.None;
            isVisible = false;

            allowCollision = false;
        }

        #region reset
        /// <summary>
        /// Restores the constructor's hidden, harmless state after base.reset, then places the
        /// blade straight away instead of waiting for move.
        /// </summary>
        public override void reset()
        {
            base.reset();

            Health = 1;
            hit = true;
            movingDirection = Direction.None;
            isVisible = false;

            allowCollision = false;

            findStartingSpot();
        }
        #endregion

        #region move
        protected override void move()
        {
            // At the start of each square, collisionAction re-places the blade only if it has no
            // direction, for example after a placement that found no room.
            if (distanceMoved == 0)
                collisionAction();
            // Each frame adds desiredDistance times elapsedTime divided by 1.9, so a square
            // finishes once elapsedTime has summed past about 1.9, whatever desiredDistance is.
            distanceMoved += desiredDistance * Game.elapsedTime / 1.9f;
            movementValue = desiredDistance * Game.elapsedTime / 1.9f;
            if (distanceMoved > desiredDistance)
            {
                squaresMoved++;
                // The per-frame fraction set above is replaced by a whole 32 for the step that
                // completes the square.
                movementValue = 32;
                // Moves on only while collision is None and fewer than 5 squares are done; the
                // fifth completion, or any other collision value, triggers a fresh placement near
                // the player instead.
                if (collision == Collision.None && squaresMoved < 5)
                {
                    changeLocation();
                }
                else
                {
                    findStartingSpot();
                }
                distanceMoved = 0;
                // Adding 0.1 before truncating absorbs float error just under a whole number:
                // 63.97 becomes 64, while 64.5 still becomes 64.
                Location.X = (int)(Location.X + 0.1f);
                Location.Y = (int)(Location.Y + 0.1f);

                snapToGrid();
            }

            // The bands run in order, so each else-if covers the range above the previous bound:
            // hidden up to 4, visible through 28 with frames 0, 1, 2, 1, 0 of the chosen triple,
            // and hidden again after 28. For example, distanceMoved 15 falls in the 11 to 18 band
            // and shows frame beginningTextureOffset * 3 + 2.
            if (distanceMoved <= 4)
            {
                allowCollision = false;
                isVisible = false;

                // Plays the sound once on entering the hidden start band, not on every frame the
                // band lasts.
                if (!playedSFX)
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.mirror);
                    playedSFX = true;
                }
            }
            else if (distanceMoved <= 7)
            {
                allowCollision = true;
                isVisible = true;
                textureOffset = (beginningTextureOffset * 3) + 0;
            }
            else if (distanceMoved <= 11)
            {
                allowCollision = true;
                isVisible = true;
                textureOffset = (beginningTextureOffset * 3) + 1;
            }
            else if (distanceMoved <= 18)
            {
                allowCollision = true;
                isVisible = true;
                textureOffset = (beginningTextureOffset * 3) + 2;
            }
            else if (distanceMoved <= 23)
            {
                allowCollision = true;
                isVisible = true;
                textureOffset = (beginningTextureOffset * 3) + 1;
            }
            else if (distanceMoved <= 28)
            {
                allowCollision = true;
                isVisible = true;
                textureOffset = (beginningTextureOffset * 3) + 0;
            }
            else
            {
                allowCollision = false;
                isVisible = false;
                // Clearing the flag here re-arms the sound for the next square's cycle.
                playedSFX = false;
            }
        }

        protected override void collisionAction()
        {
            // Only a blade with no direction is re-placed; one that has a direction keeps its
            // course.
            if (movingDirection == Direction.None)
            {
                findStartingSpot();
            }
        }
        #endregion

        #region findStartingSpot
        /// <summary>
        /// Chooses where the blade next appears and which way it travels. It writes Location,
        /// movingDirection, beginningTextureOffset and squaresMoved, then runs checkAllCollisions
        /// on the result.
        /// </summary>
        void findStartingSpot()
        {
            // Placement builds gridPossibilities[distance][direction], where true means a standable tile lies
            // that many tiles from the player in that direction.
            AcquireTarget(null);
            // Starts a new run of squares for the placement being chosen.
            squaresMoved = 0;
            // Five rows cover distances 0 to 4 from the player. Each row has four columns that are
            // later read back as (Direction)j, so the column order must match Direction values 0
            // to 3.
            List<bool[]> gridPossibilities = new List<bool[]>();
            for (int i = 0; i < 5; i++)
                gridPossibilities.Add(new bool[4]);

            #region compile gridPossibilities
            // Each walkable list adds its marks, and switches and triggered tiles count only when
            // Enabled. Marks from different lists add up, because startingSpot never clears a
            // flag.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; i++)
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i], ref gridPossibilities);

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; i++)
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[i], ref gridPossibilities);

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; i++)
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[i], ref gridPossibilities);

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].Enabled)
                {
                    startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i], ref gridPossibilities);
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i].Enabled)
                {
                    startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i], ref gridPossibilities);
                }
            }

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; i++)
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[i], ref gridPossibilities);
            #endregion


            // The player's box is snapped down to the tile it lies in and shifted 8 on Y, the same
            // box startingSpot builds, so the door test below lines up with the marks already
            // made.
            Sprite.BoundingBox playerBox = new Sprite.BoundingBox();
            playerBox.min.Set((int)(Target.boundingBox.min.X / SpriteObject.FULL) * SpriteObject.FULL,
                (int)(Target.boundingBox.min.Y / SpriteObject.FULL) * SpriteObject.FULL + 8);
            playerBox.max.Set((int)((Target.boundingBox.max.X + 1) / SpriteObject.FULL) * SpriteObject.FULL - 1,
                (int)(Target.boundingBox.max.Y / SpriteObject.FULL) * SpriteObject.FULL + 8 - 1);


            // Enabled doors clear any distance from 1 to 4 where they sit; distance 0, the
            // player's own tile, is never cleared here.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i].Enabled)
                {
                    Door currentDoor = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i];
                    #region compile gridPossibilities
                    for (int j = gridPossibilities.Count - 1; j >= 1; j--)
                    {
                        if (gridPossibilities[j][0])
                            if (playerBox.Equals(currentDoor.boundingBox, 0, j * SpriteObject.FULL))
                                gridPossibilities[j][0] = false;
                        if (gridPossibilities[j][1])
                            if (playerBox.Equals(currentDoor.boundingBox, 0, j * -SpriteObject.FULL))
                                gridPossibilities[j][1] = false;
                        if (gridPossibilities[j][2])
                            if (playerBox.Equals(currentDoor.boundingBox, j * SpriteObject.FULL, 0))
                                gridPossibilities[j][2] = false;
                        if (gridPossibilities[j][3])
                            if (playerBox.Equals(currentDoor.boundingBox, j * -SpriteObject.FULL, 0))
                                gridPossibilities[j][3] = false;
                    }
                    #endregion
                }
            }

            // Only blades earlier in the enemy list are checked, because the loop stops at this
            // one. Each earlier blade's movingDirection clears the matching column at distances 1
            // to 4, so this blade cannot start from it.
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i] is Blade)
                {
                    Blade currentBlade = (Blade)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i];
                    if (currentBlade == this)
                        break;
                    #region compile gridPossibilities
                    for (int j = gridPossibilities.Count - 1; j >= 1; j--)
                    {
                        if (gridPossibilities[j][0] &&
                            currentBlade.movingDirection == Direction.Up)
                            gridPossibilities[j][0] = false;
                        if (gridPossibilities[j][1] &&
                            currentBlade.movingDirection == Direction.Down)
                            gridPossibilities[j][1] = false;
                        if (gridPossibilities[j][2] &&
                            currentBlade.movingDirection == Direction.Right)
                            gridPossibilities[j][2] = false;
                        if (gridPossibilities[j][3] &&
                            currentBlade.movingDirection == Direction.Left)
                            gridPossibilities[j][3] = false;
                    }
                    #endregion
                }
            }

            // A gap closes off the rest of a column. A false at distance i clears i + 1, and the
            // upward loop carries that to the end: true, true, false, true, true becomes true,
            // true, false, false, false.
            for (int i = 0; i < gridPossibilities.Count - 1; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (!gridPossibilities[i][j])
                        gridPossibilities[i + 1][j] = false;
                }
            }

            // Scans from the farthest distance down and stops at the first row with any usable
            // column. The blade therefore starts as far out as the gaps allow, with a random pick
            // among that row's columns; maxDistance stays -1 when every flag is false.
            List<Direction> newDirections = new List<Direction>();
            int maxDistance = -1;
            for (int i = gridPossibilities.Count - 1; i >= 0; i--)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (gridPossibilities[i][j])
                        newDirections.Add((Direction)j);
                }

                if (newDirections.Count > 0)
                {
                    maxDistance = i;
                    break;
                }
            }

            // With no usable spot the direction stays None and the location is unchanged, so the
            // next collisionAction at a square boundary tries again.
            movingDirection = Direction.None;
            if (maxDistance > -1)
            {
                int quickIndex = Game.Random(newDirections.Count);
                movingDirection = newDirections[quickIndex];
                switch (movingDirection)
                {
                    // Vertical columns keep their direction: the Up column puts the blade below
                    // the player in Y, and Up travels toward larger Y (as Bonehead's chase shows).
                    // Horizontal columns are flipped instead, so the blade always heads back
                    // toward the player.
                    case Direction.Up: Location.Set(playerBox.min.X + 0, playerBox.min.Y + maxDistance * -SpriteObject.FULL); break;
                    case Direction.Down: Location.Set(playerBox.min.X + 0, playerBox.min.Y + maxDistance * SpriteObject.FULL); break;
                    case Direction.Left:
                        movingDirection = Direction.Right;
                        Location.Set(playerBox.min.X + maxDistance * -SpriteObject.FULL, playerBox.min.Y + 0);
                        // A start on the left uses frames 3 to 5; a start on the right uses frames
                        // 0 to 2.
                        beginningTextureOffset = 1;
                        break;
                    case Direction.Right:
                        movingDirection = Direction.Left;
                        Location.Set(playerBox.min.X + maxDistance * SpriteObject.FULL, playerBox.min.Y + 0);
                        beginningTextureOffset = 0;
                        break;
                }
                // The box is refreshed from the new location before checkAllCollisions tests it;
                // when no spot was found, the check runs on the unchanged box.
                updateBoundingBox();
            }
            checkAllCollisions();
        }

        /// <summary>
        /// Sets list[i][c] to true when stObject's box equals the snapped player box under the
        /// offset for distance i and column c. It only ever sets flags, so calls for many objects
        /// build their union in the shared list.
        /// </summary>
        void startingSpot(STObject stObject, ref List<bool[]> list)
        {
            // Rebuilt on each call from Target, so it matches the box findStartingSpot builds from
            // the same Target.
            Sprite.BoundingBox playerBox = new Sprite.BoundingBox();
            playerBox.min.Set((int)(Target.boundingBox.min.X / SpriteObject.FULL) * SpriteObject.FULL,
                (int)(Target.boundingBox.min.Y / SpriteObject.FULL) * SpriteObject.FULL + 8);
            playerBox.max.Set((int)((Target.boundingBox.max.X + 1) / SpriteObject.FULL) * SpriteObject.FULL - 1,
                (int)(Target.boundingBox.max.Y / SpriteObject.FULL) * SpriteObject.FULL + 8 - 1);
            // Runs down to distance 0, so the player's own tile can be marked too.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                if (!list[i][0])
                {
                    if (playerBox.Equals(stObject.boundingBox, 0, i * SpriteObject.FULL))
                        list[i][0] = true;
                }
                if (!list[i][1])
                {
                    if (playerBox.Equals(stObject.boundingBox, 0, i * -SpriteObject.FULL))
                        list[i][1] = true;
                }
                if (!list[i][2])
                {
                    if (playerBox.Equals(stObject.boundingBox, i * SpriteObject.FULL, 0))
                        list[i][2] = true;
                }
                if (!list[i][3])
                {
                    if (playerBox.Equals(stObject.boundingBox, i * -SpriteObject.FULL, 0))
                        list[i][3] = true;
                }
            }
        }
        #endregion

        #region setupTextureCoordinates

        /// <summary>
        /// Maps six frames from 16-pixel-wide columns 16 to 21 of the enemy sheet. Each frame spans
        /// 32 pixels in t, starting at Height - textureValue * 16. Dividing by the sheet size turns
        /// pixels into 0-to-1 coordinates.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int i = 0; i < 6; i++)
            {
                texels[i].s[0] = (i + 16) * 16.0f / Constants.enemyTextureSize.Width;
                //t
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (((int)textureValue) * 16.0f)) / Constants.enemyTextureSize.Height;

                texels[i].s[1] = ((i + 16) * 16 + 16.0f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (((int)textureValue) * 16.0f) + 32) / Constants.enemyTextureSize.Height;
            }
        }
        #endregion
    }
}
