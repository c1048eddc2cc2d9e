using System.Collections.Generic;
using System.Drawing;

namespace ST3
{
    /// <summary>
    /// ZodaSpawn moves from corridor to corridor jumping from intersection to intersection. It appears in various areas.
    /// </summary>
    public class ZodaSpawn : Enemy1x1, ITileWalker
    {
        /// <summary>
        /// State dictates how the ZodaSpawn will move: hop 1 square or 2 squares, or side-step scuttle 1 square at a time.
        /// </summary>
        public enum State
        {
            Stall,
            Jumping,
            Scuttle
        }
        private State state;   //Jumping, Stall, or Scuttle
        private int squaresToMove = 1;      //How many squares to jump over, determined at intersection
        private float startingJumpLocationY;//Specifically for the left/right jump, keeps ZodaSpawm in the center of the corridor
        private int squaresScuttled;        //How many squares the ZodaSpawn has scuttled so far

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="location">Location of the ZodaSpawn</param>
        /// <param name="textureValue">Texture position of the enemy sprite</param>
        /// <param name="spriteValue">Collision sprite stuff</param>
        public ZodaSpawn(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            this.Health = 2;
            collisionType = Collision.Enemy_Three_Hearts;
            giveHeart = 0.04f;
            giveStar = 0.25f;
        }

        /// <summary>
        /// Called at the start of a room: resets values
        /// </summary>
        public override void reset()
        {
            base.reset();

            Health = 2;
            state = State.Stall;
            squaresScuttled = 0;

            // Only the Y extent is set here because updateBoundingBox leaves Y alone while moving
            // left or right, so a room must start with a Y box that matches the spawn square.
            boundingBox.min.Y = (int)(Location.Y + 0.1f);
            boundingBox.max.Y = (int)(Location.Y + 32 - 1 + 0.1f);
        }

        /// <summary>
        /// Moves the ZodaSpawn
        /// </summary>
        protected override void move()
		{
            //If hit by an attack, enemy is hit 
			if(hit)
			{
				enemyHit();
			}
			
			//Only move if enough time is passed, if moving, and if not Hit i.e. ice frozen
			if(stallTime >= MAX_STALL_TIME && Health > 0)
			{
                // Collision checks run only at the start of each square, while distanceMoved is
                // zero, so a direction change never happens partway between grid squares.
                if (distanceMoved == 0)
                {
                    collisionAction();
                }

                if (state == State.Stall)
                {
                    if (distanceMoved == 0)
                    {
                        // Saved so that collisionAction runs a second time only when facing the
                        // player actually turned the enemy.
                        Direction previousMovingDirection = movingDirection;

                        //ZodaSpawn turns to face the player if in the same row or column as the player
                        if (Target.boundingBox.min.Y == boundingBox.min.Y)
                        {
                            if (Target.Location.X > Location.X)
                            {
                                movingDirection = Direction.Right;
                            }
                            else if (Target.Location.X < Location.X)
                            {
                                movingDirection = Direction.Left;
                            }
                        }
                        else if (Target.boundingBox.min.X == boundingBox.min.X)
                        {
                            if (Target.Location.Y > Location.Y)
                            {
                                movingDirection = Direction.Up;
                            }
                            else if (Target.Location.Y < Location.Y)
                            {
                                movingDirection = Direction.Down;
                            }
                        }

                        //If ZodaSpawn has changed direction, make sure it can change direction this way
                        if (previousMovingDirection != movingDirection)
                        {
                            // Rechecks moves in the new direction, and may pick a random direction
                            // if the one facing the player is blocked.
                            collisionAction();
                        }
                    }
                }

                if (state == State.Scuttle)
                {
                    // Dividing by 0.95 rather than 1.05 makes a scuttle step slightly quicker than
                    // a stall pause of the same length.
                    distanceMoved += desiredDistance * Game.elapsedTime / 0.95f;

                    movementValue = desiredDistance * Game.elapsedTime / 0.95f;
                    if (distanceMoved > desiredDistance)
                    {
                        // Removes the overshoot of this frame so the total movement for the step
                        // is exactly desiredDistance; with 32 per square and a frame taking
                        // distanceMoved to 35, the last move shrinks by 3.
                        movementValue -= distanceMoved - desiredDistance;

                        // A blocked scuttle still finishes its timer and snaps, but the position
                        // is not changed.
                        if (collision == Collision.None)
                        {
                            changeLocation();
                        }

                        distanceMoved = 0;
                        // Adding 0.1 before truncating keeps a value such as 63.9999 from dropping
                        // to 63 through float error, so the enemy lands on a whole pixel before
                        // snapping.
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);
                        snapToGrid();
                    }
                    else if (collision == Collision.None)
                    {
                        changeLocation();
                    }

                    if (distanceMoved <= 16)
                    {
                        textureOffset = 2;
                    }
                    else
                    {
                        textureOffset = 3;
                    }
                }

                if (state == State.Stall)
                {
                    // The stall state also advances distanceMoved, which acts as the pause timer
                    // before the next hop.
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f;

                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                        snapToGrid();
                        // Records the row before a sideways hop, because the hop arc changes
                        // Location.Y and it must be put back on landing.
                        startingJumpLocationY = Location.Y;

                        //Decides to jump or scuttle. New for Star Tropics III.
                        if (movingDirection != Direction.None)
                        {
                            // About a 1 in 7 chance of scuttling, and only when the player is not
                            // in the same column.
                            int num = Game.Random(7);

                            if (num == 0 && Target.Location.X != this.Location.X)
                            {
                                state = State.Scuttle;
                                squaresScuttled = 0;
                            }
                            else
                            {
                                state = State.Jumping;
                            }
                        }
                    }

                    if (movingDirection == Direction.None)
                    {
                        if (distanceMoved <= 16)
                        {
                            textureOffset = 0;
                        }
                        else
                        {
                            textureOffset = 1;
                        }
                    }
                    else
                    {
                        // Facing sprite for the stall; odd offsets are stall frames and even
                        // offsets, set below, are jump frames for the same direction.
                        textureOffset = ((int)movingDirection * 2) + 1;
                    }
                }

