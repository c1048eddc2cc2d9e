using System;
using System.Collections.Generic;
using System.Drawing;
using Tao.OpenGl;

/* This class defines the methods for the Rattus type of enemy and defines what each method
 * does because all enemies that are of this type will share the same methods defined here.
 */
namespace ST3
{
    /* Rattus move in a straight direction in squares given random extra squares and spins around
     * at least three times before it is allowed to move.
     */
    public class Rattus : Enemy1x1
    {
        /* Additional Variables:
         * 
         * extraSquares - The number of squares to go thru before spinning 
         * around before moving again.
         * 
         * squaresMoved - The number of squares moved so far before doing a spin
         * around.
         * 
         * spinTime - The time counter for spinning, don't want to spin instantly.
         * 
         * spinCount - The amount of spins so far before moving again.
         * 
         * spinning - Boolean value saying that we are or are not spinning again.
         * 
         * nextMovingDirection - Storing the next direction next to the current
         * direction as the next direction that this enemy will move after
         * spinning thru directions.
         */

        //random number generated from zero to two will be previously moved squares before spinning again
        private int extraSquares = Game.Random(3);
        private uint squaresMoved;

        private float spinTime;
        private float spinCount;

        private bool spinning;
        private Direction nextMovingDirection;

        /* Rattus constructor calls Enemy constructor and sets up some extra things
        * like collision, gives heart and gives star.
        */
        public Rattus(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2.0f;
            collisionType = Collision.Enemy_One_Heart;
            giveHeart = 0.08f;
            giveStar = 0.2f;
        }//end of Rattus

        /* This resets the values so that if player resets room, redo the enemy values.
         */
        public override void reset()
        {
            base.reset();
            Health = 2.0f;
            squaresMoved = 0;
            spinTime = 0;
            spinCount = 0;
            spinning = false;
        }//end of reset

        protected override void move()
        {
            //check if any attacks has hit this enemy
            if( hit )
            {
                enemyHit();
            }//end of if

            //If Rattus enemy is not stalled AND Rattus health is over 0 
            if (stallTime >= MAX_STALL_TIME && Health > 0.0f)
            {
                //find out if we are spinning and we are not already spinning
                if( distanceMoved == 0.0f &&
                    squaresMoved >= (4 + extraSquares) )
                {
                    spinning = true;

                    collisionAction();
                }//end of if

                //check to find out if we spinning around the object, otherwise just move it
                if (spinning == false)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.75f;
                    movementValue = desiredDistance * Game.elapsedTime / 1.75f;
                }//end of if

                //check to see if distanceMoved value is greater than the enemy's desiredDistance
                if (distanceMoved > desiredDistance)
                {
                    //recalibrate/adjust location values to the max movement distance
                    movementValue -= (distanceMoved - (desiredDistance));

                    //change the location value of the current enemy x or y position
                    if (collision == Collision.None && !onTile)
                    {
                        changeLocation();
                    }//end of if

                    //reset distance moved back to zero
                    distanceMoved = 0.0f;
                    //snap to grid, no glitches occur when doing this, makes things smooth
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);
                    squaresMoved++;
                    snapToGrid();
                }//end of if
                else if (spinning == false)
                {
                    //change the location value of the current enemy x or y position
                    if (collision == Collision.None && !onTile)
                    {
                        changeLocation();
                    }//end of if
                }//end of else if
                else if( spinning == true )
                {
                    spinTime += Game.elapsedTime;
                    //create a small delay time before rattus spins outwards wildly
                    if( spinTime > 0.4f )
                    {
                        // Each quarter turn adds 0.25, so 3.0 means twelve quarter turns, three
                        // full spins.
                        spinCount += 0.25f;

                        //rotate rattus a quarter turn, based on original movingDirection
                        switch( movingDirection )
                        {
                            case Direction.Up:
                                movingDirection = Direction.Right;
                                break;
                            case Direction.Down:
                                movingDirection = Direction.Left;
                                break;
                            case Direction.Left:
                                movingDirection = Direction.Up;
                                break;
                            case Direction.Right:
                                movingDirection = Direction.Down;
                                break;
                        }//end of if

                        // Stops only after three spins and when facing the chosen direction, so up
                        // to three extra quarter turns may follow.
                        if( spinCount >= 3.0f &&
                            movingDirection == nextMovingDirection )
                        {
                            spinCount = 0.0f;
                            spinning = false;
                            squaresMoved = 0;
                            extraSquares = Game.Random(3);
                        }//end of if

                        // Resetting here gives one quarter turn every 0.4 seconds.
                        spinTime = 0.0f;
                    }//end of if
                }//end of if

