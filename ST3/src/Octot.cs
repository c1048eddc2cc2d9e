using System;
using System.Collections.Generic;
using System.Drawing;
using Tao.OpenGl;

/* This class defines the methods for the Octot type of enemy and defines what each method
 * does because all enemies that are of this type will share the same methods defined here.
 */
namespace ST3
{
    /* Octots move in a hopping pattern and only move in a random straight direction.
     */
    public class Octot : Enemy1x1
    {
        /* Additional Variables:
         * 
         * squareToJump - The number of squares this Octot should jump when 
         * moving.
         * 
         * startingJumpLocationY - The original y starting position when Octot
         * decides to move in a left or right direction.
         * 
         * leftRightMovingDirection - Only needed to store the old left or right
         * direction if Octot picks up and moves the opposite direction which then
         * messes up the direction method when drawing.
         */
        private int squaresToJump = 1;

        /// <summary>
        /// Only meaningful while hopping left or right; set in collisionAction just before a move
        /// begins.
        /// </summary>
        private float startingJumpLocationY;

        /// <summary>
        /// Only ever holds Left or Right, used as the sprite row so up or down hops do not change
        /// the facing.
        /// </summary>
        private Direction leftRightMovingDirection;

        /* Octot constructor calls Enemy constructor and sets up some extra things
         * like collision, gives heart and gives star.
         */
        public Octot(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 1.0f;
            collisionType = Collision.Enemy_One_Heart;
            giveHeart = 0.08f;
            // Uses the stall constant as the star drop value, so it is tied to MAX_STALL_TIME.
            giveStar = MAX_STALL_TIME;
        }//end of Octot

        /* This resets the values so that if player resets room, redo the enemy values.
         */
        public override void reset()
        {
            base.reset();

            Health = 1.0f;
            squaresToJump = 1;
            // The Y box is set here because updateBoundingBox leaves Y alone for sideways moves,
            // and the starting direction is always left or right.
            boundingBox.min.Y = (int)(Location.Y + 0.1f);
            boundingBox.max.Y = (int)(Location.Y + 31.0f + 0.1f);
        }//end of reset

        /* Let's only duplicate what all Octot enemies will do and that
         * is move in a random direction when not stalled.
         */
        protected override void move()
        {
            //check if any attacks has hit this enemy
            if( hit )
            {
                enemyHit();
            }//end of if

            //If Octot enemy is not stalled AND Octot health is over 0 
            if (stallTime >= MAX_STALL_TIME && Health > 0.0f)
            {
                //check if we have a collision
                if (distanceMoved == 0.0f)
                {
                    // A new direction is only chosen at the start of a move, when distanceMoved
                    // has been reset to zero after landing.
                    collisionAction();
                }//end of if

                /*  How many squares should Octot jump with one movement? Default is
                 *  one square but if next square is not valid, then 2.
                 *  
                 *  Delta time is factored in here, otherwise it looks jerky so reminder,
                 *  this is a must always with any movements (movementValue).
                 **/
                distanceMoved += (desiredDistance * (float)squaresToJump) *
                                 Game.elapsedTime / 1.8f;

                //store distance moved to give to another method to know how much to move
                movementValue = (desiredDistance * (float)squaresToJump) *
                                 Game.elapsedTime / 1.8f;

                //check to see if distanceMoved value is greater than the enemy's desiredDistance
                if (distanceMoved > desiredDistance * squaresToJump)
                {
                    //recalibrate/adjust location values to the exact max movement distance
                    movementValue -= distanceMoved - (desiredDistance * (float)squaresToJump);
                    //change the location value of the current enemy x or y position
                    if (collision != Collision.Wall)
                    {
                        changeLocation();

                        if( movingDirection == Direction.Left ||
                            movingDirection == Direction.Right )
                        {
                            // A sideways hop bobs Y up then down while moving, so the landing
                            // restores the Y it had at take-off, removing any drift left by the
                            // arc.
                            Location.Y = startingJumpLocationY;
                        }//end of if
                    }//end of if
                    //reset distance moved back to zero
                    distanceMoved = 0.0f;
                    //snap to grid, no glitches occur when doing this, makes things smooth
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);
                    snapToGrid();
                }//end of if
                else if (collision != Collision.Wall)                             //else if collision is not wall
                {
                    //change the location value of the current enemy x or y position
                    changeLocation();

                    //Octot must jump for some reason so this must be animated
                    if (distanceMoved <= (desiredDistance * (float)squaresToJump) / 2.0f)
                    {
                        if (movingDirection == Direction.Left ||
                            movingDirection == Direction.Right)
                        {
                            Location.Y += (5.0f * (float)squaresToJump) * Game.elapsedTime / 
                                           1.8f;
                        }//end of if
                    }//end of if
                    else if (distanceMoved > (desiredDistance * (float)squaresToJump) / 2.0f)
                    {
                        if (movingDirection == Direction.Left ||
                            movingDirection == Direction.Right)
                        {
                            Location.Y -= (5.0f * (float)squaresToJump) * Game.elapsedTime /
                                           1.8f;
                        }//end of if
                    }//end of else if
                }//end of else

                //change octot sprite if walking
                if (collision != Collision.Wall)
                {
                    // Sprites come from the stored left or right direction rather than
                    // movingDirection, so hops up or down keep the last sideways facing. Two
                    // frames per direction, hence the multiply by 2.
                    textureOffset = (int)leftRightMovingDirection * 2;
                }//end of if
                else                                                                                  //else change octot sprite if waiting
                {
                    //change to waiting sprite
                    if (distanceMoved <= 8.0f)
                    {
                        textureOffset = (int)leftRightMovingDirection * 2;
                    }//end of if
                    else if (distanceMoved > 8.0f && distanceMoved <= 16.0f)
                    {
                        textureOffset = ((int)leftRightMovingDirection * 2) +
                                         1;
                    }//end of else if
                    else if (distanceMoved > 16.0f && distanceMoved <= 24.0f)
                    {
                        textureOffset = (int)leftRightMovingDirection * 2;
                    }//end of else if
                    else
                    {
                        textureOffset = ((int)leftRightMovingDirection * 2) +
                                         1;
                    }//end of else
                }//end of else
            }//end of if
        }//end of move()

