/*
 * Moves an overworld sprite in whole tile steps, switches rooms at the screen edges, plays a timed
 * dive animation and a two-frame facing animation, and scans the current room's objects for
 * collisions. move() does most of the work. At the start of each step it may change
 * Game.currentRoom and rescan. It then advances by one frame's share of a tile, and when the step
 * completes it snaps to the tile grid and handles wrapping off the right and top edges.
 * checkForObjectCollisions() sets collision, onDock and roomDockedAt, and can switch
 * Game.stencilMode, which move() then reads to keep moving on its own.
 */
using System.Drawing;

namespace ST3
{
    public class SubC : STObject
    {
        #region Properties
        /// <summary>
        /// Picks the animation group in updateTexture(): its integer value times
        /// Constants.subTextureBlades gives the base texture offset, so the enum order has to match
        /// the order of sprite groups in the texture.
        /// </summary>
        public Direction facingDirection = Direction.Up;
        /// <summary>
        /// Result of the last collision scan. move() only translates while this is None or Water.
        /// </summary>
        public Collision collision;
        public bool isMoving = false;
        public bool isDiving = false;
        /// <summary>
        /// Distance covered in the current tile step. It is 0 exactly between steps, and move()
        /// uses that zero as the signal to run the edge transitions.
        /// </summary>
        public float distanceMoved = 0;
        /// <summary>
        /// Animation counter advanced at half the movement rate by updateTexture() and wrapped to 0
        /// after Constants.fullCharacterHeightDistance.
        /// </summary>
        public float textureDistance = 0;
        /// <summary>
        /// Sum of Game.elapsedTime since the dive began; while it is 0, the next dive() call plays
        /// the dive sound.
        /// </summary>
        private float diveTime = 0;
        public Direction movingDirection = Direction.None;
        /// <summary>
        /// Direction forced onto movingDirection every frame while Game.stencilMode is set.
        /// checkObjectCollision() sets it when a passage is entered, and move() turns it Left or
        /// Right at the end of each stencil step.
        /// </summary>
        public Direction autoMoveDirection = Direction.None;

        /// <summary>
        /// Length of one step, one character width. Both the per-frame distance (this times
        /// Game.elapsedTime) and the step-completion test use it.
        /// </summary>
        private float desiredDistance = Constants.characterWidth;

        /// <summary>
        /// Set during a scan when a dock's bounding box matches; cleared by resetCollision() at the
        /// start of every scan and by reset().
        /// </summary>
        public bool onDock = false;
        /// <summary>
        /// Room index recorded on the first dock match of a scan; it keeps its value after onDock
        /// is cleared.
        /// </summary>
        public int roomDockedAt;
        #endregion

        #region Initialization Functons
        // Constructors
        public SubC(){
            this.texture = Game.textures.overworldTexture;
            this.size = new System.Drawing.Size(16, 16);
            // One coordinate set per frame; the array must exist before setupTextureCoordinates()
            // writes into each entry.
            this.texels = new Sprite.TextureCoordinates[Constants.subC_Texels];
            for (int i = 0; i < Constants.subC_Texels; i++)
            {
                this.texels[i] = new Sprite.TextureCoordinates();
            }

            this.setupTextureCoordinates(TextureValue.none);
            this.reset();
        }

        public void reset()
        {
            Location = new PointF(Constants.startingLocationX, Constants.startingLocationY);

            this.textureOffset = Constants.subTextureOne;
            // Ground is not one of the states move() accepts, so after a reset the object stays
            // put until a collision scan or stencil mode sets collision to something else.
            this.collision = Collision.Ground;
            this.distanceMoved = 0;
            this.isMoving = false;
            this.movingDirection = Direction.None;
            this.facingDirection = Direction.Up;
            this.autoMoveDirection = Direction.None;

            this.isDiving = false;
            this.onDock = false;
            // Clearing diveTime makes the next dive() play the dive sound again.
            this.diveTime = 0;
        }
        #endregion

        #region Setup Texture
        /// <summary>
        /// Each texel i maps to the 16-pixel cell in column i of the texture's first row: s runs
        /// from i*16 to i*16+16 pixels and t from 0 to 16, both divided by the overworld texture
        /// size. For example, i = 2 covers pixels 32 to 48 across. The textureValue argument does
        /// not change the result.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (uint i = 0; i < Constants.subC_Texels; i++)
            {
                texels[i].s[0] = (i * 16f) / Constants.overworldTextureSize.Width;
                texels[i].t[0] = 0f / Constants.overworldTextureSize.Height;

                texels[i].s[1] = ((i * 16f) + 16f) / Constants.overworldTextureSize.Width;
                texels[i].t[1] = 16f / Constants.overworldTextureSize.Height;
            }
        }
        #endregion