                if (state == State.Jumping)
                {
                    // The hop speed scales with squaresToMove, so a two-square jump takes the same
                    // time as a one-square jump.
                    distanceMoved += desiredDistance * squaresToMove * Game.elapsedTime / 1.05f;
                    movementValue = desiredDistance * squaresToMove * Game.elapsedTime / 1.05f;

                    //If ZodaSpawn is finished jumping, return to state Stall
                    if (distanceMoved > desiredDistance * squaresToMove)
                    {
                        movementValue -= distanceMoved - desiredDistance * squaresToMove;
                        changeLocation();

                        if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                        {
                            // Brings Y back to the starting row so small arc rounding errors
                            // cannot build up from hop to hop.
                            Location.Y = startingJumpLocationY;
                        }

                        distanceMoved = 0;
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);
                        // snapToGrid comes after the 0.1 truncation so the enemy snaps from a
                        // whole-pixel position.
                        snapToGrid();
                        state = State.Stall;
                    }

                    //Else ZodaSpawn is still jumping, so keep jumping
                    else
                    {
                        changeLocation();

                        //Jumps up to look like a hop
                        if (distanceMoved <= desiredDistance * squaresToMove / 2)
                        {
                            if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                            {
                                // The arc rises during the first half of the jump and falls by the
                                // same rate in the second half, so it lands close to
                                // startingJumpLocationY.
                                Location.Y += 5 * squaresToMove * Game.elapsedTime / 1.05f;
                            }
                        }
                        //Else going down from the jump
                        else if (distanceMoved > desiredDistance * squaresToMove / 2)
                        {
                            if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                            {
                                Location.Y -= 5 * squaresToMove * Game.elapsedTime / 1.05f;
                            }
                        }
                    }

