/*
 * Drives a gold space trooper enemy that walks a random number of grid squares, pauses between
 * squares, jumps two squares over water, then stops to fire three shots toward its target before
 * walking again. move() is a per-frame state machine over the State values, using distanceMoved as
 * the progress counter within each phase. collisionAction() and checkForValidMoves() pick and
 * check the next direction at the start of each step by looking one square ahead at the room's
 * object lists. The same collision and squaresToJump fields carry their results into move().
 * updateBoundingBox() keeps the box's Y fixed during horizontal travel, so the jump arc never
 * moves the collision box.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Drawing;
#endregion

namespace ST3
{
	/// <summary>
	/// A 1x2 enemy that also implements ITileWalker. Its walking, jumping and firing all run
	/// through the shared movement fields (distanceMoved, movementValue, movingDirection,
	/// collision) inherited from Enemy1x2.
	/// </summary>
	public class SpaceTrooperGold : Enemy1x2, ITileWalker
	{
		#region Variables
		/// <summary>
		/// Current phase of the state machine in move(). reset() sets it to Moving, and it then
		/// cycles Moving/Jumping, Stall, Firing.
		/// </summary>
		private State state;
		/// <summary>
		/// Y position captured just before a jump. A horizontal jump is restored to it on landing,
		/// which cancels any drift left by the arc.
		/// </summary>
		private float startingJumpLocationY;
		/// <summary>
		/// Squares completed in the current walking run. Each finished Moving or Jumping step adds
		/// one, even a two-square jump.
		/// </summary>
		private int squaresMoved;
		/// <summary>
		/// How many squares the next jump spans. checkForValidMoves() sets it to 1 after finding a
		/// ground tile and to 2 after a water check.
		/// </summary>
		private int squaresToJump = 1;
		/// <summary>
		/// Length of the first walking run. Later runs draw from the weighted table in move().
		/// </summary>
		private int squaresToMove = Game.Random(5) + 1;
		/// <summary>
		/// One flag per shot of the three-shot volley, so each shot is fired once per Firing phase.
		/// move() clears them when the volley ends, and reset() clears them too.
		/// </summary>
		private bool [] shotFired = new bool[3];
		#endregion
		
		#region Constructors
		/// <summary>
		/// Sets this type's health, collision class and the two fractional values giveHeart and
		/// giveStar on top of the base setup.
		/// </summary>
		public SpaceTrooperGold(PointF location, TextureValue textureValue, SpriteValue spriteValue): base(location, textureValue, spriteValue)
		{
			Health = 8;
			collisionType = Collision.Enemy_Four_Hearts;
			giveHeart = 0.08f;
			giveStar = 0.2f;
		}
		#endregion
		
		#region Functions
		/// <summary>
		/// Returns the trooper to a fresh walking state after the base reset. This covers health,
		/// phase, run length and shot flags. The box's Y is rewritten here because
		/// updateBoundingBox() skips Y while the facing is horizontal, so it could otherwise keep a
		/// stale value.
		/// </summary>
		public override void reset()
		{
			base.reset();
			Health = 8;
			state = State.Moving;
			squaresToMove = Game.Random(5) + 1;
			squaresMoved = 0;
			shotFired[0] = shotFired[1] = shotFired[2] = false;
			boundingBox.min.Y = (int)(Location.Y + Constants.FLOAT_TO_INT_OFFSET);
			boundingBox.max.Y = (int)(Location.Y + Constants.BOUNDING_BOX_ENEMY_HEIGHT + Constants.FLOAT_TO_INT_OFFSET);
		}
		
		/// <summary>
		/// Advances one frame of the state machine. The state checks are separate ifs in a fixed
		/// order, so a phase that ends can hand off to a later block in the same frame. For
		/// example, Firing ending sets Moving, and the Moving block below then runs at once. Moving
		/// ending in Firing waits for the next frame, because the Firing block comes first.
		/// </summary>
		protected override void move()
		{
			// Hit handling runs before the stall and health gate, so a hit is processed even while
			// the enemy is not allowed to move.
			if ( hit )
                enemyHit();
			
			// The actual moving code.
			if ( stallTime >= MAX_STALL_TIME && Health > 0)
			{
				// distanceMoved is 0 only at the start of a step, so direction and collision are
				// checked once per square and not every frame.
				if ( distanceMoved == 0 )
					collisionAction();
				// At the start of each walking step a new random facing is rolled. If it differs
				// from the old one, collisionAction() runs again so collision describes the new
				// direction.
				if ( state == State.Moving && distanceMoved == 0 )
				{
					Direction tempDirection = movingDirection;
					movingDirection = (Direction)Game.Random(4);
					if ( tempDirection != movingDirection )
						collisionAction();
				}
				// Firing stands still: movementValue is 0, and distanceMoved only acts as a timer
				// that runs 1.5 times slower than a one-square walk.
				if ( state == State.Firing )
				{
					// Faces the target along the axis with the larger gap. For example, x = 10 and
					// y = -40 gives |x| < |y|, and y < 0 picks Down. A tie goes to the horizontal
					// branch.
					if ( distanceMoved == 0 )
					{
						float x = Target.Location.X - Location.X;
						float y = Target.Location.Y - Location.Y;
						if ( Math.Abs(x) < Math.Abs(y) )
						{
							if ( y >= 0 )
								movingDirection = Direction.Up;
							else
								movingDirection = Direction.Down;
						}
						else
						{
							if ( x >= 0 )
								movingDirection = Direction.Right;
							else
								movingDirection = Direction.Left;
						}
					}
					// The timer passes 8, 16 and 24, and each crossing fires one shot. The else-if
					// chain below lets at most one shot fire per frame.
					distanceMoved += desiredDistance * Game.elapsedTime / (Constants.timeToTravelOneSquare * 1.5f);
					movementValue = 0;
					// Each shot starts at Location + (8, 16). Its third argument is (Location.X +
					// 8 − (Target.X + 8), Location.Y + 16 − (Target.Y + 8)) with 32 added or
					// subtracted on the facing axis. For example, Location (100,50), Target
					// (60,50) facing Left gives -60-8+100+8-32 = 8 and -50-8+50+16 = 8.
					if ( distanceMoved > 8 && !shotFired[0] )
					{
						if ( movingDirection == Direction.Left )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8 - 32,
							           -Target.Location.Y - 8 + Location.Y + 16),
							Target));
						else if ( movingDirection == Direction.Right )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8 + 32,
							           -Target.Location.Y - 8 + Location.Y + 16),
							Target));
						else if ( movingDirection == Direction.Down )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8,
							           -Target.Location.Y - 8 + Location.Y + 16 - 32),
							Target));
						else if ( movingDirection == Direction.Up )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8,
							           -Target.Location.Y - 8 + Location.Y + 16 + 32),
							Target));
						// Marking the shot done keeps this branch from firing again on later
						// frames while distanceMoved stays above 8.
						shotFired[0] = true;
						// Play the sound effect...
						Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);
					}
					else if ( distanceMoved > 16 && !shotFired[1] )
					{
						// Second shot, built the same way as the first.
						if ( movingDirection == Direction.Left )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8 - 32,
							           -Target.Location.Y - 8 + Location.Y + 16),
							Target));
						else if ( movingDirection == Direction.Right )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8 + 32,
							           -Target.Location.Y - 8 + Location.Y + 16),
							Target));
						else if ( movingDirection == Direction.Down )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8,
							           -Target.Location.Y - 8 + Location.Y + 16 - 32),
							Target));
						else if ( movingDirection == Direction.Up )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8,
							           -Target.Location.Y - 8 + Location.Y + 16 + 32),
							Target));
						// Marks the second shot as fired.
						shotFired[1] = true;
						// Play the sound effect...
						Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);
					}
					else if ( distanceMoved > 24 && !shotFired[2] )
					{
						// Third and last shot of the volley.
						if ( movingDirection == Direction.Left )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8 - 32,
							           -Target.Location.Y - 8 + Location.Y + 16),
							Target));
						else if ( movingDirection == Direction.Right )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8 + 32,
							           -Target.Location.Y - 8 + Location.Y + 16),
							Target));
						else if ( movingDirection == Direction.Down )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8,
							           -Target.Location.Y - 8 + Location.Y + 16 - 32),
							Target));
						else if ( movingDirection == Direction.Up )
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(
							new Projectile(
							new PointF(Location.X + 8, Location.Y + 16),
							Projectile.ProjectileType.SpaceTrooperGold,
							new PointF(-Target.Location.X - 8 + Location.X + 8,
							           -Target.Location.Y - 8 + Location.Y + 16 + 32),
							Target));
						// Marks the third shot as fired.
						shotFired[2] = true;
						// Play the sound effect...
						Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);
					}
					// Ends the volley and starts a new walking run. The run length is drawn from a
					// table where 2 and 3 each have a 3/9 chance and 1, 4 and 5 each have 1/9.
					if ( distanceMoved > desiredDistance )
					{
						distanceMoved = 0;
						squaresMoved = 0;
						// The duplicates in this table are what weight the draw.
						int [] randomNumbers = {1, 2, 2, 2, 3, 3, 3, 4, 5};
						squaresToMove = randomNumbers[Game.Random(randomNumbers.Length)];
						shotFired[0] = shotFired[1] = shotFired[2] = false;
						state = State.Moving;
						// Checks the direction already held before the Moving block below runs in
						// this same frame.
						collisionAction();
					}
				}
				// A pause between squares, timed by timeToStallWithLongerSprite. No
				// changeLocation() call happens here, so the trooper stays in place.
				if ( state == State.Stall )
				{
					distanceMoved += desiredDistance * Game.elapsedTime / Constants.timeToStallWithLongerSprite;
					movementValue = desiredDistance * Game.elapsedTime / Constants.timeToStallWithLongerSprite;
					if ( distanceMoved > desiredDistance )
					{
						distanceMoved = 0;
						state = State.Moving;	// Now we can move...
					}
				}
				// Walks one square over timeToTravelOneSquare. movementValue is the distance for
				// this frame, and changeLocation() applies it only while collision is None.
				if ( state == State.Moving )
				{
					distanceMoved += desiredDistance * Game.elapsedTime / Constants.timeToTravelOneSquare;
					movementValue = desiredDistance * Game.elapsedTime / Constants.timeToTravelOneSquare;
					if ( distanceMoved > desiredDistance )
					{
						// Trims the last frame's step so the total equals desiredDistance exactly.
						// For example, with 30 already moved and a 4-unit frame, distanceMoved
						// becomes 34 and movementValue becomes 4 − (34 − desiredDistance).
						movementValue -= distanceMoved - desiredDistance;
						if ( collision == Collision.None )
							changeLocation(); // Now change the PointF for real.
						distanceMoved = 0;
						// Rounding plus snapToGrid() stops float error from building up across
						// squares.
						Location.X = (int)(Location.X + Constants.FLOAT_TO_INT_OFFSET);
						Location.Y = (int)(Location.Y + Constants.FLOAT_TO_INT_OFFSET);
						snapToGrid();
						state = State.Stall;
						// Once the run's square count is reached, the trooper goes into Firing
						// instead of the usual Stall.
						squaresMoved += 1;
						if ( squaresMoved >= squaresToMove )
							state = State.Firing;
					}
					else if ( collision == Collision.None )
						changeLocation();					
				}
				// A wait of one square's travel time before a jump. Snapping first means the jump
				// starts from an exact grid position and a known Y.
				if ( state == State.StallBeforeJump )
				{
					distanceMoved += desiredDistance * Game.elapsedTime / Constants.timeToTravelOneSquare;
					if ( distanceMoved > desiredDistance )
					{
						distanceMoved = 0;
						snapToGrid();
						startingJumpLocationY = Location.Y;
						state = State.Jumping;	// Now we can move...
					}
				}
				// Covers squaresToJump squares in the time of one: the rate is multiplied by
				// squaresToJump, so a two-square jump moves twice as fast.
				if ( state == State.Jumping )
				{
					// Jump progress counts toward desiredDistance * squaresToJump, not a single
					// square.
					distanceMoved += desiredDistance * squaresToJump * Game.elapsedTime / Constants.timeToTravelOneSquare;
					movementValue = desiredDistance * squaresToJump * Game.elapsedTime / Constants.timeToTravelOneSquare; 
					if ( distanceMoved > desiredDistance * squaresToJump )
					{
						movementValue -= distanceMoved - desiredDistance * squaresToJump;
						// Unlike walking, the jump moves even when collision is not None, which is
						// how it crosses water.
						changeLocation(); // Now change the PointF for real.
						if ( movingDirection == Direction.Left || movingDirection == Direction.Right )
							Location.Y = startingJumpLocationY;
						distanceMoved = 0;
						Location.X = (int)(Location.X + Constants.FLOAT_TO_INT_OFFSET);
						Location.Y = (int)(Location.Y + Constants.FLOAT_TO_INT_OFFSET);
						snapToGrid();
						state = State.Stall;
						// A whole jump counts as one square toward squaresToMove.
						squaresMoved += 1;
						if ( squaresMoved >= squaresToMove )
							state = State.Firing;
					}
					else
					{
						// For horizontal jumps, Y is raised in the first half and lowered in the
						// second, by 5 * squaresToJump per square-time each. This makes an arc,
						// and the restore on landing cancels any leftover offset.
						changeLocation();
						if ( distanceMoved <= desiredDistance * squaresToJump / 2f )
						{
							if ( movingDirection == Direction.Left || movingDirection == Direction.Right )
								Location.Y += 5f * squaresToJump * Game.elapsedTime / Constants.timeToTravelOneSquare;
						}
						else if ( distanceMoved > desiredDistance * squaresToJump / 2f )
						{
							if ( movingDirection == Direction.Left || movingDirection == Direction.Right )
								Location.Y -= 5f * squaresToJump * Game.elapsedTime / Constants.timeToTravelOneSquare;
						}
					}
				}
				
				// Handle the textureOffset so the ST is facing the right way.
				if ( movingDirection != Direction.None )
				{
					// Each direction has two frames, at (int)movingDirection * 2 and the one after
					// it. The first frame is used during the first 16 units of a step and the
					// second frame after that. StallBeforeJump and Jumping each hold one fixed
					// frame.
					if ( state == State.StallBeforeJump )
						textureOffset = (int)movingDirection * 2 + 1;
					else if ( state == State.Jumping )
						textureOffset = (int)movingDirection * 2;
					else if ( distanceMoved <= 16 )
						textureOffset = (int)movingDirection * 2;
					else
						textureOffset = (int)movingDirection * 2 + 1;
				}
				else
				{
					// With no direction, the frames 2 and 3 are used. setupTextureCoordinates()
					// also assigns these to Down.
					if ( distanceMoved <= 16 )
						textureOffset = 2;
					else
						textureOffset = 3;
				}
			}
		}
		
		/// <summary>
		/// Sets collision for the square ahead in movingDirection. It starts from Wall and stops at
		/// the first match. A ground tile clears it with a one-square jump, a solid-tile-like
		/// object just clears it, and the water checks can change it and set a two-square jump.
		/// </summary>
		public void checkForValidMoves()
		{
			// Check for ground tiles...
			collision = Collision.Wall;
			// A ground tile counts only if no door sits on that same square. The door scan uses
			// the same per-direction offset as the ground check.
			for ( int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; i++ )
			{
				// Check for closed doors!
				bool doorClosed = false;
				// This scan does not depend on i, so it repeats in full for every ground tile.
				for ( int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; j++ )
				{
					switch ( movingDirection )
					{
						// Door lookup for an Up move, using the (0, -32) offset.
						case Direction.Up:
							if ( boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, 0, -32) )
								doorClosed = true;
							break;
						// Door lookup for a Down move, using the (0, 32) offset.
						case Direction.Down:
							if ( boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, 0, 32) )
								doorClosed = true;
							break;
						// Door lookup for a Left move, using the (32, 0) offset.
						case Direction.Left:
							if ( boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, 32, 0) )
								doorClosed = true;
							break;
						// Door lookup for a Right move, using the (-32, 0) offset.
						case Direction.Right:
							if ( boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[j].boundingBox, -32, 0) )
								doorClosed = true;
							break;
					}
				}
				// A closed door only skips this ground tile. The tile lists below are still
				// checked.
				if ( !doorClosed )
				{
					// Ground lookup for the square ahead, with the same offsets as the door scan.
					switch ( movingDirection )
					{
						// Matches a ground tile for an Up move.
						case Direction.Up:
							if ( boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 0, -32) )
								collision = Collision.None;
							break;
						// Matches a ground tile for a Down move.
						case Direction.Down:
							if ( boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 0, 32) )
								collision = Collision.None;
							break;
						// Matches a ground tile for a Left move.
						case Direction.Left:
							if ( boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, 32, 0) )
								collision = Collision.None;
							break;
						// Matches a ground tile for a Right move.
						case Direction.Right:
							if ( boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[i].boundingBox, -32, 0) )
								collision = Collision.None;
							break;
					}
					// A match ends the search and marks the move as a normal one-square step.
					if ( collision != Collision.Wall )
					{
						// Walkable ground means a normal one-square step.
						squaresToJump = 1;
						return;
					}
				}
			}
			
			// Check for solid tiles...
			for ( int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; i++ )
				if ( CheckIfNextToTile( Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[i] ) )
					return;
			// Trigger steps are walkable like plain tiles.
			for ( int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; i++ )
				if ( CheckIfNextToTile( Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[i] ) )
					return;
			// Trigger switches count only while Enabled, and triggered tiles at 385 follow the
			// same rule.
			for ( int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; i++ )
				if ( Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i].Enabled )
					if ( CheckIfNextToTile( Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[i] ) )
						return;
			// Sinking tiles count only until they are triggered.
			for ( int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; i++ )
				if ( !Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i].triggered )
					if ( CheckIfNextToTile( Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[i] ) )
						return;
			// Light switches are walkable like plain tiles.
			for ( int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; i++ )
				if ( CheckIfNextToTile( Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[i] ) )
					return;
			// Triggered tiles count only while Enabled.
			for ( int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; i++ )
				if ( Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i].Enabled )
					if ( CheckIfNextToTile( Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[i] ) )
						return;
			// Invisible tiles are still checked as walkable.
			for ( int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; i++ )
				if ( CheckIfNextToTile( Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[i] ) )
					return;
			
			// Check for water tiles...
			for ( int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; i++ )
			{
				// For each water tile, every walkable object is passed to CheckForValidTileMove()
				// together with it, using the same Enabled and triggered filters as above. The
				// effect on collision comes from that method.
				for ( int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; j++ )
					CheckForValidTileMove(
					                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
					                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[j]
					                     );
				// Ground tiles are paired with the current water tile.
				for ( int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; j++ )
					CheckForValidTileMove(
					                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
					                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[j]
					                     );
				// Trigger steps are paired with the current water tile.
				for ( int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; j++ )
					CheckForValidTileMove(
					                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
					                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[j]
					                     );
				// Enabled trigger switches are paired with the current water tile.
				for ( int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; j++ )
				{
					// Disabled switches are skipped here, as in the direct check above.
					if ( Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j].Enabled )
						CheckForValidTileMove(
						                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
						                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j]
						                     );
				}
				// Sinking tiles are paired with the current water tile.
				for ( int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; j++ )
				{
					// Triggered sinking tiles are skipped, as in the direct check above.
					if ( !Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j].triggered )
						CheckForValidTileMove(
						                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
						                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j]
						                     );
				}
				// Light switches are paired with the current water tile.
				for ( int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; j++ )
					CheckForValidTileMove(
					                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
					                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[j]
					                     );
				// Triggered tiles are paired with the current water tile.
				for ( int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; j++ )
				{
					// Only Enabled triggered tiles are paired, as in the direct check above.
					if ( Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j].Enabled )
						CheckForValidTileMove(
						                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
						                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j]
						                     );
				}
				// Invisible tiles are paired with the current water tile.
				for ( int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; j++ )
					CheckForValidTileMove(
					                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
					                      Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[j]
					                     );
				// If any pairing for this water tile left collision different from Wall, the move
				// is recorded as a two-square jump.
				if ( collision != Collision.Wall )
				{
					// Two squares: across the water and onto the far side.
					squaresToJump = 2;
					return;
				}
			}
		}
		
		/// <summary>
		/// Tests whether tileObject sits on the square ahead and, if so, clears collision to None.
		/// The result is true exactly when collision is None afterward. Since checkForValidMoves()
		/// sets Wall first, this means true only for a match.
		/// </summary>
		private bool CheckIfNextToTile(STObject tileObject)
		{
			// The switch below picks the square ahead from movingDirection.
			switch ( movingDirection )
			{
				// Looks one square ahead for an Up move.
				case Direction.Up:
					if ( boundingBox.Equals(tileObject.boundingBox, 0, -32) )
						collision = Collision.None;
					break;
				// Looks one square ahead for a Down move.
				case Direction.Down:
					if ( boundingBox.Equals(tileObject.boundingBox, 0, 32) )
						collision = Collision.None;
					break;
				// Looks one square ahead for a Left move.
				case Direction.Left:
					if ( boundingBox.Equals(tileObject.boundingBox, 32, 0) )
						collision = Collision.None;
					break;
				// Looks one square ahead for a Right move.
				case Direction.Right:
					if ( boundingBox.Equals(tileObject.boundingBox, -32, 0) )
						collision = Collision.None;
					break;
			}
			// Reports whether this tile cleared collision.
			if ( collision == Collision.None )
				return true;
			
			return false;
		}
		
		/// <summary>
		/// Settles the direction for the next step. Water starts a jump wind-up. A blocked way
		/// tries the other directions in random order. If all of them fail, the trooper ends with
		/// Direction.None.
		/// </summary>
		protected override void collisionAction()
		{
			// Validates the current direction before any retry.
			checkForValidMoves();
			if ( collision == Collision.Water )
				state = State.StallBeforeJump;
			// Only a result that is neither None nor Water triggers the retry search.
			if ( collision != Collision.None && collision != Collision.Water )
			{
				// Candidates are the direction numbers 0 to FOUR_DIRECTIONS−1 other than the
				// current one.
				List<Direction> listOfDirections = new List<Direction>();
				for ( int i = 0; i < Constants.FOUR_DIRECTIONS; i++ )		// 4 directions
					if ( i != (int)movingDirection )
						listOfDirections.Add((Direction)i);
				// Picks a random candidate to try first.
				int directionIndex = Game.Random(listOfDirections.Count);
				movingDirection = listOfDirections[directionIndex];
				checkForValidMoves();
				// In the retry loop, Water also counts as blocked, so only a plain None result is
				// accepted here.
				while ( collision != Collision.None && listOfDirections.Count != 0 )
				{
					// Swap-with-last removal takes out the failed candidate without shifting the
					// list. Order does not matter because the next pick is random.
					listOfDirections[directionIndex] = listOfDirections[listOfDirections.Count - 1];
					listOfDirections.RemoveAt(listOfDirections.Count - 1);
					if ( listOfDirections.Count != 0 )
					{
						directionIndex = Game.Random(listOfDirections.Count);
						movingDirection = listOfDirections[directionIndex];
						checkForValidMoves();
					}
					else
						movingDirection = Direction.None;
				}
			}
		}
		
		/// <summary>
		/// Rolls a random initial facing with its first animation frame. It then builds eight texel
		/// rectangles, one per frame.
		/// </summary>
		protected override void setupTextureCoordinates(TextureValue textureValue)
		{
			// Sets both the facing and its first frame.
			switch ( (Direction)Game.Random(4) )
			{
				// Up starts at frame 0.
				case Direction.Up:
					textureOffset = 0;
					movingDirection = Direction.Up;
					break;
				// Down starts at frame 2.
				case Direction.Down:
					textureOffset = 2;
					movingDirection = Direction.Down;
					break;
				// Left starts at frame 4.
				case Direction.Left:
					textureOffset = 4;
					movingDirection = Direction.Left;
					break;
				// Right starts at frame 6.
				case Direction.Right:
					textureOffset = 6;
					movingDirection = Direction.Right;
					break;
			}
			// Frame i covers columns i*16 to i*16+16 and a 32-pixel-tall band picked by
			// textureValue. For example, textureValue 3 gives t from (H−48)/H to (H−16)/H, where H
			// is the texture height.
			for ( int i = 0; i < 8; i++ )
			{
				texels[i].s[0] = i * 16f / Constants.enemyTextureSize.Width;
				texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f) / Constants.enemyTextureSize.Height;
				texels[i].s[1] = (i * 16f + 16f) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f + 32f) / Constants.enemyTextureSize.Height;
			}
		}
		
		/// <summary>
		/// X always follows Location. Y is updated only when the facing is not horizontal, so the
		/// vertical arc of a horizontal jump never shifts the collision box.
		/// </summary>
		public override void updateBoundingBox()
		{
			boundingBox.min.X = (int)(Location.X + Constants.FLOAT_TO_INT_OFFSET);
			boundingBox.max.X = (int)(Location.X + Constants.BOUNDING_BOX_ENEMY_WIDTH + Constants.FLOAT_TO_INT_OFFSET);
			if ( movingDirection != Direction.Left && movingDirection != Direction.Right )
			{
				boundingBox.min.Y = (int)(Location.Y + Constants.FLOAT_TO_INT_OFFSET);
				boundingBox.max.Y = (int)(Location.Y + Constants.BOUNDING_BOX_ENEMY_HEIGHT + Constants.FLOAT_TO_INT_OFFSET);
			}
		}
		#endregion
		
		#region Enums
		/// <summary>
		/// Phases of move(): walking a square, pausing after it, waiting before a jump, the jump
		/// itself, and the stationary three-shot volley.
		/// </summary>
		public enum State
		{
			/// <summary>
			/// Walking one square per step.
			/// </summary>
			Moving,
			/// <summary>
			/// The pause after each square.
			/// </summary>
			Stall,
			/// <summary>
			/// The wait before a jump over water.
			/// </summary>
			StallBeforeJump,
			/// <summary>
			/// The jump itself, spanning squaresToJump squares.
			/// </summary>
			Jumping,
			/// <summary>
			/// The stationary three-shot volley.
			/// </summary>
			Firing
		}
		#endregion
	}
}
