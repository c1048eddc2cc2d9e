/*
 * Moves Mike one 32-pixel tile at a time across overworld, village and interior rooms, and handles
 * room edges, collisions, area triggers, the dive animation and talking to villagers. The caller
 * sets movingDirection and calls move repeatedly: the first call of a step (distanceMoved is 0)
 * checks collisions and triggers and picks destinationLocation, and later calls only advance Mike
 * until the step ends and he is snapped back onto the grid. Collision results are kept in the
 * collision field, which checkForObjectCollisions clears and checkObjectCollision and
 * checkVillagerCollisions overwrite. Room, area, stencil and fade state is read and written
 * through the static Game fields, so these methods depend on Game.currentArea and Game.currentRoom
 * being valid.
 */
using System;
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
	/// <summary>
	/// Mike character, as he appears on the overworld area.
	/// </summary>
	public class MikeOW : Sprite
	{
		/// <summary>
		/// Picks the animation frame pair in updateTexture and the tile looked at in jumpPressed.
		/// </summary>
		public Direction facingDirection;
		/// <summary>
		/// Direction of the step in progress; reset to None once a step finishes.
		/// </summary>
		public Direction movingDirection = Direction.None;
		/// <summary>
		/// Direction Mike keeps walking in while Game.stencilMode is on, set when he enters a
		/// passage or finishes a step in stencil mode.
		/// </summary>
		public Direction autoMoveDirection = Direction.None;
		/// <summary>
		/// Result of the last collision check; move only advances Mike when it is None or Ground.
		/// </summary>
		public Collision collision;
		public bool isMoving;
		public bool isDiving;
		/// <summary>
		/// Distance covered so far in the current step; 0 means a new step is about to start.
		/// </summary>
		public float distanceMoved;
		/// <summary>
		/// Animation counter that advances at half the walking speed and wraps after 32.
		/// </summary>
		public float textureDistance;
		/// <summary>
		/// Serves both as the length of one step and as the speed per second, so a step always
		/// finishes once the summed elapsed time passes one second, whatever the constant's value.
		/// </summary>
		float desiredDistance = Constants.characterWidth;
		/// <summary>
		/// Tile Mike is heading to; jumpPressed treats Location equal to this as standing still.
		/// </summary>
		public PointF destinationLocation = new PointF(0.0f, 0.0f);
		/// <summary>
		/// Seconds into the current dive; 0 means the dive sound has not played yet.
		/// </summary>
		float diveTime;

		/// <summary>
		/// Initializes new instance of the <see cref="MikeOW"/> class.
		/// </summary>
		public MikeOW() : base()
		{
			// Mike's frames come from the shared people sheet, not from a texture of his own.
			texture = Game.textures.peopleTexture;
			size = new Size(16, 16);

			//texture texel coordinates
			texels = new TextureCoordinates[12];
			// Twelve entries cover frames 0 to 11, including the dive frames 8 to 11 that dive
			// selects.
			for (int i = 0; i < 12; i++)
			{
				texels[i] = new TextureCoordinates();
			}

			// Fills frames 0 to 7 before reset sets textureOffset to 1.
			setupTextureCoordinates(TextureValue.none);
			reset();
		}
		
		/// <summary>
		/// Puts Mike back at the starting tile at rest, facing down, with no step, dive or
		/// collision pending.
		/// </summary>
		public void reset()
		{
			Location = new PointF(Constants.startingLocationX, Constants.startingLocationY);
			destinationLocation.Set(Constants.startingLocationX, Constants.startingLocationY);
			textureOffset = 1;
			collision = Collision.None;
			distanceMoved = 0.0f;
			isMoving = false;
			movingDirection = Direction.None;
			facingDirection = Direction.Down;
			autoMoveDirection = Direction.None;
			isDiving = false;
			diveTime = 0.0f;
		}

		/// <summary>
		/// Maps frames 0 to 7 onto consecutive 16-pixel cells along the top row of the people
		/// texture; for frame 3, s runs from 48/W to 64/W and t from (H-16)/H to 1. The
		/// textureValue argument is not used.
		/// </summary>
		protected override void setupTextureCoordinates(TextureValue textureValue)
		{
			for (uint i = 0; i < 8; i++)
			{
				texels[i].s[0] = ((float)i * 16.0f) / Constants.peopleTextureSize.Width;
				texels[i].t[0] = (Constants.peopleTextureSize.Height - 16.0f) / Constants.peopleTextureSize.Height;
				texels[i].s[1] = ((float)i * 16.0f + 16.0f) / Constants.peopleTextureSize.Width;
				texels[i].t[1] = 1.0f;
			}
		}
		
		public void resetCollision()
		{
			collision = Collision.None;
		}

		/// <summary>
		/// Move Mike.
		/// </summary>
		public void move()
		{
			// roomChanged actually marks that the current step has just finished.
			bool roomChanged = false;
			float moveDistance = 0.0f;

			//hitting screen boundaries
			if (distanceMoved == 0)
			{
				// Set when Mike starts a step at a screen edge, so the ordinary collision check
				// below is not run a second time.
				bool hitScreenBoundary = false;
				bool foundObjectCollision = false;

				//left
				if (Location.X == Constants.leftXLocation && movingDirection == Direction.Left)
				{
					// A neighbour index of -1 means no room there, and collisions are then checked
					// in the current room without moving Mike.
					if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left != -1)
					{
						// For left and down the room switch is kept: Mike is placed one character
						// width beyond the far edge of the new room and the step slides him onto
						// the screen.
						Location.X = Constants.rightXLocation + Constants.characterWidth;
						Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left;
					}
					updateBoundingBox();
					foundObjectCollision = checkForObjectCollisions();
					hitScreenBoundary = true;
				}

				//bottom
				if (Location.Y == Constants.bottomYLocation && movingDirection == Direction.Down)
				{
					if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down != -1)
					{
						Location.Y = Constants.topYLocation + Constants.characterWidth;
						Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down;
					}
					updateBoundingBox();
					foundObjectCollision = checkForObjectCollisions();
					hitScreenBoundary = true;
				}

				//right
				if (Location.X == Constants.rightXLocation && movingDirection == Direction.Right)
				{
					// For right and up the neighbour is only entered to check it; room and
					// position are restored afterwards, and the switch happens at the end of the
					// step, near the end of this method.
					int tempRoom = Game.currentRoom;

					if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right != -1)
					{
						Location.X = Constants.leftXLocation - Constants.characterWidth;
						Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right;
					}
					updateBoundingBox();
					foundObjectCollision = checkForObjectCollisions();
					Game.currentRoom = tempRoom;
					Location.X = Constants.rightXLocation;
					updateBoundingBox();
					hitScreenBoundary = true;
				}

				//top
				if (Location.Y == Constants.topYLocation && movingDirection == Direction.Up)
				{
					int tempRoom = Game.currentRoom;

					if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up != -1)
					{
						// Places Mike just below the new room's bottom edge; the bounding box
						// minimum is then forced to -8 as well, since updateBoundingBox alone does
						// not give that value.
						Location.Y = -8;
						Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up;
					}
					updateBoundingBox();
					boundingBox.min.Y = -8;
					foundObjectCollision = checkForObjectCollisions();
					Game.currentRoom = tempRoom;
					Location.Y = Constants.topYLocation;
					updateBoundingBox();
					hitScreenBoundary = true;
				}

				// Away from the edges, the collision check runs in the current room.
				if (hitScreenBoundary == false)
					foundObjectCollision = checkForObjectCollisions();

				// checkForObjectCollisions returns true only for an area trigger, which stops this
				// step before any movement.
				if (foundObjectCollision == true)
					return;
			}

			//if the player hit an object then stop the movement
			if (collision == Collision.None && distanceMoved == 0)
			{
				//up
				if (movingDirection == Direction.Up)
				{
					// Y of 14*32-8 (440) is the top row and 32-8 (24) is the bottom row, so
					// stepping up from the top row aims at the bottom row of the next room. Down
					// and left get no matching wrap here.
					if (Location.Y == 14 * 32 - 8)
					{
						destinationLocation = new PointF(Location.X, 32 - 8);
					}
					else
					{
						destinationLocation = new PointF(Location.X, Location.Y + 32);
					}
				}
				//down
				else if (movingDirection == Direction.Down)
				{
					destinationLocation = new PointF(Location.X, Location.Y - 32);
				}
				//left
				else if (movingDirection == Direction.Left)
				{
					destinationLocation = new PointF(Location.X - 32, Location.Y);
				}
				//right
				else if (movingDirection == Direction.Right)
				{
					// X of 15*32 (480) is the rightmost column, so stepping right from it aims at
					// column 0 of the next room.
					if (Location.X == 15.0f * 32)
					{
						destinationLocation = new PointF(0.0f, Location.Y);
					}
					else
					{
						destinationLocation = new PointF(Location.X + 32, Location.Y);
					}
				}
			}


			// Both values are frame-rate scaled; distanceMoved accumulates while moveDistance is
			// this call's share.
			distanceMoved += desiredDistance * Game.elapsedTime;
			moveDistance = desiredDistance * Game.elapsedTime;

			// Stencil mode overrides input and any collision, forcing the step in
			// autoMoveDirection and keeping the moving flag on.
			if (Game.stencilMode)
			{
				//stencil mode preempts this move so we will put Mike in a new spot.
				collision = Collision.None;
				movingDirection = autoMoveDirection;
				Game.flags.moving = true;
			}

			//reached player's desired destination.
			if (distanceMoved > desiredDistance)
			{
				// Trims the overshoot so the step totals exactly desiredDistance; with desired 32,
				// 30 already moved and 4 more this call, distanceMoved reaches 34 and Mike moves 4
				// - 2 = 2.
				moveDistance -= distanceMoved - desiredDistance;
				Game.flags.moving = false;
				distanceMoved = 0.0f;
				// Once a step has finished, area triggers can fire again, since
				// checkForAreaTrigger sets the ignore flag when it fires.
				roomChanged = true;
				
				//this means the player has finished a movement, so make sure triggers can be triggered.
				Game.ignoreAreaTriggers = false;
			}

			//move the player
			if (collision == Collision.None || collision == Collision.Ground)
			{
				// Only the four straight directions move Mike; diagonal ones leave Location
				// unchanged.
				switch (movingDirection)
				{
					case Direction.Up:
						Location.Y += moveDistance;
						break;
					case Direction.Down:
						Location.Y -= moveDistance;
						break;
					case Direction.Left:
						Location.X -= moveDistance;
						break;
					case Direction.Right:
						Location.X += moveDistance;
						break;
					default:
						break;
				}
			}

			if (roomChanged == true)
			{
				//check for stencil
				if (Game.stencilMode)
				{
					// Stencil walking continues left if the finished step had any left component
					// and right in every other case, and Mike turns to face that way.
					if (movingDirection == Direction.Left || movingDirection == Direction.UpperLeft || movingDirection == Direction.LowerLeft)
						autoMoveDirection = Direction.Left;
					else
						autoMoveDirection = Direction.Right;

					facingDirection = autoMoveDirection;
				}

				//align Mike with the center of nearest tile.
				Direction oldDirection = movingDirection;
				movingDirection = Direction.None;
				// Adding 0.1 before truncating removes float drift, so 55.97 becomes 56 rather
				// than 55.
				Location.X = (int)(Location.X + 0.1f);
				Location.Y = (int)(Location.Y + 0.1f);
				// Rows sit at Y = row*32 + 24; after an up step at Y 56, row is 1 and Y stays 56.
				if (oldDirection == Direction.Up || oldDirection == Direction.UpperLeft || oldDirection == Direction.UpperRight)
				{
					int row = (int)Location.Y / 32;

					if (Location.Y > row * 32 + 8 + 16 + 16)
					{
						Location.Y = (row + 1) * 32 + 8 + 16;
					}
					else
					{
						Location.Y = row * 32 + 8 + 16;
					}
				}
				else if (oldDirection == Direction.Down || oldDirection == Direction.LowerLeft || oldDirection == Direction.LowerRight)
				{
					// For a down step at Y 56, row is 1 and 56 exceeds 40, giving 56; at Y 30, row
					// 0 gives 24.
					int row = (int)Location.Y / 32;

					if (Location.Y > row * 32 + 8 - 16 + 16)
					{
						Location.Y = row * 32 + 8 + 16;
					}
					else
					{
						Location.Y = (row - 1) * 32 + 8 + 16;
					}
				}
				// Columns sit at multiples of 32; after a left step at X 64 the column is 2,
				// giving 64.
				if (oldDirection == Direction.Left || oldDirection == Direction.UpperLeft || oldDirection == Direction.LowerLeft)
				{
					int col = (int)Location.X / 32;

					if (Location.X > col * 32 - 16)
					{
						Location.X = (col) * 32;
					}
					else
					{
						Location.X = (col - 1) * 32;
					}
				}
				else if (oldDirection == Direction.Right || oldDirection == Direction.UpperRight || oldDirection == Direction.LowerRight)
				{
					// After a right step at X 95 the column is 2 and 95 exceeds 80, so X becomes
					// 96.
					int col = (int)Location.X / 32;

					if (Location.X > col * 32 + 16)
					{
						Location.X = (col + 1) * 32;
					}
					else
					{
						Location.X = (col) * 32;
					}
				}

				//Handle any room changing issues.
				if (Location.X == Constants.rightXLocation + Constants.characterWidth)
				{
					// Finishes the right-edge transition deferred at the start of the step: Mike
					// reappears at the left edge of the right-hand room and collisions are checked
					// there, with the return value ignored.
					Location.X = Constants.leftXLocation;
					Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right;

					updateBoundingBox();
					checkForObjectCollisions();
				}

				// Same deferred transition for the top edge, bringing Mike in at the bottom edge
				// of the room above.
				if (Location.Y == Constants.topYLocation + Constants.characterWidth)
				{
					Location.Y = Constants.bottomYLocation;
					Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up;
					updateBoundingBox();
					checkForObjectCollisions();
				}
			}
		}
		
		public void dive()
		{
			// Does nothing unless isDiving is set; once the last threshold passes the dive clears
			// itself.
			if (isDiving)
			{
				//play diving sound
				if (diveTime == 0)
					Game.audioPlayer.playSFX(AudioPlayer.sfx.sub_dive);

				// Frames run 8, 9, 10, 11, 10, 9, 8 across the seven thresholds, so the thresholds
				// are expected to increase in order.
				diveTime += Game.elapsedTime;
				
				if (diveTime < Constants.diveStepOne)
					textureOffset = 8;
				else if (diveTime < Constants.diveStepTwo)
					textureOffset = 9;
				else if (diveTime < Constants.diveStepThree)
					textureOffset = 10;
				else if (diveTime < Constants.diveStepFour)
					textureOffset = 11;
				else if (diveTime < Constants.diveStepFive)
					textureOffset = 10;
				else if (diveTime < Constants.diveStepSix)
					textureOffset = 9;
				else if (diveTime < Constants.diveStepSeven)
					textureOffset = 8;
				else
				{
					isDiving = false;
					diveTime = 0.0f;
				}
			}
			
			
		}

		public void updateTexture()
		{
			// Walking frames are skipped while diving so the dive frames set in dive are not
			// overwritten.
			if (!isDiving)
			{
				// Each facing direction owns two frames, (int)facingDirection*2 and the next one,
				// each shown for 16 units of textureDistance; facing value 2 alternates frames 4
				// and 5.
				textureDistance += desiredDistance * Game.elapsedTime / 2.0f;
				if (textureDistance <= 16)
					textureOffset = (int)facingDirection * 2;
				else if (textureDistance <= 32)
					textureOffset = (int)facingDirection * 2 + 1;
				else
				{
					textureOffset = (int)facingDirection * 2;
					textureDistance = 0;
				}
			}
		}
		
		public bool checkForObjectCollisions()
		{
			// Clearing first means only objects matching this call decide the result.
			resetCollision();
			
			//check for area triggers
			if (checkForAreaTrigger() == true)
				return true;
			
			//check each area object on the current overworld room
			if (Game.areas[Game.currentArea].areaProperties.AreaType == Area.AreaType.Overworld)
			{
				// Lists are checked in a fixed order and each match overwrites collision, so the
				// last matching object in this order sets the result.
				for (uint i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.groundList.Count; i++)
				{
					checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.groundList[(int)i]);
				}

				for (uint i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.cliffList.Count; i++)
				{
					checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.cliffList[(int)i]);
				}

				for (uint i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.groundPassageList.Count; i++)
				{
					checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.groundPassageList[(int)i]);
				}

				for (uint i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.treeAndRockList.Count; i++)
				{
					checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.treeAndRockList[(int)i]);
				}

				for (uint i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.waterRockList.Count; i++)
				{
					checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.waterRockList[(int)i]);
				}

				for (uint i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.waterList.Count; i++)
				{
					checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.waterList[(int)i]);
				}

				for (uint i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.dockList.Count; i++)
				{
					checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.dockList[(int)i]);
				}

				//special case for the subC sign because you can view it from a lower point than normal (move back up to check for collision).
				Game.subC.Location.Y -= 8;
				// The bounding box must be rebuilt after each Location change, both before the
				// check and after the sign is put back.
				Game.subC.updateBoundingBox();
				checkObjectCollision(Game.subC);
				Game.subC.Location.Y += 8;
				Game.subC.updateBoundingBox();
			}
			else
			{
				//check each area object on the current village/interior room
				for (uint i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].villageObjects.wallList.Count; i++)
				{
					checkObjectCollision(Game.areas[Game.currentArea].rooms[Game.currentRoom].villageObjects.wallList[(int)i]);
				}

				checkVillagerCollisions();
			}

			// Object collisions are reported only through the collision field; true is returned
			// only for a trigger.
			return false;
		}

		private void checkObjectCollision(STObject stObject)
		{
			// Disabled objects neither block Mike nor act as passages.
			if (stObject.Enabled == true)
			{
				switch (movingDirection)
				{
					case Direction.Up:
						// Each direction compares Mike's box with the object's box shifted by one
						// 32-pixel tile on the matching axis, so only the tile Mike is stepping
						// into counts.
						if (boundingBox.Equals(stObject.boundingBox, 0.0f, -32.0f))
						{
							collision = stObject.collisionType;
						}
						break;
					case Direction.Down:
						if (boundingBox.Equals(stObject.boundingBox, 0.0f, 32.0f))
						{
							collision = stObject.collisionType;
						}
						break;
					case Direction.Left:
						if (boundingBox.Equals(stObject.boundingBox, 32.0f, 0.0f))
						{
							collision = stObject.collisionType;
						}
						break;
					case Direction.Right:
						if (boundingBox.Equals(stObject.boundingBox, -32.0f, 0.0f))
						{
							collision = stObject.collisionType;
						}
						break;
					case Direction.UpperLeft:
						if (boundingBox.Equals(stObject.boundingBox, 32.0f, -32.0f))
							collision = stObject.collisionType;
						break;
					case Direction.UpperRight:
						if (boundingBox.Equals(stObject.boundingBox, -32.0f, -32.0f))
							collision = stObject.collisionType;
						break;
					case Direction.LowerLeft:
						if (boundingBox.Equals(stObject.boundingBox, 32.0f, 32.0f))
							collision = stObject.collisionType;
						break;
					case Direction.LowerRight:
						if (boundingBox.Equals(stObject.boundingBox, -32.0f, 32.0f))
							collision = stObject.collisionType;
						break;
				}

				//check for passages
				if (boundingBox.Equals(stObject.boundingBox, 0.0f, 0.0f))
				{
					// A passage Mike stands on starts stencil mode only when he moves in the
					// passage's direction; any other direction ends it.
					if (stObject is Passage)
					{
						Passage passage = (Passage)stObject;

						if (((Passage)passage).directionToPassage != Direction.None)	//special passage types (like the statue) don't have a direction
						{
							if (movingDirection != ((Passage)passage).directionToPassage)
							{
								Game.stencilMode = false;
							}
							else
							{
								Game.stencilMode = true;
								autoMoveDirection = movingDirection;
							}
							// This clears any collision recorded earlier in the same check, not
							// only the one from this passage.
							collision = Collision.None;
						}
					}
				}
			}
		}

		/// <summary>
		/// In the village, check all of the current room's people sprites for collisions with Mike.
		/// (Not a randomly walking villager).
		/// </summary>
		public void checkVillagerCollisions()
		{
			// Villagers are matched by where they are heading, so a walking villager blocks the
			// tile it is moving into. Diagonal moves never match a villager.
			for (uint i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].villageObjects.peopleList.Count; i++)
			{
				VPeople people = (VPeople)Game.areas[Game.currentArea].rooms[Game.currentRoom].villageObjects.peopleList[(int)i];
				if (people.Enabled == true)
				{
					switch (movingDirection)
					{
						case Direction.Up:
							if (people.destinationLocation.Equals(Location, 0.0f, 32.0f))
							{
								collision = people.collisionType;
							}
							break;
						case Direction.Down:
							if (people.destinationLocation.Equals(Location, 0.0f, -32.0f))
							{
								collision = people.collisionType;
							}
							break;
						case Direction.Left:
							if (people.destinationLocation.Equals(Location, -32.0f, 0.0f))
							{
								collision = people.collisionType;
							}
							break;
						case Direction.Right:
							if (people.destinationLocation.Equals(Location, 32.0f, 0.0f))
							{
								collision = people.collisionType;
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// If Mike collides with an area trigger, set the game to cut to the new area.
		/// </summary>
		/// <returns></returns>
		public bool checkForAreaTrigger()
		{
			//this handles making sure the player does not trigger the same area trigger they are moving away from.
			if (Game.areaTriggerEntered == null && !Game.ignoreAreaTriggers)
			{
				// The first matching trigger wins and the method returns immediately.
				for (uint i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers.Count; i++)
				{
					// A trigger matches when Mike's location lines up with it after an 8-pixel
					// vertical offset.
					if (Location.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i].Location, 0.0f, -8.0f))
					{
						if (Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i].areaTriggerType == AreaTrigger.AreaTriggerType.Area)
						{
							string areaName = Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i].destinationAreaName;
							if (areaName != "")
							{
								int areaIndex = Game.FindAreaIndexByName(areaName);
								
								//if sending Mike to a dungeon area, then make sure he will end up on the correct side of the trigger.
								if (Game.areas[areaIndex].areaProperties.AreaType == Area.AreaType.Dungeon)
								{
									if (Game.areas[areaIndex].areaCompleted)
									{
										// A completed dungeon is skipped: Mike is sent out through
										// its other portal, index 1 when this trigger matches
										// portal 0's name and index 0 otherwise.
										int outerPortalIndex = 0;
										if (Game.areas[areaIndex].dungeonAreaTriggers[0].triggerName == Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i].triggerName)
										{
											outerPortalIndex = 1;
										}
										
										//create fake trigger to point to outside of dungeon.
										AreaTrigger areaTrigger = new AreaTrigger(new PointF(0.0f, 0.0f), TextureValue.none, SpriteValue.area_trigger);
										// The synthetic trigger targets the area that portal
										// originates from and the trigger named after that portal.
										int originatingAreaIndex = Game.FindAreaIndexByName(Game.areas[areaIndex].dungeonAreaTriggers[outerPortalIndex].originatingAreaName);
										
										areaTrigger.destinationAreaName = Game.areas[originatingAreaIndex].areaName;
										areaTrigger.destinationTrigger = Game.areas[areaIndex].dungeonAreaTriggers[outerPortalIndex].triggerName;
										
										Game.areaTriggerEntered = areaTrigger;
										Game.fadeTime = 0.0f;
										Game.ignoreAreaTriggers = true;
										Game.lastAreaTriggered = areaTrigger;
										return true;
									}
									else
									{
										Game.areaTriggerEntered = Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i];
										Game.fadeTime = 0.0f;
										Game.ignoreAreaTriggers = true;
										Game.lastAreaTriggered = Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i];
										return true;
									}
								}
								
								//otherwise the trigger must know where to send the player.
								else
								{
									// A trigger to a non-dungeon area with no destination trigger
									// is ignored and the loop moves on.
									if (Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i].destinationTrigger != "")
									{
										Game.areaTriggerEntered = Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i];
										Game.ignoreAreaTriggers = true;
										Game.lastAreaTriggered = Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i];

										if (Game.areas[Game.currentArea].areaName != areaName)	// if we are traveling between 2 different areas, fade, otherwise, use a short fade.
										{
											Game.fadeTime = 0.0f;
										}
										else
										{
											Game.fadeTime = 0.0f;
											Game.fadeLength = 1.0f;
										}
										return true;
									}
								}
							}
						}
						else if (Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i].areaTriggerType == AreaTrigger.AreaTriggerType.Cutscene)
						{
							Game.areaTriggerEntered = Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i];
							// Cutscene triggers start with fadeTime 2.0 instead of 0.
							Game.fadeTime = 2.0f;
							Game.ignoreAreaTriggers = true;
							Game.lastAreaTriggered = Game.areas[Game.currentArea].rooms[Game.currentRoom].areaTriggers[(int)i];
							return true;
						}
					}
				}
			}

			return false;
		}

		public int checkForPerson(int roomNum, float x, float y)
		{
			// -1 is the missing-neighbour value from adjacentRooms, so there is no room to search.
			if (roomNum == -1)
				return -1;

			// Searches the given room of the current area and returns the index of the first idle
			// villager standing exactly at (x, y), or -1.
			for (uint i = 0; i < Game.areas[Game.currentArea].rooms[roomNum].villageObjects.peopleList.Count; i++)
			{
				VPeople people = (VPeople)Game.areas[Game.currentArea].rooms[roomNum].villageObjects.peopleList[(int)i];

				//make sure this person is not moving.
				if (people.isMoving == false)
				{
					// Coordinates must match exactly, so the villager must be idle and sitting on
					// a grid position.
					if (people.Location.X == x && people.Location.Y == y)
					{
						return (int)i;
					}
				}
			}

			return -1;
		}
		
		public void jumpPressed()
		{
			// While a dialog is open the jump input only advances it, and only after the text has
			// finished appearing.
			if (Game.chatWindow.chatWindowActive)
			{
				//only move to next dialog if the window is after a typescroll effect completes.
				if (Game.chatWindow.windowReady)
					Game.chatWindow.nextDialog();
			}
			else
			{
				//check adjacent squares for a person
				if (Location.Equals(destinationLocation, 0.0f, 0.0f))
				{
					// Talking is only possible while Mike stands still on his destination tile.
					int roomNum = Game.currentRoom;
					int personNum = -1;

					if (facingDirection == Direction.Up)
					{
						// At a room edge the faced tile lies in the neighbouring room, at the row
						// or column on the opposite side of it.
						if (Location.Y == 14 * 32 - 8)
						{
							roomNum = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up;
							personNum = checkForPerson(roomNum, Location.X, 32 - 8);
						}
						else
							personNum = checkForPerson(Game.currentRoom, Location.X, Location.Y + 32);
					}
					else if (facingDirection == Direction.Down)
					{
						if (Location.Y == 32 - 8)
						{
							roomNum = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down;
							personNum = checkForPerson(roomNum, Location.X, 14 * 32 - 8);
						}
						else
							personNum = checkForPerson(Game.currentRoom, Location.X, Location.Y - 32);
					}
					else if (facingDirection == Direction.Left)
					{
						if (Location.X == 0)
						{
							roomNum = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left;
							personNum = checkForPerson(roomNum, 15 * 32, Location.Y);
						}
						else
							personNum = checkForPerson(Game.currentRoom, Location.X - 32, Location.Y);
					}
					else if (facingDirection == Direction.Right)
					{
						if (Location.X == 15 * 32)
						{
							roomNum = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right;
							personNum = checkForPerson(roomNum, 0, Location.Y);
						}
						else
							personNum = checkForPerson(Game.currentRoom, Location.X + 32, Location.Y);
					}

					// roomNum is -1 when the edge has no neighbour; checkForPerson then returns
					// -1, so no dialog starts.
					if (personNum != -1 && roomNum != -1)
					{
						// The villager turns to face Mike by taking the opposite of his facing
						// direction.
						Game.personTalkingTo = (VPeople)Game.areas[Game.currentArea].rooms[roomNum].villageObjects.peopleList[personNum];
						if (facingDirection == Direction.Up) Game.personTalkingTo.facingDirection = Direction.Down;
						else if (facingDirection == Direction.Down) Game.personTalkingTo.facingDirection = Direction.Up;
						else if (facingDirection == Direction.Left) Game.personTalkingTo.facingDirection = Direction.Right;
						else if (facingDirection == Direction.Right) Game.personTalkingTo.facingDirection = Direction.Left;
						// dialogList is indexed in parallel with peopleList, so the villager's
						// index picks their dialog.
						Game.chatWindow.startDialog(Game.areas[Game.currentArea].rooms[roomNum].dialogList[personNum]);
					}
				}
			}
		}
	}
}
