using System.Collections.Generic;
using System.Drawing;

namespace ST3
{
    /// <summary>
    /// Stakes move 4 squares ahead and disappear... if stuck between walls then close to walls.
    /// </summary>
    public class Stake : Enemy1x2, ITileWalker
    {
        private bool playedSFX;
        private int squaresMoved;   //starting on the 2nd square

        /// <summary>
        /// Constructor for Stake which appears 
        /// </summary>
        /// <param name="location">Location of the Stake</param>
        /// <param name="textureValue">Texture position of the enemy sprite</param>
        /// <param name="spriteValue">Collision sprite stuff</param>
        public Stake(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 1;
            collisionType = Collision.Enemy_Two_Hearts;
            giveHeart = 0.08f;
            giveStar = 0.2f;

            // Stakes cannot be damaged, and hit starts as true, presumably as far as the shown
            // code goes, so the base logic treats them as already struck.
            invincible = true;
            hit = true;
            movingDirection = Direction.None;
            isVisible = false;
            allowCollision = false;
        }

        /// <summary>
        /// Called at the start of a room: resets values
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

        /// <summary>
        /// Moves the Stake
        /// </summary>
        protected override void move()
        {
            //Initialization for moving
            if (distanceMoved == 0)
            {
                collisionAction();
            }

            //Moves, taking 1.75 seconds per square 
            distanceMoved += desiredDistance * Game.elapsedTime / 1.75f;
            movementValue = desiredDistance * Game.elapsedTime / 1.75f;

            // Each square is one full appear and vanish cycle; movementValue is set to a whole
            // 32-pixel square so the jump lands exactly on the grid.
            if (distanceMoved > desiredDistance)
            {
                squaresMoved += 1;
                movementValue = 32;

                // After four moves, or when blocked, the Stake moves to a new spot around the
                // target.
                if (collision == Collision.None && squaresMoved < 5)
                {
                    changeLocation();
                }
                else
                {
                    findStartingSpot();
                }

                distanceMoved = 0;
                Location.X = (int)(Location.X + 0.1f);
                Location.Y = (int)(Location.Y + 0.1f);
                snapToGrid();
            }

            //Does things depending on the state of disappearance of the Stake
            if (distanceMoved <= 4)
            {
                allowCollision = false;
                isVisible = false;

                if (playedSFX == false)
                {
                    // playedSFX is cleared in the hidden tail of the cycle, so the sound plays
                    // once for each appearance.
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.mirror);
                    playedSFX = true;
                }
            }
            else if (distanceMoved > 4 && distanceMoved <= 7)
            {
                allowCollision = true;
                isVisible = true;
                textureOffset = 0;
            }
            else if (distanceMoved > 7 && distanceMoved <= 11)
            {
                allowCollision = true;
                isVisible = true;
                textureOffset = 1;
            }
            else if (distanceMoved > 11 && distanceMoved <= 18)
            {
                allowCollision = true;
                isVisible = true;
                textureOffset = 2;
            }
            else if (distanceMoved > 18 && distanceMoved <= 23)
            {
                allowCollision = true;
                isVisible = true;
                textureOffset = 1;
            }
            else if (distanceMoved > 23 && distanceMoved <= 28)
            {
                allowCollision = true;
                isVisible = true;
                textureOffset = 0;
            }
            else
            {
                allowCollision = false;
                isVisible = false;
                playedSFX = false;
            }
        }

        /// <summary>
        /// Actions to do when Stake encounters an object
        /// </summary>
        protected override void collisionAction()
        {
            if (movingDirection == Direction.None)
            {
                findStartingSpot();
            }
        }

