using System;
using System.Collections.Generic;
using System.Drawing;

namespace ST3
{

	/// <summary>
	/// Gray spider: the same walk, stall and fire cycle as the green spider, but its shot gets a
	/// direction-dependent offset toward the target.
	/// </summary>
	public class SpiderGray : Enemy1x1
	{
		#region Enums


		private enum State
		{
			Moving,
			Stall,
			Firing
		}


		#endregion	// Enums

		#region Member Variables

		private SpiderGray.State state;

		private int squaresToMove = 7;
		private int squaresMoved;
		private bool projectileFired;

		#endregion	// Member Variables
 
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public SpiderGray( PointF location, TextureValue textureValue, SpriteValue spriteValue )
			: base( location, textureValue, spriteValue )
		{
			// Gray spider health is 2 both at spawn and after a reset.
			Health = 2;
			collisionType = Collision.Enemy_One_Heart;
			giveHeart = .08f;
			giveStar = .2f;
			CalulateSquaresToMove();
		} // constructor


		#endregion	// Constructors


		#region Externally Visibly Methods

		public override void reset()
		{
			base.reset();
			// Reset the member variables.
			Health = 2;
			state = State.Moving;
			CalulateSquaresToMove();
			squaresMoved = 0;
			projectileFired = false;
		} // reset()

		
		private void CalulateSquaresToMove() {
			// Nine runs in ten are 7 squares and one in ten is 4.
			if ( Game.Random( 10 ) != 0 ) {
				squaresToMove = 7;
			} else {
				squaresToMove = 4;
			} // if... else
		} // CalulateSquaresToMove()

		/// <summary>
		/// Update the enemy's location
		/// </summary>
		protected override void move()
		{
			// Check if the enemy has been hit by the player's weapon.
			if ( hit )
			{
				// If the enemy was hit.
				enemyHit();
			} // if //

			// Frozen until the stall timer has run out or while health is zero.
			if ( stallTime >= MAX_STALL_TIME && Health > 0 )
			{
				// The direction is rechosen only at square boundaries, where distanceMoved is
				// zero.
				if( distanceMoved == 0f ) {
					collisionAction();
				} // if

				if( state == State.Firing ) {
					// Remember the initial direction we're moving.
					if( distanceMoved == 0f ) {
						// The facing goes to the farther axis toward the target; a tie favours the
						// horizontal.
						float horDist = Target.Location.X - Location.X;
						float verDist = Target.Location.Y - Location.Y;
						if( Math.Abs( horDist ) < Math.Abs( verDist ) ) {
							if( verDist >= 0f ) {
								movingDirection = Direction.Up;
							} else {
								movingDirection = Direction.Down;
							} // if... else
						} else {
							if( horDist >= 0f ) {
								movingDirection = Direction.Right;
							} else {
								movingDirection = Direction.Left;
							} // if... else
						} // if... else
					} // if

					// Firing lasts 1.6 times as long as one square, and the spider stays in place.
					distanceMoved += desiredDistance * Game.elapsedTime / 1.6f;
					movementValue = 0f;

					// One shot at the midpoint; the flag is set even off screen, so no late shot
					// follows.
					if( distanceMoved > 16f && !projectileFired ) {
						if( onScreen() ) {
							// Each facing passes a different third PointF to Projectile; left and
							// right differ only by the 32 added to or taken from X.
							if( movingDirection == Direction.Left ) {
								Projectile newSpiderGreen = new Projectile( new PointF( Location.X + 8f, Location.Y + 16f ),
										Projectile.ProjectileType.SpiderGray, new PointF( -Target.Location.X - 8f + Location.X + 8f - 32f,
										-Target.Location.Y - 8f + Location.Y + 16f ), Target );
								Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add( newSpiderGreen );
							} else if( movingDirection == Direction.Right ) {
								Projectile newSpiderGreen = new Projectile( new PointF( Location.X + 8f, Location.Y + 16f ),
										Projectile.ProjectileType.SpiderGray, new PointF( -Target.Location.X - 8f + Location.X + 8f + 32f,
										-Target.Location.Y - 8f + Location.Y + 16f ), Target );
								Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add( newSpiderGreen );
							} else if( movingDirection == Direction.Down ) {
								Projectile newSpiderGreen = new Projectile( new PointF( Location.X + 8f, Location.Y + 16f ),
										Projectile.ProjectileType.SpiderGray, new PointF( -Target.Location.X - 8f + Location.X + 8f,
										-Target.Location.Y - 8f + Location.Y + 16f - 32f ), Target );
								Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add( newSpiderGreen );
							} else if( movingDirection == Direction.Up ) {
								Projectile newSpiderGreen = new Projectile( new PointF( Location.X + 8f, Location.Y + 16f ),
										Projectile.ProjectileType.SpiderGray, new PointF( -Target.Location.X - 8f + Location.X + 8f,
										-Target.Location.Y - 8f + Location.Y + 16f + 32f ), Target );
								Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add( newSpiderGreen );
							} // if... else
							Game.audioPlayer.playSFX(AudioPlayer.sfx.spider_attack);
						} // if
						projectileFired = true;
					} // if

					if( distanceMoved > desiredDistance ) {
						// Resetting squaresMoved before the stall makes the next collisionAction
						// choose freely among all four directions.
						distanceMoved = 0f;
						squaresMoved = 0;
						CalulateSquaresToMove();
						projectileFired = false;
						state = State.Stall;
						collisionAction();
					} // if
				} // if

				// Handle stall.
				if( state == State.Stall ) {
					// A stall lasts one square's time; movementValue is not applied outside
					// Moving.
					distanceMoved += desiredDistance * Game.elapsedTime / 1f;
					movementValue = desiredDistance * Game.elapsedTime / 1f; 

					if( distanceMoved > desiredDistance ) {
						distanceMoved = 0f;

						state = State.Moving;
					} // if
				} // if

				// Handle movement.
				if( state == State.Moving ) {
					distanceMoved += desiredDistance * Game.elapsedTime / 1f;
					movementValue = desiredDistance * Game.elapsedTime / 1f; 

					// if the enemy has moved a grid square, then stop and account for the error
					// by adjusting the location. Otherwise move the enemy how ever much movement
					// is left over from the last frame.
					if( distanceMoved > desiredDistance ) {
						// Account for any remaining movement.
						movementValue = movementValue - (distanceMoved - desiredDistance);

						// Change the enemy's location.
						if( collision == Collision.None ) {
							changeLocation();
						
						} // if

						distanceMoved = 0f;

						// correct the sprite's position. This HAS to happen after handling movement
						// or else there will be problems.
						Location.X = (int)( Location.X + 0.1f );
						Location.Y = (int)( Location.Y + 0.1f );
						snapToGrid();

						state = State.Stall;
						squaresMoved++;
						// At the end of the run, firing replaces the stall.
						if( squaresMoved >= squaresToMove ) {
							state = State.Firing;
						} // if
					} else {
						if( collision == Collision.None ) {
							changeLocation();
						} // if
					} // if... else
				} // if

				// Animate textures
				if( state != State.Firing ) {
					if( movingDirection != Direction.None ) {
						if( distanceMoved <= 16f ) {
							// Two frames per direction, at dir*2 and dir*2+1, swapped halfway
							// through a square.
							textureOffset = (int)movingDirection * 2;
						} else {
							textureOffset = (int)movingDirection * 2 + 1;
						} // if... else
					} else {
						if( distanceMoved <= 16f ) {
							textureOffset = 2;
						} else {
							textureOffset = 3;
						} // if... else
					} // if... else
				} else {
					// While firing the two frames alternate every 4 units.
					int dir = (int)movingDirection * 2;
					if( distanceMoved <= 4f ) {
						textureOffset = dir;
					} else if( distanceMoved <= 8f ) {
						textureOffset = dir + 1;
					} else if( distanceMoved <= 12f ) {
						textureOffset = dir;
					} else if( distanceMoved <= 16f ) {
						textureOffset = dir + 1;
					} else if( distanceMoved <= 20f ) {
						textureOffset = dir;
					} else if( distanceMoved <= 24f ) {
						textureOffset = dir + 1;
					} else if( distanceMoved <= 28f ) {
						textureOffset = dir;
					} else {
						textureOffset = dir + 1;
					} // if... else
				} // if... else
			} // if
		} // move()


