/*
 * Moves village characters around a room one tile at a time, at random. Each frame, nextFrame()
 * runs move(), refreshes the bounding box, advances the walking animation and draws. At the start
 * of each step period, move() may pick an open direction, set destinationLocation one tile away
 * and check it against the room's walls, other characters' destinations and Game.mikeOW's
 * destination before committing. The step then runs with the same timing, clamping and grid
 * snapping as SubC.move(), and draw() leaves Game.currentTexture set to the people texture.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace ST3
{
    public class VPeople : STObject
    {
        #region Properties
        /// <summary>
        /// Result of the last check of a planned step; move() only translates while this is None or
        /// Ground.
        /// </summary>
        public Collision collision;
        public bool isMoving = false;
        public float distanceMoved = 0;
        public float textureDistance = 0;

        /// <summary>
        /// Position given to the constructor; reset() returns both Location and destinationLocation
        /// to it.
        /// </summary>
        protected PointF startingLocation = new PointF(0,0);
        public Direction facingDirection = Direction.Down;
        public Direction movingDirection = Direction.None;
        private float desiredDistance = Constants.characterWidth;
        /// <summary>
        /// Tile this character is heading for; reset() and a cancelled step set it to the current
        /// position. Other characters compare their own planned tile against it.
        /// </summary>
        public PointF destinationLocation = new PointF(0,0);
        #endregion

        #region Initialization Functons
        // Constructors
        public VPeople(PointF location, 
                        TextureValue textureValue,
                        SpriteValue spriteValue)
        {
            // Wall is the type other characters take on when they plan this character's tile.
            this.collisionType = Collision.Wall;
            this.Location = new PointF(location.X, location.Y);
            this.startingLocation = new PointF(location.X, location.Y);
            this.spriteValue = spriteValue;
            // The texels must exist before setupTextureCoordinates() writes into them.
            this.texels = new Sprite.TextureCoordinates[Constants.VPeople_Texels];
            for (int i = 0; i < Constants.VPeople_Texels; i++)
            {
                this.texels[i] = new Sprite.TextureCoordinates();
            }

            this.setupTextureCoordinates(textureValue);
            this.reset();
        }

        /// <summary>
        /// Returns the character to its start, standing and facing down. updateBoundingBox()
        /// follows the position change so collision tests see the new place. The closing
        /// updateTexture() call also advances textureDistance by one frame's share.
        /// </summary>
        public void reset()
        {
            this.Location.X = startingLocation.X;
            this.Location.Y = startingLocation.Y;

            this.destinationLocation.X = startingLocation.X;
            this.destinationLocation.Y = startingLocation.Y;

            this.updateBoundingBox();

            this.textureOffset = Constants.villagerDownTextureOne;
            this.collision = Collision.None;
            this.distanceMoved = 0;
            this.isMoving = false;
            this.movingDirection = Direction.None;
            this.facingDirection = Direction.Down;

            this.updateTexture();
        }
        #endregion

        /// <summary>
        /// Sets the shared Game.currentTexture to the people texture before drawing. It stays set
        /// afterwards, and VObject tiles with useCurrentTexture read it.
        /// </summary>
        public override void draw()
        {
            Game.currentTexture = Game.textures.peopleTexture;
            base.draw();
        }

        #region Setup Texture

        /// <summary>
        /// Column i of the people texture is frame i, and textureValue picks the row counted down
        /// from the texture height: t spans from Height - textureValue*16 to 16 pixels beyond that.
        /// For example, textureValue 1 spans Height-16 to Height, and textureValue 2 spans
        /// Height-32 to Height-16.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (uint i = 0; i < Constants.VPeople_Texels; i++)
            {
                this.texels[i].s[0] = (i * 16f) / Constants.peopleTextureSize.Width;
                this.texels[i].t[0] = 
                    ((Constants.peopleTextureSize.Height) - ((int)textureValue * 16f)) / 
                    Constants.peopleTextureSize.Height;

                this.texels[i].s[1] = ((i * 16f) + 16f) / Constants.peopleTextureSize.Width;
                this.texels[i].t[1] = 
                    ((Constants.peopleTextureSize.Height) - ((int)textureValue * 16f) + 
                    16f) / Constants.peopleTextureSize.Height;
            }
        }
        #endregion

        #region Move Player
        /// <summary>
        /// The bounding box is refreshed after move() so the next collision check uses the new
        /// position, and the texture is chosen before draw().
        /// </summary>
        public void nextFrame(int roomNum)
        {
            move(roomNum);
            this.updateBoundingBox();
            updateTexture();
            draw();
        }

        /// <summary>
        /// distanceMoved advances every frame, moving or not, so it returns to 0 once per step
        /// period. A new step is decided only at that moment, which means idle characters try again
        /// at the same pace as walking ones.
        /// </summary>
        public void move(int roomNum)
        {
            float movingDistance = 0;
            bool goalReachedFlag = false;

            if (distanceMoved == 0)
            {
                // No new step is chosen for the character held in Game.personTalkingTo.
                if (this != Game.personTalkingTo)
                {
                    // A step is tried only when Game.Random(Constants.X10_Random) returns 0;
                    // otherwise the character stands for this step period.
                    if (Game.Random(Constants.X10_Random) == 0)
                    {
                        List<Direction> possibleDirections = new List<Direction>();
                        // add any open directions to list
                        if (this.Location.X > Constants.leftXLocation)
                        {
                            possibleDirections.Add(Direction.Left);
                        }
                        if (this.Location.X < Constants.rightXLocation)
                        {
                            possibleDirections.Add(Direction.Right);
                        }
                        if (this.Location.Y > Constants.bottomYLocation)
                        {
                            possibleDirections.Add(Direction.Down);
                        }
                        if (this.Location.Y < Constants.topYLocation)
                        {
                            possibleDirections.Add(Direction.Up);
                        }                        

                        // grab a random direction from the list and move
                        if (possibleDirections.Count > 0)
                        {
                            // The destination is one character width away, matching the distance
                            // move() covers in one step.
                            int randomDirectionIdx = Game.Random(possibleDirections.Count);

                            this.movingDirection = possibleDirections[randomDirectionIdx];
                            if (this.movingDirection == Direction.Up)
                            {
                                this.destinationLocation = new PointF(this.Location.X, this.Location.Y + Constants.characterWidth);
                            }
                            else if (this.movingDirection == Direction.Down)
                            {
                                this.destinationLocation = new PointF(this.Location.X, this.Location.Y - Constants.characterWidth);
                            }
                            else if (this.movingDirection == Direction.Left)
                            {
                                this.destinationLocation = new PointF(this.Location.X - Constants.characterWidth, this.Location.Y);
                            }
                            else if (this.movingDirection == Direction.Right)
                            {
                                this.destinationLocation = new PointF(this.Location.X + Constants.characterWidth, this.Location.Y);
                            }

                            // Walls are tested against the current bounding box shifted toward
                            // movingDirection, and other characters against destinationLocation.
                            // Any result other than None cancels the step and resets the
                            // destination to the current position.
                            checkForObjectCollisions(roomNum);
                            if (this.collision != Collision.None)
                            {
                                this.movingDirection = Direction.None;
                                this.destinationLocation.Set(this.Location.X, this.Location.Y);
                                this.isMoving = false;
                            }
                            else
                            {
                                this.isMoving = true;
                                this.facingDirection = this.movingDirection;
                            }
                        }
                        else
                        {
                            this.movingDirection = Direction.None;
                            this.destinationLocation.Set(this.Location.X, this.Location.Y);
                            this.isMoving = false;
                        }
                    }
                    else
                    {
                        this.movingDirection = Direction.None;
                        this.destinationLocation.Set(this.Location.X, this.Location.Y);
                        this.isMoving = false;
                    }
                }
            }

            // Same timing as SubC.move(): with desiredDistance 16 and frames of 6, the third
            // frame's 6 is cut to 4 so the step totals 16. A total exactly equal to
            // desiredDistance ends the step one frame later with no extra movement.
            this.distanceMoved += desiredDistance * Game.elapsedTime;;
            movingDistance = desiredDistance * Game.elapsedTime;
            if (distanceMoved > desiredDistance)
            {
                movingDistance -= distanceMoved - desiredDistance;
		        this.distanceMoved = 0;
                goalReachedFlag = true;
            }

            // Translation and grid snapping happen only while isMoving is set; None and Ground
            // collisions allow the move.
            if (isMoving)
            {
                if (this.collision == Collision.None ||
                    this.collision == Collision.Ground) 
                {
                    switch (this.movingDirection)
                    {
                        case Direction.Up:
                            this.Location.Y += movingDistance;
                            break;

                        case Direction.Down:
                            this.Location.Y -= movingDistance;
                            break;

                        case Direction.Left:
                            this.Location.X -= movingDistance;
                            break;

                        case Direction.Right:
                            this.Location.X += movingDistance;
                            break;
                    }
                }

                if (goalReachedFlag)
                {
                    // isMoving is not cleared here; it changes only at the next step decision.
                    Direction OldDirection = this.movingDirection;
                    this.movingDirection = Direction.None;
                    // Adding 0.1 before truncating absorbs float drift, so 47.96 becomes 48.
                    this.Location.X = (int)(this.Location.X + 0.1f);
                    this.Location.Y = (int)(this.Location.Y + 0.1f);

                    switch (OldDirection)
                    {
                        case Direction.Up:
                        case Direction.UpperLeft:
                        case Direction.UpperRight:
                            // Same grid as SubC.move(): vertical positions sit at
                            // tile*characterWidth + characterOffset + halfCharacterWidth, and the
                            // threshold picks either this tile or the next one (Up) or the
                            // previous one (Down).
                            int UpperTile = (int)this.Location.Y / Constants.characterWidth;
                            if (this.Location.Y > 
                                    (UpperTile * Constants.characterWidth) + 
                                    Constants.characterOffset + 
                                    Constants.halfCharacterWidth +
                                    Constants.halfCharacterWidth)
                                {
                                    this.Location.Y = ((UpperTile + 1) * Constants.characterWidth) + 
                                                      Constants.characterOffset + 
                                                      Constants.halfCharacterWidth;
                                }
                                else
                                {
                                    this.Location.Y = (UpperTile * Constants.characterWidth) + 
                                                      Constants.characterOffset + 
                                                      Constants.halfCharacterWidth;
                                }
                            break;

                        case Direction.Down:
                        case Direction.LowerLeft:
                        case Direction.LowerRight:
                            int LowerTile = (int)this.Location.Y / Constants.characterWidth;
                            if (this.Location.Y > (LowerTile * Constants.characterWidth) + 
                                                    Constants.characterOffset - 
                                                    Constants.halfCharacterWidth +
                                                    Constants.halfCharacterWidth)
                            {
                                this.Location.Y = (LowerTile * Constants.characterWidth) + 
                                                  Constants.characterOffset + 
                                                  Constants.halfCharacterWidth;
                            }
                            else
                            {
                                this.Location.Y = (LowerTile - 1) * Constants.characterWidth + 
                                                  Constants.characterOffset + 
                                                  Constants.halfCharacterWidth;
                            }
                            break ;
                    }

                    switch (OldDirection)
                    {
                        case Direction.Left:
                        case Direction.UpperLeft:
                        case Direction.LowerLeft:
                            // Left snaps X to the start of its tile and Right to the nearest tile
                            // start. With width 16, X 47 goes to 32 when moving left, and X 41
                            // goes to 48 when moving right.
                            int LeftTile = (int)this.Location.X / Constants.characterWidth;

                            if(this.Location.X > (LeftTile * Constants.characterWidth) - Constants.halfCharacterWidth)
                            {
                                this.Location.X = (LeftTile * Constants.characterWidth);
                            }
                            else
                            {
                                this.Location.X = (LeftTile - 1) * Constants.characterWidth;
                            }
                            break;

                        case Direction.Right:
                        case Direction.UpperRight:
                        case Direction.LowerRight:
                            int rightTile = (int)this.Location.X / Constants.characterWidth;
                            if(this.Location.X > (rightTile * Constants.characterWidth) + 
                                                    Constants.halfCharacterWidth)
                            {
                                this.Location.X = (rightTile + 1) * Constants.characterWidth;
                            }
                            else
                            {
                                this.Location.X = rightTile * Constants.characterWidth;
                            }
                            break;
                    }
                }//endif goalReachedFlag
            }//endif isMoving
        }

        #region Check Collisions

        /// <summary>
        /// Scans only the walls of room roomNum in the current area, then the other characters.
        /// Each wall match overwrites collision, so the last match decides the result.
        /// </summary>
        public void checkForObjectCollisions(int roomNum)
        {
            resetCollision();
            for(int i = 0; i < Game.areas[Game.currentArea].rooms[roomNum].villageObjects.wallList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[roomNum].villageObjects.wallList[i]);
            }
            checkVillagerCollisions(roomNum);
        }

        /// <summary>
        /// Stops at the first enabled other character whose destination equals this one's and takes
        /// its collision type. Game.mikeOW is checked afterwards and forces Wall on a match,
        /// whatever the loop found.
        /// </summary>
        public void checkVillagerCollisions(int roomNum)
        {
            for(int i = 0; i < Game.areas[Game.currentArea].rooms[roomNum].villageObjects.peopleList.Count; i++)
            {
                // Skipping this instance keeps a character from blocking its own destination.
                if (Game.areas[Game.currentArea].rooms[roomNum].villageObjects.peopleList[i] != this)
                {
                    VPeople person = Game.areas[Game.currentArea].rooms[roomNum].villageObjects.peopleList[i];
                    if (person.Enabled && person.destinationLocation.Equals(this.destinationLocation,0,0))
                    {
                        this.collision = person.collisionType;
                        break;
                    }
                }
            }
            // check mike in overworld
            if (Game.mikeOW.destinationLocation.Equals(this.destinationLocation, 0, 0))
            {
                this.collision = Collision.Wall;
            }
        }
        #endregion

        /// <summary>
        /// Runs every frame regardless of movement, so the two-frame cycle plays while the
        /// character is standing too. Each facing direction owns the offsets facingDirection*2 and
        /// that plus Constants.one; for example, facing value 3 gives base offset 6.
        /// </summary>
        public void updateTexture()
        {
            textureDistance += desiredDistance * Game.elapsedTime / 2;

            if (textureDistance <= Constants.characterHeightDistance)
            {
                this.textureOffset = ((int)this.facingDirection * 2);
            }
            else if (textureDistance <= Constants.fullCharacterHeightDistance)
            {
                this.textureOffset = ((int)this.facingDirection * 2) + Constants.one;
            }
            else
            {
                this.textureOffset = ((int)this.facingDirection * 2);
                textureDistance = 0;
            }
        }

        #endregion
        #region ResetFunctions
        /// <summary>
        /// Clears the result before each check of a planned step.
        /// </summary>
        public void resetCollision()
        {
            this.collision = Collision.None;
        }
        #endregion

        #region Perform Collision Detection

        /// <summary>
        /// Same directional test as SubC: disabled objects are skipped, the bounding box is
        /// compared with an offWorldMove offset on the axis or axes of movingDirection, and each
        /// match overwrites collision. With movingDirection None, nothing is tested.
        /// </summary>
        private void checkObjectCollision(STObject stObject)
        {
            if (stObject.Enabled)
            {
                switch (movingDirection)
                {
                    case Direction.Up:
                        if (this.boundingBox.Equals(stObject.boundingBox, 0, -Constants.offWorldMove))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;

                    case Direction.Down:
                        if (this.boundingBox.Equals(stObject.boundingBox, 0, Constants.offWorldMove))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;

                    case Direction.Left:
                        if (this.boundingBox.Equals(stObject.boundingBox, Constants.offWorldMove, 0))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;

                    case Direction.Right:
                        if (this.boundingBox.Equals(stObject.boundingBox, -Constants.offWorldMove, 0))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;

                    case Direction.UpperLeft:
                        if (this.boundingBox.Equals(stObject.boundingBox, 
                                Constants.offWorldMove, 
                                -Constants.offWorldMove))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;

                    case Direction.UpperRight:
                        if (this.boundingBox.Equals(stObject.boundingBox, 
                                -Constants.offWorldMove, 
                                -Constants.offWorldMove))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;

                    case Direction.LowerLeft:
                        if (this.boundingBox.Equals(stObject.boundingBox,
                                 Constants.offWorldMove, 
                                 Constants.offWorldMove))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;

                    case Direction.LowerRight:
                        if (this.boundingBox.Equals(stObject.boundingBox, 
                                -Constants.offWorldMove, 
                                Constants.offWorldMove))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;
                }
           }
        }
        #endregion
    }
}