        /// <summary>
        /// Finds a random valid square up to 4 squares away, and removes squares behind Stakes, and removes door-adjacency
        /// so Stakes cannot trap doors.
        /// </summary>
        private void findStartingSpot()
        {
            AcquireTarget(null);

            squaresMoved = 0;   //Resets squarres moved

            //Array of possible squares that the beginning Stake square can be in: up to 4 squares, Up Down Left Right possible
            List<bool[]> gridPossibilities = new List<bool[]>();
            // Rows are distances 0 to 4 from the target square; columns are 0 up the screen, 1
            // down, 2 right, 3 left, in the order of the test offsets.
            for (int i = 0; i < 5; i++)
            {
                gridPossibilities.Add(new bool[4] { false, false, false, false });
            }

            //Checks tile objects, if not already set as allowed, check below:
            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; j++)
            {
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[j], ref gridPossibilities);
            }

            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; j++)
            {
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[j], ref gridPossibilities);
            }

            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; j++)
            {
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[j], ref gridPossibilities);
            }

            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; j++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j].Enabled)
                {
                    startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j], ref gridPossibilities);
                }
            }

            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; j++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j].Enabled)
                {
                    startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j], ref gridPossibilities);
                }
            }

            for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; j++)
            {
                startingSpot(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[j], ref gridPossibilities);
            }

            //Reference box aligned to the grid square of the target
            Sprite.BoundingBox targetBoundingBox = new Sprite.BoundingBox();
            // Snaps the target to its grid square, with an 8-pixel offset on Y for the box of this
            // two-tall enemy.
            targetBoundingBox.min.Set((int)(Target.boundingBox.min.X / SpriteObject.FULL) * SpriteObject.FULL, (int)(Target.boundingBox.min.Y / SpriteObject.FULL) * SpriteObject.FULL + 8);
            targetBoundingBox.max.Set((int)((Target.boundingBox.max.X + 1) / SpriteObject.FULL) * SpriteObject.FULL - 1, (int)(Target.boundingBox.max.Y / SpriteObject.FULL) * SpriteObject.FULL + 8 - 1);

            //Checks doors, if found, sets corresponding squares as invalid
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i].Enabled)
                {
                    Door tempDoor = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[i];

                    // Row 0 is skipped, so the target's own square is never removed because of a
                    // door.
                    for (int j = gridPossibilities.Count - 1; j >= 1; j--)
                    {
                        if (gridPossibilities[j][0] == true && targetBoundingBox.Equals(tempDoor.boundingBox, 0, j * SpriteObject.FULL))
                        {
                            gridPossibilities[j][0] = false;
                        }

                        if (gridPossibilities[j][1] == true && targetBoundingBox.Equals(tempDoor.boundingBox, 0, j * -SpriteObject.FULL))
                        {
                            gridPossibilities[j][1] = false;
                        }

                        if (gridPossibilities[j][2] == true && targetBoundingBox.Equals(tempDoor.boundingBox, j * SpriteObject.FULL, 0))
                        {
                            gridPossibilities[j][2] = false;
                        }

                        if (gridPossibilities[j][3] == true && targetBoundingBox.Equals(tempDoor.boundingBox, j * -SpriteObject.FULL, 0))
                        {
                            gridPossibilities[j][3] = false;
                        }
                    }
                }
            }

            //Iterates through earlier Stakes and blocks the directions they already use
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Count; i++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i] is Stake)
                {
                    Stake stake = (Stake)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i];

                    //Only Stakes before this one in the list are considered
                    if (stake == this)
                    {
                        // Only earlier Stakes in the list count, so two Stakes do not each block
                        // the other and no direction ends up used twice.
                        break;
                    }
                    else
                    {
                        for (int j = gridPossibilities.Count - 1; j >= 1; j--)
                        {
                            // Direction indices are matched against the direction each Stake is
                            // moving, which is the reverse of its placement side for left and
                            // right.
                            if (gridPossibilities[j][0] == true && stake.movingDirection == Direction.Up)
                            {
                                gridPossibilities[j][0] = false;
                            }

                            if (gridPossibilities[j][1] == true && stake.movingDirection == Direction.Down)
                            {
                                gridPossibilities[j][1] = false;
                            }

                            if (gridPossibilities[j][2] == true && stake.movingDirection == Direction.Right)
                            {
                                gridPossibilities[j][2] = false;
                            }

                            if (gridPossibilities[j][3] == true && stake.movingDirection == Direction.Left)
                            {
                                gridPossibilities[j][3] = false;
                            }
                        }
                    }
                }
            }

            //A blocked square also blocks every square beyond it in the same direction
            for (int i = 0; i < gridPossibilities.Count - 1; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (gridPossibilities[i][j] == false)
                    {
                        gridPossibilities[i + 1][j] = false;
                    }
                }
            }

            //Collects the valid directions at the farthest distance that has any
            List<Direction> finalArray = new List<Direction>();
            int maxDistance = -1;

            // Searches from the farthest distance, so the Stake starts as far as it can, up to
            // four squares away.
            for (int i = gridPossibilities.Count - 1; i >= 0; i--)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (gridPossibilities[i][j] == true)
                    {
                        finalArray.Add((Direction)j);
                    }
                }

                if (finalArray.Count > 0)
                {
                    maxDistance = i;
                    break;
                }
            }
           
            //Picks one of those directions at random and places the Stake there
            movingDirection = Direction.None;
            // If nothing is valid, movingDirection stays None and the next move tries again by way
            // of collisionAction.
            if (maxDistance > -1)
            {
                int num = Game.Random(finalArray.Count);
                movingDirection = finalArray[num];

                //For up and down directions, use targetBoundingBox min location and spawn to that distance, otherwise reverse the enemy's direction
                switch (movingDirection)
                {
                    case Direction.Up: Location.Set(targetBoundingBox.min.X + 0, targetBoundingBox.min.Y + maxDistance * -SpriteObject.FULL); break;
                    case Direction.Down: Location.Set(targetBoundingBox.min.X + 0, targetBoundingBox.min.Y + maxDistance * SpriteObject.FULL); break;
                    // A Stake placed on the left is given a rightward direction so it moves toward
                    // the target; up and down are kept as chosen.
                    case Direction.Left:
                        movingDirection = Direction.Right;
                        Location.Set(targetBoundingBox.min.X + maxDistance * -SpriteObject.FULL, targetBoundingBox.min.Y + 0); break;
                    case Direction.Right:
                        movingDirection = Direction.Left;
                        Location.Set(targetBoundingBox.min.X + maxDistance * SpriteObject.FULL, targetBoundingBox.min.Y + 0); break;
                }

                updateBoundingBox();
            }

            checkAllCollisions();
        }

        /// <summary>
        /// Checks spots for valid placement in the grid to spawn Stakes
        /// </summary>
        /// <param name="stObject">An object in the room to check</param>
        /// <param name="list">The list of bools which represents valid spawning positions</param>
        private void startingSpot(STObject stObject, ref List<bool[]> list)
        {
            //Reference box aligned to the grid square of the target
            Sprite.BoundingBox targetBoundingBox = new Sprite.BoundingBox();
            targetBoundingBox.min.Set((int)(Target.boundingBox.min.X / SpriteObject.FULL) * SpriteObject.FULL, (int)(Target.boundingBox.min.Y / SpriteObject.FULL) * SpriteObject.FULL + 8);
            targetBoundingBox.max.Set((int)((Target.boundingBox.max.X + 1) / SpriteObject.FULL) * SpriteObject.FULL - 1, (int)(Target.boundingBox.max.Y / SpriteObject.FULL) * SpriteObject.FULL + 8 - 1);

            //Set's objects according to near our bounding box
            for (int i = list.Count - 1; i >= 0; i--)
            {
                // Any floor-type object at the matching offset marks that distance and direction
                // as open; a true mark is never cleared here.
                if (list[i][0] == false && targetBoundingBox.Equals(stObject.boundingBox, 0, i * SpriteObject.FULL)) { list[i][0] = true; }
                if (list[i][1] == false && targetBoundingBox.Equals(stObject.boundingBox, 0, i * -SpriteObject.FULL)) { list[i][1] = true; }
                if (list[i][2] == false && targetBoundingBox.Equals(stObject.boundingBox, i * SpriteObject.FULL, 0)) { list[i][2] = true; }
                if (list[i][3] == false && targetBoundingBox.Equals(stObject.boundingBox, i * -SpriteObject.FULL, 0)) { list[i][3] = true; }
            }
        }

        /// <summary>
        /// Creates the texture coordinates
        /// </summary>
        /// <param name="textureValue">Texture coordinate position of the enemy sprite</param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int i = 0; i < 3; i++)
            {
                texels[i].s[0] = ((i + 16) * 16.0f / (float)Constants.enemyTextureSize.Width);
                texels[i].t[0] = ((float)(Constants.enemyTextureSize.Height - (int)textureValue * 16) / (float)Constants.enemyTextureSize.Height);
                texels[i].s[1] = (((i + 16) * 16.0f + 16.0f) / (float)Constants.enemyTextureSize.Width);
                // Adds 32 rather than 16 because this sprite is two squares tall.
                texels[i].t[1] = ((float)(Constants.enemyTextureSize.Height - (int)textureValue * 16 + 32.0f) / (float)Constants.enemyTextureSize.Height);
            }
        }
    }
}