                    textureOffset = ((int)movingDirection * 2);
                }
			}
		}

        /// <summary>
        /// Checks what directions ZodaSpawn can go in: 1 square or 2 squares (jump over 1 or 2 squares)
        /// </summary>
        public void checkForValidMoves()
        {
            // Starts out blocked and is cleared only when a landing of one or two squares is
            // found.
            collision = Collision.Wall;
            // Index 0 means a landing one square away and index 1 means a landing two squares
            // away.
            bool[] validMoves = new bool[] { false, false };

            for (int i = 0; i < 2; i++)
            {
                //If there exists a door at this distance, don't count this option
                bool checkAllTwoSquares = false;
                // A door at that distance rules the landing out before any tile can make it valid.
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; j++)
                {
                    if (CheckIfNextToObject(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j], i + 1))
                    {
                        checkAllTwoSquares = true;
                        break;
                    }
                }

                //Checks land tiles (ground and warp tiles)
                if (checkAllTwoSquares == false)
                {
                    for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; j++)
                    {
                        if (CheckIfNextToObject(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[j], i + 1))
                        {
                            validMoves[i] = true;
                            break;
                        }
                    }
                    if (validMoves[i] == false)
                    {
                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; j++)
                        {
                            if (CheckIfNextToObject(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[j], i + 1))
                            {
                                validMoves[i] = true;
                                break;
                            }
                        }
                    }

                    //Checks step tiles because blocks push into those
                    if (validMoves[i] == false)
                    {
                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; j++)
                        {
                            if (CheckIfNextToObject(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[j], i + 1))
                            {
                                validMoves[i] = true;
                                break;
                            }
                        }
                    }

                    //Checks switch tiles, if enabled
                    if (validMoves[i] == false)
                    {
                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; j++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j].Enabled)
                            {
                                if (CheckIfNextToObject(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j], i + 1))
                                {
                                    validMoves[i] = true;
                                    break;
                                }
                            }
                        }
                    }

                    //Checks sinking tiles which are invalid after being triggered
                    if (validMoves[i] == false)
                    {
                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; j++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j].triggered == false)
                            {
                                if (CheckIfNextToObject(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j], i + 1))
                                {
                                    validMoves[i] = true;
                                    break;
                                }
                            }
                        }
                    }

                    //Checks lightswitch tiles
                    if (validMoves[i] == false)
                    {
                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; j++)
                        {
                            if (CheckIfNextToObject(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[j], i + 1))
                            {
                                validMoves[i] = true;
                                break;
                            }
                        }
                    }

                    //Checks triggered tiles, if enabled
                    if (validMoves[i] == false)
                    {
                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; j++)
                        {
                            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j].Enabled)
                            {
                                if (CheckIfNextToObject(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j], i + 1))
                                {
                                    validMoves[i] = true;
                                    break;
                                }
                            }
                        }
                    }

                    //Checks invisible collision tiles
                    if (validMoves[i] == false)
                    {
                        for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; j++)
                        {
                            if (CheckIfNextToObject(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[j], i + 1))
                            {
                                validMoves[i] = true;
                                break;
                            }
                        }
                    }
                }
            }

            //If the enemy can move 2 squares at once, 40% of the time he will move 1 square only. Otherwise in corners he gets stuck a lot.
            if (validMoves[0] == true && validMoves[1] == true)
            {
                // Random(10) below 4 gives the 40% one-square choice when both distances are
                // possible.
                int num = Game.Random(10);
                if (num < 4)
                {
                    squaresToMove = 1;
                }
                else
                {
                    squaresToMove = 2;
                }
            }
            else if (validMoves[0] == true)
            {
                squaresToMove = 1;
            }
            else if (validMoves[1] == true)
            {
                squaresToMove = 2;
            }
            else
            {
                // Zero tells collisionAction that nothing is reachable in this direction and a new
                // one must be tried.
                squaresToMove = 0;
            }

            if (squaresToMove > 0)
            {
                collision = Collision.None;
            }
        }

        /// <summary>
        /// Returns true if an object is next to ZodaSpawn (if there is space he can move to)
        /// </summary>
        /// <param name="stObject">Object that ZodaSpawn may move next to</param>
        /// <param name="squaresAway">The distance ZodaSpawn can move away from an object</param>
        /// <returns>True if object is next to enemy</returns>
        private bool CheckIfNextToObject(STObject stObject, int squaresAway)
        {
            bool distanceCheck = false;
            switch (movingDirection)
            {
                // Offsets use 32-pixel squares; the sign tells which side of the enemy box the
                // object must lie on for each direction.
                case Direction.Up: if (boundingBox.Equals(stObject.boundingBox, 0, -32 * squaresAway)){ distanceCheck = true; }  break;
                case Direction.Down: if (boundingBox.Equals(stObject.boundingBox, 0, 32 * squaresAway)){ distanceCheck = true; }  break;
                case Direction.Left: if (boundingBox.Equals(stObject.boundingBox, 32 * squaresAway, 0)){ distanceCheck = true; }  break;
                case Direction.Right: if (boundingBox.Equals(stObject.boundingBox, -32 * squaresAway, 0)){ distanceCheck = true; }  break;
            }
            return distanceCheck;
        }

        /// <summary>
        /// Actions to do when ZodaSpawn encounters an object
        /// </summary>
        protected override void collisionAction()
        {
            //If scuttling, stop scuttling after 5 squares or when encountering a wall
            if (state == State.Scuttle)
            {
                // Stops after five scuttled squares; the counter moves up once for each square at
                // its start.
                if (squaresScuttled == 5)
                {
                    state = State.Stall;
                    squaresScuttled = 0;
                }
                else
                {
                    squaresScuttled += 1;
                    checkAllCollisions();
                    if (collision != Collision.None)
                    {
                        state = State.Stall;
                        squaresScuttled = 0;
                    }
                }
            }

            // Not an else branch, so a scuttle that has just ended goes straight on to choose a
            // jump this same frame.
            if (state == State.Stall)
            {
                checkForValidMoves();

                //If there are no valid moves, choose one at random
                if (squaresToMove == 0)
                {
                    List<Direction> validMoves = new List<Direction>();
                    for (int i = 0; i < 4; i++)
                    {
                        // Leaves out the blocked direction, so at most three directions are tried.
                        if (i != (int)movingDirection)
                        {
                            validMoves.Add((Direction)i);
                        }
                    }

                    int num = Game.Random(validMoves.Count);
                    movingDirection = validMoves[num];
                    checkForValidMoves();

                    //Check the remaining directions until it can move to a valid spot
                    while (squaresToMove == 0 && validMoves.Count != 0)
                    {
                        // Swap-remove drops the direction that failed without keeping order, so
                        // each direction is tried at most once.
                        validMoves[num] = validMoves[validMoves.Count - 1];
                        validMoves.RemoveAt(validMoves.Count - 1);

                        if (validMoves.Count != 0)
                        {
                            num = Game.Random(validMoves.Count);
                            movingDirection = validMoves[num];
                            checkForValidMoves();
                        }
                        else
                        {
                            // When every direction fails, the enemy faces None and stays in place
                            // with its idle frames.
                            movingDirection = Direction.None;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the bounding box - from the base "STObject" class
        /// </summary>
        public override void updateBoundingBox()
        {
            boundingBox.min.X = (int)(Location.X + 0.1f);
            boundingBox.max.X = (int)(Location.X + 32 - 1 + 0.1f);

            // During a sideways hop the Y box stays on the corridor row while Location.Y rises and
            // falls for the arc.
            if (movingDirection != Direction.Left && movingDirection != Direction.Right)
            {
                boundingBox.min.Y = (int)(Location.Y + 0.1f);
                boundingBox.max.Y = (int)(Location.Y + 32 - 1 + 0.1f);
            }
        }
	
        /// <summary>
        /// Creates the texture coordinates
        /// </summary>
        /// <param name="textureValue">Texture coordinate position of the enemy sprite</param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Random(4) gives one of the four straight directions, assuming Up, Down, Left and
            // Right are enum values 0 to 3.
            switch ((Direction)Game.Random(4))
            {
                case Direction.Up: textureOffset = 0; movingDirection = Direction.Up; break;
                case Direction.Down: textureOffset = 2; movingDirection = Direction.Down; break;
                case Direction.Left: textureOffset = 4; movingDirection = Direction.Left; break;
                case Direction.Right: textureOffset = 6; movingDirection = Direction.Right; break;
            }

            //Sets up the texture coordinates for stalling
            for (int i = 0; i < 2; i++)
			{
				// Texture columns start at 16 sprite widths across, and rows are counted down from
				// the top of the sheet because OpenGL t runs upward.
				texels[i].s[0] = ((float)((i + 16) * 16.0f)/(float)Constants.enemyTextureSize.Width);
				texels[i].t[0] = ((float)(Constants.enemyTextureSize.Height - (int)textureValue * 16)/(float)Constants.enemyTextureSize.Height);
				texels[i].s[1] = ((float)((i + 16) * 16.0f + 16.0f)/(float)Constants.enemyTextureSize.Width);
				texels[i].t[1] = ((float)(Constants.enemyTextureSize.Height - (int)textureValue * 16 + 16.0f)/(float)Constants.enemyTextureSize.Height);
			}

            //Sets up the texture coodinates for jumping
            for (int i = 0; i < 6; i++)
			{
				texels[i + 2].s[0] = ((float)((i + 16) * 16.0f)/(float)Constants.enemyTextureSize.Width);
				texels[i + 2].t[0] = ((float)(Constants.enemyTextureSize.Height - (int)textureValue * 16)/(float)Constants.enemyTextureSize.Height);
				texels[i + 2].s[1] = ((float)((i + 16) * 16.0f + 16.0f)/(float)Constants.enemyTextureSize.Width);
				texels[i + 2].t[1] = ((float)(Constants.enemyTextureSize.Height - (int)textureValue * 16 + 16.0f)/(float)Constants.enemyTextureSize.Height);
			}
        }
    }
}
