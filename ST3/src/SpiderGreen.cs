using System;
using System.Collections.Generic;
using System.Drawing;

namespace ST3
{

	/// <summary>
	/// Green spider: walks a run of grid squares, pausing one square's worth of time after each,
	/// then turns toward its target and spits a shot before choosing a new run.
	/// </summary>
	public class SpiderGreen : Enemy1x1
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

		/// <summary>
		/// Cycle is Moving -&gt; Stall after each square -&gt; Firing once squaresMoved reaches
		/// squaresToMove -&gt; Stall, with squaresMoved back at zero.
		/// </summary>
		private SpiderGreen.State state;

		private int squaresToMove = 7;
		private int squaresMoved;
		private bool projectileFired;

		#endregion	// Member Variables
 
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public SpiderGreen( PointF location, TextureValue textureValue, SpriteValue spriteValue )
			: base( location, textureValue, spriteValue )
		{
			// The constructor sets 3 but reset() sets 2, so health after a reset differs from a
			// fresh spawn.
			Health = 3;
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
			Health = 3;
			state = State.Moving;
			CalulateSquaresToMove();
			squaresMoved = 0;
			projectileFired = false;
		} // reset()

		
		/// <summary>
		/// Nine runs in ten are 7 squares and one in ten is 4, so shots come at uneven intervals.
		/// </summary>
		private void CalulateSquaresToMove() {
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

			// Nothing moves until the stall timer has run out, and a spider with no health stays
			// frozen.
			if ( stallTime >= MAX_STALL_TIME && Health > 0 )
			{
				// distanceMoved is zero only at a square boundary, so direction is rechosen only
				// when the spider sits on the grid.
				if( distanceMoved == 0f ) {
					collisionAction();
				} // if

				if( state == State.Firing ) {
					// Remember the initial direction we're moving.
					if( distanceMoved == 0f ) {
						// The facing goes to whichever axis is farther from the target; a tie
						// favours the horizontal.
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

					// Firing advances at 1/1.6 of walking speed, so the spit pose lasts 1.6 times
					// as long as one square.
					distanceMoved += desiredDistance * Game.elapsedTime / 1.6f;
					// The spider stays in place while firing.
					movementValue = 0f;

					// The shot is released once, at the halfway point of the firing time (16 of 32
					// if desiredDistance is 32).
					if( distanceMoved > 16f && !projectileFired ) {
						// Off screen no shot is made, but the flag is still set, so it does not
						// fire late once it comes into view.
						if( onScreen() ) {
							Projectile newSpiderGreen = new Projectile( new PointF( Location.X + 8f, Location.Y + 16f ),
									Projectile.ProjectileType.SpiderGreen, new PointF( 0f, 0f ), Target );
							Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add( newSpiderGreen );
							Game.audioPlayer.playSFX(AudioPlayer.sfx.spider_attack);
						} // if
						projectileFired = true;
					} // if

					if( distanceMoved > desiredDistance ) {
						// Firing leads into a stall with squaresMoved zero, which makes
						// collisionAction pick a fresh direction from all four.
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
					// A stall takes as long as moving one square, but movementValue is only
					// applied in the Moving branch.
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
						// The stall is replaced by firing once the run length is reached, so no
						// pause comes between the last step and the spit.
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
							// Each direction has two frames at textureOffset dir*2 and dir*2+1,
							// swapped halfway through a square.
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
					// While firing the two frames alternate every 4 units of distanceMoved.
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
			// A new direction is only chosen on a blocked path, or at the stall right after
			// firing, when all four directions may be picked.
			if ( (collision != Collision.None) || ( state == State.Stall && ( squaresMoved == 0 ) ) ) {
				List<Direction> dirs = new List<Direction>();
				for ( int i = 0; i < 4; i++ ) {
					if ( state == State.Stall ) {
						dirs.Add( (Direction)i );
					} else {
						// On a collision while walking, the blocked current direction is left out.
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
					// Removes the failed choice by moving the last entry into its slot, so each
					// direction is tried at most once.
					dirs[r] = dirs[dirs.Count - 1];
					dirs.RemoveAt( dirs.Count - 1 );

					if ( dirs.Count != 0 ) {
						r = Game.Random( dirs.Count );
						movingDirection = dirs[r];
						checkAllCollisions();
					} else {
						// With every direction blocked, the spider takes a random one after firing
						// and otherwise keeps its old heading.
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
				// The starting offsets 0, 2, 4, 6 depend on Direction's integer values matching
				// the case order, so offset = direction*2.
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
				// Eight 16-pixel frames in one row of the enemy sheet, with the row picked by
				// textureValue.
				texels[i].s[0] = (float)( i * 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) ) / (float)Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)( i * 16 + 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) + 16 ) / (float)Constants.enemyTextureSize.Height;
			} // for
		} // setupTextureCoordinates()


		#endregion	// Protected Methods

	} // SpiderGreen
}