        /// <summary>
        /// Called at the start of every scan so that collision and onDock reflect only the objects
        /// found in that scan; roomDockedAt is kept.
        /// </summary>
        public void resetCollision()
        {
            this.collision = Collision.None;
            this.onDock = false;
        }

        #region Move Player
        /// <summary>
        /// Advances one frame of a tile-sized step. Whether the object actually translates depends
        /// on the collision and movingDirection values current at that frame, so a scan has to have
        /// run for the planned direction beforehand.
        /// </summary>
        public void move()
        {
            float movingDistance = 0;
            bool goalReachedFlag = false;

            // Edge checks run only at the very start of a step, while Location is still on the
            // grid and the exact float comparisons against the edge constants can match.
            if (distanceMoved == 0)
            {
                // do screen edge transitions
                if (Location.X == Constants.leftXLocation && movingDirection == Direction.Left)
                {
                    // Leaving left: the object is placed one tile past the right edge of the left
                    // neighbour room, so the step that follows moves it onto rightXLocation. The
                    // scan then runs against the new room.
                    Location.X = Constants.rightXLocation + Constants.characterWidth;
                    Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left;
                    this.updateBoundingBox();
                    this.checkForObjectCollisions();
                }

                if (Location.Y == Constants.bottomYLocation && movingDirection == Direction.Down)
                {
                    // Leaving down: the object is placed one tile above the top edge of the room
                    // below, so the step brings it onto topYLocation. Larger Y means further up.
                    Location.Y = Constants.topYLocation + Constants.characterWidth;
                    Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down;
                    this.updateBoundingBox();
                    this.checkForObjectCollisions();
                }

                if (Location.X == Constants.rightXLocation && movingDirection == Direction.Right)
                {
                    // Leaving right only probes: the object is put one tile left of the left edge
                    // in the right neighbour so the scan runs there, then the room and X are
                    // restored. The room actually changes at the end of the step, in the off-right
                    // check.
                    Location.X = Constants.leftXLocation - Constants.characterWidth;
                    int oldRoom = Game.currentRoom;
                    Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right;
                    this.updateBoundingBox();
                    this.checkForObjectCollisions();

                    Game.currentRoom = oldRoom;
                    Location.X = Constants.rightXLocation;
                    this.updateBoundingBox();
                }

                if (Location.Y == Constants.topYLocation && movingDirection == Direction.Up)
                {
                    // Probes the room above from one tile plus one unit below its bottom edge,
                    // then restores room and Y. The actual switch happens later, in the off-top
                    // check.
                    Location.Y = Constants.bottomYLocation - Constants.characterWidth - 1;
                    int oldRoom = Game.currentRoom;
                    Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up;
                    this.updateBoundingBox();
                    this.checkForObjectCollisions();

                    Game.currentRoom = oldRoom;
                    Location.Y = Constants.topYLocation;
                    this.updateBoundingBox();
                }
            }

            // Both values grow by the same frame distance. For example, with desiredDistance 16
            // and frames of 6, the totals are 6, 12 and 18; on the third frame movingDistance 6 is
            // cut by 2 to 4, so the step ends exactly at 16. A total exactly equal to
            // desiredDistance does not end the step; it ends one frame later with zero extra
            // movement.
            this.distanceMoved += desiredDistance * Game.elapsedTime;;
            movingDistance = desiredDistance * Game.elapsedTime;
            // Stencil mode overrides collisions and the chosen direction: the object keeps moving
            // in autoMoveDirection, and Game.flags.moving stays set until the step ends.
            if (Game.stencilMode)
            {
                collision = Collision.None;
                this.movingDirection = autoMoveDirection;
                Game.flags.moving = true;
            }
            if (distanceMoved > desiredDistance)
            {
                movingDistance -= distanceMoved - desiredDistance;
                Game.flags.moving = false;
                this.distanceMoved = 0;
                goalReachedFlag = true;
            }

            // Only None and Water let the object move. Diagonal directions have no case here, so
            // they never translate it. Y grows upward: Up adds to it and Down subtracts.
            if (this.collision == Collision.None ||
                this.collision == Collision.Water) // if moving OK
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
                // in stencil mode, keep going around the corner
                if (Game.stencilMode)
                {
                    // Any left-pointing direction keeps the automatic move going Left; every other
                    // direction, including Up and Down, turns it Right.
                    if (this.movingDirection == Direction.Left || 
                        this.movingDirection == Direction.UpperLeft ||
                        this.movingDirection == Direction.LowerLeft)
                    {
                        this.autoMoveDirection = Direction.Left;
                    }
                    else
                    {
                        this.autoMoveDirection = Direction.Right;
                    }
                    this.facingDirection = this.autoMoveDirection;
                }

                // move us to perfect ST position
                Direction OldDirection = this.movingDirection;
                this.movingDirection = Direction.None;
                // Adding 0.1 before truncating absorbs float drift, so 31.95 becomes 32 rather
                // than 31. The cast truncates toward zero, so negative coordinates round up.
                this.Location.X = (int)(this.Location.X + 0.1f);
                this.Location.Y = (int)(this.Location.Y + 0.1f);

                switch (OldDirection)
                {
                    case Direction.Up:
                    case Direction.UpperLeft:
                    case Direction.UpperRight:
                        // The vertical snap puts Y on a tile row at tile*characterWidth +
                        // characterOffset + halfCharacterWidth. With width 16, offset 0 and half
                        // 8, Y 40 gives tile 2, is not above 48 and stays at 40, while Y 50 gives
                        // tile 3, is not above 64 and becomes 56.
                        int UpperTile = (int)this.Location.Y / Constants.characterWidth;
                        if (this.Location.Y > (UpperTile * Constants.characterWidth) + 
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
                        // The threshold here is tile*characterWidth + characterOffset, since the
                        // half widths cancel. Above it, Y goes to this tile's row; otherwise it
                        // goes to the row one tile lower. With width 16, offset 0 and half 8, Y 41
                        // gives tile 2, is above 32 and becomes 40.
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
                        break;
                }

                switch (OldDirection)
                {
                    case Direction.Left:
                    case Direction.UpperLeft:
                    case Direction.LowerLeft:
                        // Left snaps X to the start of its tile, or to the tile before when X is
                        // at or below tile*width minus half a width. With width 16, X 47 gives
                        // tile 2 and becomes 32.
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
                        // Right rounds to the nearest tile start. With width 16 and half 8, X 41
                        // gives tile 2, is above 40 and becomes 48; X 39 becomes 32.
                        int rightTile = (int)this.Location.X / Constants.characterWidth;
                        if (this.Location.X > (rightTile * Constants.characterWidth) + Constants.halfCharacterWidth)
                        {
                            this.Location.X = (rightTile + 1) * Constants.characterWidth;
                        }
                        else
                        {
                            this.Location.X = rightTile * Constants.characterWidth;
                        }
                        break;
                }

                // These exact comparisons can only match because X and Y were just snapped to
                // integers. The wrap puts the object on the left edge of the right neighbour,
                // which the probe at the start of the step already scanned.
                if (Location.X == Constants.rightXLocation + Constants.characterWidth) // off right 
                {
                    Location.X = Constants.leftXLocation;
                    Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right;
                    this.updateBoundingBox();
                    this.checkForObjectCollisions();
                }

                // Same wrap upward: Y goes to the bottom edge of the room above, and that room is
                // rescanned.
                if (Location.Y  == Constants.topYLocation + Constants.characterWidth) // off top
                {
                    Location.Y = Constants.bottomYLocation;
                    Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up;
                    this.updateBoundingBox();
                    this.checkForObjectCollisions();
                }
            }//endif goalReachedFlag
        }