        /* Octot is not allowed to walk over a wall, tile stepable objects. This will do a 
         * quick check to make sure that the movingDirection being used, that octot will not
         * hit a wall or step on something stepable.
         */
        public void checkForValidMoves()
        {
            //setup the struct in case we have a collision
            collision = Collision.Wall;

            int k;
            bool doorExists;
            int door;

            //check if there is a ground first ofcourse
            for (k = 0; k < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; k++)
            {
                //check if there is a door to override collisions, only doors holding open
                doorExists = false;

                // A door adjacent in the move direction counts as blocking, so this ground square
                // cannot clear the collision even if ground lies there.
                for (door = 0; door < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; door++)
                {
                    switch (movingDirection)
                    {
                        case Direction.Up:
                            // The offset argument shifts this enemy's box by one 32 unit square
                            // toward the move direction before comparing.
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[door].boundingBox,
                                                   0.0f, -32.0f))
                            {
                                doorExists = true;
                            }//end of if
                            break;
                        case Direction.Down:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[door].boundingBox,
                                                   0.0f, 32.0f))
                            {
                                doorExists = true;
                            }//end of if
                            break;
                        case Direction.Left:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[door].boundingBox,
                                                   32.0f, 0.0f))
                            {
                                doorExists = true;
                            }//end of if
                            break;
                        case Direction.Right:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[door].boundingBox,
                                                   -32.0f, 0.0f))
                            {
                                doorExists = true;
                            }//end of if
                            break;
                    }//end of switch
                }//end of for door

                //if we did not find a door, figure out if there is a collision for the appropriate movingDirection
                if (!doorExists)
                {
                    switch (movingDirection)
                    {
                        case Direction.Up:
                            //if moving up, the current boundingBox location minus imagesize is same as another boundingBox location
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[k].boundingBox,
                                                   0.0f, -32.0f))
                            {
                                //set collision type
                                collision = Collision.None;
                            }//end of if
                            break;
                        case Direction.Down:
                            //if moving down, the current boundingBox location plus imagesize is same as another boundingBox location
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[k].boundingBox,
                                                   0.0f, 32.0f))
                            {
                                //set collision type
                                collision = Collision.None;
                            }//end of if
                            break;
                        case Direction.Left:
                            //if moving left, the current boundingBox location minus imagesize is same as another boundingBox location
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[k].boundingBox,
                                                   32.0f, 0.0f))
                            {
                                //set collision type
                                collision = Collision.None;
                            }//end of if
                            break;
                        case Direction.Right:
                            //if moving right, the current boundingBox location plus imagesize is same as another boundingBox location
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[k].boundingBox,
                                                   -32.0f, 0.0f))
                            {
                                //set collision type
                                collision = Collision.None;
                            }//end of if
                            break;
                    }//end of switch

                    // Ground found next to the enemy makes a one-square move possible, but the
                    // return skips every tile check after it, so tiles lying on ground are not
                    // tested here.
                    if (collision != Collision.Wall)
                    {
                        squaresToJump = 1;
                        return;
                    }//end of if
                }//end of if
            }//end of for called 2

            //check if there is a tile first ofcourse
            int i;
            // Any blocking object next to the enemy overrides the ground result with Tile, which
            // still counts as not Wall for the check at line 351.
            for (i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; i++)
            {
                //check if this currentmoving direction is against a straight on tile
                CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[i]);
            }//end of normal tiles

            //check trigger step list
            int j;
            for (j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; j++)
            {
                //check if this currentmoving direction is against a straight on tile
                CheckIfStandingNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[j]);
            }//end of normal tiles

            //check trigger switch list
            int k2;
            for (k2 = 0; k2 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; k2++)
            {
                //check if switch is ON, only then enemy is concerned about walking on it
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[k2].Enabled == true)
                {
                    //check if this currentmoving direction is against a straight on tile
                    CheckIfStandingNextToTile(
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[k2]);
                }//end of if
            }//end of for normal tiles with switches

            //check sinking list
            int k3;
            // A sinking tile only blocks before it has been triggered.
            for (k3 = 0; k3 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; k3++)
            {
                //check if tile has not sunk yet
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[k3].triggered == false)
                {
                    //check if this currentmoving direction is against a straight on tile
                    CheckIfStandingNextToTile(
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[k3]);
                }//end of if
            }//end of for sinking tile list

            //check light switch list
            int k4;
            for (k4 = 0; k4 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; k4++)
            {
                //check if this currentmoving direction is against a straight on tile
                CheckIfStandingNextToTile(
                    Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[k4]);
            }//end of for normal tiles with light switches

            //check trigger tile list, let the tile check if it is closed or not
            int k5;
            for (k5 = 0; k5 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; k5++)
            {
                //check if tile is enabled, it is closed
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[k5].Enabled == true)
                {
                    //check if this currentmoving direction is against a straight on tile
                    CheckIfStandingNextToTile(
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[k5]);
                }//end of if
            }//end of if for trigger list

            //check invisible tile list, these are always on so it will block no matter what
            int k6;
            for (k6 = 0; k6 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; k6++)
            {
                //check if this currentmoving direction is against a straight on tile
                CheckIfStandingNextToTile(
                    Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[k6]);
            }//end of invisible tiles

            // Reached when no ground square was free; Tile here also yields a one-square move.
            if (collision != Collision.Wall)
            {
                squaresToJump = 1;
                return;
            }//end of if

            //check water tiles too, because Octot can jump over them
            int k7;
            // Each water square is tested against every blocking object; CheckForValidTileMove,
            // not shown, decides from the pair whether a two-square leap is possible.
            for (k7 = 0; k7 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; k7++)
            {
                //check if there is a tile first ofcourse
                int k8;
                for (k8 = 0;
                     k8 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count;
                     k8++)
                {
                    //check if this current move is against a straight on tile
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[k7],
                                          Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[k8]);
                }//end of tile

                //check if there is a ground first ofcourse
                int k9;
                for (k9 = 0;
                     k9 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count;
                     k9++)
                {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[k7],
                                          Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[k9]);
                }//end of for called 2

                //check trigger step list
                int k10;
                for (k10 = 0; k10 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; k10++)
                {
                    //check if this currentmoving direction is against a straight on tile
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[k7],
                                          Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[k10]);
                }//end of normal tiles

                //check trigger switch list
                int k11;
                for (k11 = 0; k11 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; k11++)
                {
                    //check if switch is ON, only then enemy is concerned about walking on it
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[k11].Enabled == true)
                    {
                        //check if this current move is against a straight on tile
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[k7],
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[k11]);
                    }//end of if
                }//end of for normal tiles with switches

                //check sinking list
                int k12;
                for (k12 = 0; k12 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; k12++)
                {
                    //check if tile has not sunk yet
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[k12].triggered == false)
                    {
                        //check if this current move is against a straight on tile
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[k7],
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[k12]);
                    }//end of if
                }//end of for sinking tile list

                //check light switch list
                int k13;
                for (k13 = 0; k13 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; k13++)
                {
                    //check if this current move is against a straight on tile
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[k7],
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[k13]);
                }//end of for normal tiles with light switches

                //check trigger tile list, let the tile check if it is closed or not
                int k14;
                for (k14 = 0; k14 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; k14++)
                {
                    //check if tile is enabled, it is closed
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[k14].Enabled == true)
                    {
                        //check if this current move is against a straight on tile
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[k7],
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[k14]);
                    }//end of if
                }//end of if for trigger list

                //check invisible tile list, these are always on so it will block no matter what
                int k15;
                for (k15 = 0; k15 < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; k15++)
                {
                    //check if this current move is against a straight on tile
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[k7],
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[k15]);
                }//end of invisible tiles

                // Any water square that clears the collision makes this a two-square leap; the
                // method returns on the first success.
                if (collision != Collision.Wall)
                {
                    //the move goes over the water, so jump two squares
                    squaresToJump = 2;
                    return;
                }//end of if
            }//end of for water
        }//end of checkForValidMoves

        /* This private method checks if this is a valid tile move and not a wall.
         */
        private void CheckIfStandingNextToTile(STObject tileObject)
        {
            // The square sizes used as offsets are fixed at 32, matching the 32 unit enemy box;
            // they must change together.
            switch (movingDirection)
            {
                case Direction.Up:
                    //if moving up, the current boundingBox location minus imagesize is same as another boundingBox location
                    if (boundingBox.Equals(tileObject.boundingBox,
                                           0.0f, -32.0f))
                    {
                        //set collision type
                        collision = Collision.Tile;
                        // Returns on the first match; further tiles cannot change the result once
                        // Tile is set.
                        return;
                    }//end of if
                    break;
                case Direction.Down:
                    //if moving down, the current boundingBox location plus imagesize is same as another boundingBox location
                    if (boundingBox.Equals(tileObject.boundingBox,
                                           0.0f, 32.0f))
                    {
                        //set collision type
                        collision = Collision.Tile;
                        return;
                    }//end of if
                    break;
                case Direction.Left:
                    //if moving left, the current boundingBox location minus imagesize is same as another boundingBox location
                    if (boundingBox.Equals(tileObject.boundingBox,
                                           32.0f, 0.0f))
                    {
                        //set collision type
                        collision = Collision.Tile;
                        return;
                    }//end of if
                    break;
                case Direction.Right:
                    //if moving right, the current boundingBox location plus imagesize is same as another boundingBox location
                    if (boundingBox.Equals(tileObject.boundingBox,
                                           -32.0f, 0.0f))
                    {
                        //set collision type
                        collision = Collision.Tile;
                        return;
                    }//end of if
                    break;
            }//end of switch
        }//end of CheckIfStandingNextToTile

        /* Updates the enemy's boundingBox
         */
        public override void updateBoundingBox()
        {
            //adjust to compensate for a slight increase in value the boundingBox.min value, Octot only
            boundingBox.min.X = (int)(Location.X + 0.1f);
            // Box width is 31 plus the base, giving a 32 unit square with the 0.1 rounding guard
            // on both edges.
            boundingBox.max.X = (int)(Location.X + 31.0f + 0.1f);

            //handle differently if Octot is moving left or right because we need to lock the y min/max value until Octot lands from hop
            if (movingDirection != Direction.Left && movingDirection != Direction.Right)
            {
                boundingBox.min.Y = (int)(Location.Y + 0.1f);
                boundingBox.max.Y = (int)(Location.Y + 31.0f + 0.1f);
            }//end of if
        }//end of updateBoundingBox

        /* Octot will have a special collision action handled and that is if Octot hits
         * a wall, Octot will have to pick a new direction as it will stop moving.
         */
        protected override void collisionAction()
        {
            //if collision occurs
            if (collision == Collision.Wall)
            {
                //create a direction list and store all four directions
                List<Direction> listOfDirections = new List<Direction>();

                int p;
                // Direction values 0 to 3 are assumed to be the four moving directions in enum
                // order.
                for (p = 0; p < 4; p++)
                {
                    listOfDirections.Add((Direction)p);
                }//end of for

                //generate random number and then retrieve the random direction from the list
                int randomInd = Game.Random(listOfDirections.Count);
                movingDirection = listOfDirections[randomInd];

                //make sure no walls are hit and do checks for finding walls
                checkForValidMoves();

                // Swap-remove drops the tried direction in constant time; order does not matter
                // because the next pick is random again. Each direction is tried at most once.
                while (collision == Collision.Wall && listOfDirections.Count != 0)
                {
                    //we have formed a collision so remove this direction and try another one
                    listOfDirections[randomInd] = listOfDirections[listOfDirections.Count - 1];
                    //remove direction that was just tried
                    listOfDirections.RemoveAt(listOfDirections.Count - 1);

                    if (listOfDirections.Count != 0)
                    {
                        //generate random number and then retrieve the random direction from the list
                        randomInd = Game.Random(listOfDirections.Count);
                        movingDirection = listOfDirections[randomInd];

                        //make sure no walls are hit and do checks for finding walls
                        checkForValidMoves();

                        //do while loop
                    }//end of if
                    else
                    {
                        // With every direction blocked the enemy stays put as None, and since
                        // collision stays Wall it waits and retries after the next full distance
                        // cycle.
                        movingDirection = Direction.None;
                    }//end of else
                }//end of while

                //if left or right, store it as it will be switching between left/right direction when jumping
                if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                {
                    // Up or down picks keep the previous sideways facing for the sprite.
                    leftRightMovingDirection = movingDirection;
                }//end of if

                //store the y location value before Octot hops up and stays in that location until it lands back in spot
                startingJumpLocationY = Location.Y;

            }//end of if
            else
            {
                //the last move is done, so reset the jump back to one square
                squaresToJump = 1;
                //reset collision since we found an exception, must be done, otherwise next collisionAction() will be handled for a wall check
                collision = Collision.Wall;
            }//end of else
        }//end of collisionAction
        
        /* Each enemy will have a specific texel layout in the texture and that is defined here.
        */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            //get random number for left/right direction
            int randLeftRight = Game.Random(2);

            //assign an initial direction, if '0' left first else right first
            if (randLeftRight == 0)
            {
                // Offsets 4 and 6 match (int)Left * 2 and (int)Right * 2 as used in move, assuming
                // Left is 2 and Right is 3.
                textureOffset = 4;
                movingDirection = Direction.Left;
            }//end of if
            else
            {
                textureOffset = 6;
                movingDirection = Direction.Right;
            }//end of else
            leftRightMovingDirection = movingDirection;

            //the up and down texels are not used, so set them to zero
            int t;
            // Slots 0 to 3 would be up and down frames; they are blanked because an Octot only
            // faces left or right.
            for (t = 0; t < 4; t++)
            {
                texels[t].s[0] = 0.0f;
                texels[t].t[0] = 0.0f;
                texels[t].s[1] = 0.0f;
                texels[t].t[1] = 0.0f;
            }//end of for loop

            //t is left as it is because set up left moving directions
            int m;
            // t is 4 after the previous loop, so this fills slots 4 to 7 with four consecutive 16
            // pixel cells starting at column 8 of the enemy texture row.
            for (m = 0; m < 4; m++)
            {
                texels[t + m].s[0] = ((m + 8) * 16.0f) /
                                      Constants.enemyTextureSize.Width;
                // The row is counted from the top by textureValue, so t is flipped against the
                // texture height for OpenGL's bottom-up coordinates.
                texels[t + m].t[0] = ((Constants.enemyTextureSize.Height - (((int)textureValue) * 16.0f)) /
                                       Constants.enemyTextureSize.Height);
                texels[t + m].s[1] = (((m + 8) * (16.0f) + 16.0f) /
                                       Constants.enemyTextureSize.Width);
                texels[t + m].t[1] = ((Constants.enemyTextureSize.Height - (((int)textureValue) * (16.0f)) +
                                           16.0f) / Constants.enemyTextureSize.Height);
            }//end of for
        }//end of setupTextureCoordinate
    }//end of Octot class
}//end of ST3 namespace