		/// <summary>
		/// The action that the spider will take once it collides with something.
		/// </summary>
		protected override void collisionAction() {
			// Rechoose on a blocked path, or at the stall right after firing.
			if ( (collision != Collision.None) || ( state == State.Stall && ( squaresMoved == 0 ) ) ) {
				List<Direction> dirs = new List<Direction>();
				for ( int i = 0; i < 4; i++ ) {
					if ( state == State.Stall ) {
						dirs.Add( (Direction)i );
					} else {
						if ( i != (int)movingDirection ) {
							dirs.Add( (Direction)i );
						} // if
					} // if... else
				} // for

				Direction originalDir = movingDirection;

				int r = Game.Random( dirs.Count );
				movingDirection = dirs[r];
				checkAllCollisions();
				while ( collision != Collision.None ) {
					// Swap-remove of the failed choice; each direction is tried at most once.
					dirs[r] = dirs[dirs.Count - 1];
					dirs.RemoveAt( dirs.Count - 1 );

					if ( dirs.Count != 0 ) {
						r = Game.Random( dirs.Count );
						movingDirection = dirs[r];
						checkAllCollisions();
					} else {
						// With all directions blocked, a random one is taken after firing,
						// otherwise the old heading is kept.
						if ( state == State.Stall && ( squaresMoved == 0 ) ) {
							movingDirection = (Direction)Game.Random( 4 );
						} else {
							movingDirection = originalDir;
						} // if... else

						break;
					} // if... else
				} // while
			} // if
		} // collisionAction()
		#endregion Methods		


		#region Protected Methods

		/// <summary>
		/// Load the coordinates of each texture.
		/// </summary>
		protected override void setupTextureCoordinates( TextureValue textureValue )
		{
			// Set the initial texture.
			switch( Game.Random( 4 ) )
			{
				// Starting offset = direction*2, which relies on Direction's integer order.
				case (int)Direction.Up:
					textureOffset = 0;
					movingDirection = Direction.Up;
					break;
				case (int)Direction.Down:
					textureOffset = 2;
					movingDirection = Direction.Down;
					break;
				case (int)Direction.Left:
					textureOffset = 4;
					movingDirection = Direction.Left;
					break;
				case (int)Direction.Right:
					textureOffset = 6;
					movingDirection = Direction.Right;
					break;
			} // switch

			// Load the coordinates of each texture.
			for( int i = 0; i < 8; i++ ) {
				// Eight 16-pixel frames along the row chosen by textureValue.
				texels[i].s[0] = (float)( i * 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) ) / (float)Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)( i * 16 + 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) + 16 ) / (float)Constants.enemyTextureSize.Height;
			} // for
		} // setupTextureCoordinates()


		#endregion	// Protected Methods

	}
}