                //change animation walking sprites
                if (distanceMoved <= 8.0f)
                {
                    // Offset is two frames per direction, alternating every 8 units of travel;
                    // while spinning distanceMoved stays at zero so the first frame of each facing
                    // shows.
                    textureOffset = (int)movingDirection * 2;
                }//end of if
                else if (distanceMoved > 8.0f &&
                           distanceMoved <= 16.0f)
                {
                    textureOffset = ((int)movingDirection * 2) + 1;
                }//end of else if
                else if (distanceMoved > 16.0f &&
                          distanceMoved <= 24.0f)
                {
                    textureOffset = ((int)movingDirection * 2);
                }//end of else if
                else
                {
                    textureOffset = ((int)movingDirection * 2) + 1;
                }//end of else
            }//end of if
        }//end of move()

        /* Rattus needs to spin around the current direction it is going in,
         * switchs the direction it is going in, 
         * unimportant the collision Wall, Tile, Door, etc.
         */
        protected override void collisionAction()
        {
            //store the original moving direction before switching
            Direction originalMovingDirection = movingDirection;

            //if collision occurs, pick a new direction and hope not to find another collision
            List<Direction> listOfDirections = new List<Direction>();

            int p;
            for (p = 0; p < 4; p++)
            {
                listOfDirections.Add((Direction)p);
            }//end of for

            //generate random number and then retrieve the random direction from the list
            int randomInd = Game.Random(listOfDirections.Count);
            movingDirection = listOfDirections[randomInd];

            checkAllCollisions();

            // Same swap-remove search as Octot; if all four are blocked the last tried direction
            // is kept as the target.
            while (collision != Collision.None && listOfDirections.Count != 0)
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

                    checkAllCollisions();

                    //do while loop
                }//end of if
            }//end of while

            //store the next move direction to stop spinning once it hits the next direction
            nextMovingDirection = movingDirection;
            //switch back to original so it will continue spinning to next direction
            movingDirection = originalMovingDirection;
        }//end of collisionAction

        /* Each enemy will have a specific texel layout in the texture and that is defined here.
         */
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            //get random direction
            movingDirection = (Direction)Game.Random(4);

            //setup initial texture texels starting based on moving direction
            switch (movingDirection)
            {
                case Direction.Up:
                    textureOffset = 0;
                    break;
                case Direction.Down:
                    textureOffset = 2;
                    break;
                case Direction.Left:
                    textureOffset = 4;
                    break;
                case Direction.Right:
                    textureOffset = 6;
                    break;
            }//end of switch

            int i;
            // All eight slots point at the same texture row, frames 8 to 15, two per direction in
            // Up, Down, Left, Right order matching textureOffset.
            for (i = 0; i < 8; i++)
            {
                texels[i].s[0] = (float)((i + 8) * 16.0f) /
                                        Constants.enemyTextureSize.Width;
                texels[i].t[0] = (float)(Constants.enemyTextureSize.Height - (((int)textureValue) * 16.0f)) /
                                        Constants.enemyTextureSize.Height;
                texels[i].s[1] = (float)(((i + 8) * 16.0f) +
                                            16.0f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = (float)(Constants.enemyTextureSize.Height -
                                         (((int)textureValue) * 16.0f) +
                                            16.0f) / Constants.enemyTextureSize.Height;
            }//end of for
        }//end of setupTextureCoordinate
    }//end of Rattus class
}//end of ST3 namespace