        /// <summary>
        /// Plays the dive sequence while isDiving is set. The sound plays on the first call, then
        /// texture frames one, two, three, four, three, two, one follow as the summed time passes
        /// the seven step constants in turn, and then the dive ends. The branches are tested in
        /// that order, so each step constant has to be larger than the one before it.
        /// </summary>
        public void dive()
        {
            if (isDiving)
            {
                if (diveTime == 0)
                {
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.sub_dive);
                }
                this.diveTime += Game.elapsedTime;
                if (diveTime < Constants.diveStepOne)
                {
                    this.textureOffset = Constants.subDiveTextureOne;
                }
                else if (diveTime < Constants.diveStepTwo)
                {
                    this.textureOffset = Constants.subDiveTextureTwo;
                }
                else if (diveTime < Constants.diveStepThree)
                {
                    this.textureOffset = Constants.subDiveTextureThree;
                }
                else if (diveTime < Constants.diveStepFour)
                {
                    this.textureOffset = Constants.subDiveTextureFour;
                }
                else if (diveTime < Constants.diveStepFive)
                {
                    this.textureOffset = Constants.subDiveTextureThree;
                }
                else if (diveTime < Constants.diveStepSix)
                {
                    this.textureOffset = Constants.subDiveTextureTwo;
                }
                else if (diveTime < Constants.diveStepSeven)
                {
                    this.textureOffset = Constants.subDiveTextureOne;
                }
                else 
                {
                    // Clearing the flag hands the texture back to updateTexture(), and clearing
                    // the timer means the next dive starts with its sound.
                    this.isDiving = false;
                    this.diveTime = 0;
                }
            }
        }

        /// <summary>
        /// Does nothing while diving, so dive() frames are not overwritten. Otherwise it alternates
        /// between two frames of the facingDirection group: the base frame while textureDistance is
        /// up to characterHeightDistance, the next frame up to fullCharacterHeightDistance, and
        /// then back to base with the counter reset. The counter advances on every call, whether or
        /// not the object is moving.
        /// </summary>
        public void updateTexture()
        {
            if (isDiving == false)
            {
                textureDistance += desiredDistance * Game.elapsedTime / 2;
                if (textureDistance <= Constants.characterHeightDistance)
                {
                    this.textureOffset = ((int)this.facingDirection * Constants.subTextureBlades);
                }
                else if (textureDistance <= Constants.fullCharacterHeightDistance)
                {
                    this.textureOffset = ((int)this.facingDirection * Constants.subTextureBlades) + Constants.one;
                }
                else
                {
                    this.textureOffset = ((int)this.facingDirection * Constants.subTextureBlades);
                    textureDistance = 0;
                }
            }
        }
        #endregion

        #region Check Collisions

        /// <summary>
        /// Scans the six object lists of Game.currentRoom in a fixed order: cliffs, ground,
        /// passages, trees and rocks, water rocks, then docks. Each match overwrites collision, so
        /// the last matching object in that order decides the result; a cliff and a dock that both
        /// match leave the dock's type. Callers that want another room scanned set Game.currentRoom
        /// first.
        /// </summary>
        public void checkForObjectCollisions()
        {
            resetCollision();
            for(int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.cliffList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.cliffList[i]);
            }
            for(int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.groundList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.groundList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.groundPassageList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.groundPassageList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.treeAndRockList.Count; i++)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.treeAndRockList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.waterRockList.Count; ++i)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.waterRockList[i]);
            }
            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.dockList.Count; ++i)
            {
                checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.dockList[i]);
            }
        }

        /// <summary>
        /// Disabled objects are skipped. The directional test compares the bounding boxes with an
        /// offset of offWorldMove on the axis or axes of movingDirection, with the sign chosen per
        /// direction below. When movingDirection is None, only the overlap test further down runs.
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
                        if (this.boundingBox.Equals(stObject.boundingBox, Constants.offWorldMove, -Constants.offWorldMove))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;

                    case Direction.UpperRight:
                        if (this.boundingBox.Equals(stObject.boundingBox, -Constants.offWorldMove, -Constants.offWorldMove))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;

                    case Direction.LowerLeft:
                        if (this.boundingBox.Equals(stObject.boundingBox, Constants.offWorldMove, Constants.offWorldMove))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;

                    case Direction.LowerRight:
                        if (this.boundingBox.Equals(stObject.boundingBox, -Constants.offWorldMove, Constants.offWorldMove))
                        {
                            this.collision = stObject.collisionType;
                        }
                        break;
                }

                // The zero-offset test handles objects the bounding box currently matches,
                // whatever the direction.
                if (this.boundingBox.Equals(stObject.boundingBox, 0, 0))
                {
                    // check on passage potential for travel
                    if (stObject is Passage)
                    {
                        Passage p = (Passage)stObject;
                        // A passage with a direction always clears collision, even if the
                        // directional test above just set it, though later objects in the scan can
                        // set it again. Moving in the passage's direction turns on stencil mode
                        // and stores that direction for move() to follow; moving in any other
                        // direction turns stencil mode off.
                        if (p.directionToPassage != Direction.None)
                        {
                            if (movingDirection != p.directionToPassage)
                            {
                                Game.stencilMode = false;
                            }
                            else
                            {
                                Game.stencilMode = true;
                                autoMoveDirection = movingDirection;
                            }
                            collision = Collision.None;
                        }
                    }

                    // check on dock status

                    if (stObject is OWDock && !onDock)
                    {
                        // Because every scan clears onDock first, the room is recorded once per
                        // scan, from the first dock matched.
                        onDock = true;
                        roomDockedAt = Game.currentRoom;   
                    }                    
                }
            }
        }
        #endregion
    }
}
