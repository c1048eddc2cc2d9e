using System;
using System.Collections.Generic;
using System.Drawing;

namespace ST3
{

	/// <summary>
	/// Orange jellyfish: drifts diagonally at half speed, sometimes pauses or turns at random, and
	/// reflects off walls into another diagonal.
	/// </summary>
	public class JellyfishOrange : Enemy1x1, IFlying
	{
		#region Enums


		private enum State
		{
			Idle,
			Moving
		}


		#endregion	// Enums

		#region Member Variables

		private JellyfishOrange.State CurrentState;
		private int SquaresMovedSinceLastIdle;
		private int SquaresMovedSinceDirectionChange;

		#endregion	// Member Variables
 
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public JellyfishOrange( PointF location, TextureValue textureValue, SpriteValue spriteValue )
			: base( location, textureValue, spriteValue )
		{
			Health = 3;
			collisionType = Collision.Enemy_One_Heart;
			giveHeart = .04f;
			giveStar = .25f;
		} // constructor


		#endregion	// Constructors


		#region Externally Visibly Methods

		public override void reset()
		{
			base.reset();
			// Reset the member variables.
			Health = 3;
		} // reset()


		/// <summary>
		/// Update the jellyfish's location
		/// </summary>
		protected override void move()
		{
			// Check if the enemy has been hit by the player's weapon.
			if ( hit )
			{
				// If the enemy was hit.
				enemyHit();
			} // if //

			if ( stallTime >= MAX_STALL_TIME && Health > 0 )
			{
				// Squares are counted at each boundary before collisionAction, so the "> 3" tests
				// see the square just finished.
				if( distanceMoved == 0f ) {
					if( movingDirection != Direction.None ) {
						SquaresMovedSinceDirectionChange++;
						SquaresMovedSinceLastIdle++;
					} // if
					collisionAction();
				} // if

				// distanceMoved advances even while idle, so an idle pause lasts exactly one
				// square's time.
				distanceMoved += desiredDistance * Game.elapsedTime / 2f;

				if( CurrentState == State.Idle ) {
					movementValue = 0f;
				} else if( CurrentState == State.Moving ) {
					movementValue = desiredDistance * Game.elapsedTime / 2f;
				} // if

				// if the enemy has moved a grid square, then stop and account for the error
				// by adjusting the location. Otherwise move the enemy how ever much movement
				// is left over from the last frame.
				if( distanceMoved > desiredDistance ) {
					// A zero step while idle must stay zero and not turn negative from the trim.
					if( movementValue != 0 ) {
						// Account for any remaining movement.
						movementValue = movementValue - (distanceMoved - desiredDistance);
					} // if

					// Change the enemy's location.
					changeLocation();

					distanceMoved = 0f;

					// correct the sprite's position. This HAS to happen after handling movement
					// or else there will be problems.
					Location.X = (int)( Location.X + 0.1f );
					Location.Y = (int)( Location.Y + 0.1f );
					snapToGrid();
				} else {
					changeLocation();
				} // if... else

				// Animate textures
				if( distanceMoved <= 16f ) {
					// Frame 1 in the first half of a square and frame 0 in the second.
					textureOffset = 1;
				} else {
					textureOffset = 0;
				} // if... else
			} // if
		} // move()


		/// <summary>
		/// The action that the jellyfish will take once it collides with something.
		/// </summary>
		protected override void collisionAction() {
			// Save a list of non-perpendicular directions to move in.
			List<Direction> nonPerp = new List<Direction>();

			if( CurrentState == State.Moving ) {
				// It only pauses or turns randomly after more than 3 squares since the last pause
				// or turn.
				switch( Game.Random( 20 ) ) {
					// 1/20 chance to idle.
					case 0:
						if( SquaresMovedSinceLastIdle > 3 ) {
							CurrentState = State.Idle;
							SquaresMovedSinceLastIdle = 0;
						} // if
						break;
					// 3/20 chance to change direction.
					case 1:
					case 2:
					case 3:
						if ( SquaresMovedSinceDirectionChange > 3 ) {
							// A random turn leaves out the exact reverse of the current diagonal,
							// so it can become a 90-degree turn or keep going straight.
							if( movingDirection != Direction.LowerLeft ) {
								nonPerp.Add( Direction.UpperRight );
							} // if
							if( movingDirection != Direction.LowerRight ) {
								nonPerp.Add( Direction.UpperLeft );
							} // if
							if( movingDirection != Direction.UpperLeft ) {
								nonPerp.Add( Direction.LowerRight );
							} // if
							if( movingDirection != Direction.UpperRight ) {
								nonPerp.Add( Direction.LowerLeft );
							} // if
						} // if
						break;
					default:
						break;
				} // switch
			} else if( CurrentState == State.Idle ) {
				// An idle spell lasts one square before moving resumes.
				CurrentState = State.Moving;
			} // if... elseif

			// Diagonal Direction values are taken to be 4 through 7, the same range
			// setupTextureCoordinates uses.
			if( movingDirection != Direction.None && collision == Collision.Wall ) {
				for( int i = 4; i < 8; i++ ) {
					// Don't add the current direction.
					if( i != (int)movingDirection ) {
						nonPerp.Add( (Direction)i );
					} // if
				} // for
			} // if

			// Try to move in one of the non-perpendicular directions first.
			if( nonPerp.Count > 0 ) {
				// Any new direction, random or from a wall, restarts the turn count.
				SquaresMovedSinceDirectionChange = 0;
				int r = Game.Random( nonPerp.Count );
				movingDirection = nonPerp[r];
				checkAllCollisions();
				while( collision == Collision.Wall ) {
					nonPerp[r] = nonPerp[nonPerp.Count - 1];
					nonPerp.RemoveAt( nonPerp.Count - 1 );

					if( nonPerp.Count != 0 ) {
						r = Game.Random( nonPerp.Count );
						movingDirection = nonPerp[r];
						checkAllCollisions();
					} else {
						// With every diagonal blocked it stops, and moves only once a later check
						// finds a way out.
						movingDirection = Direction.None;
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
			// Spawns on a random diagonal, values 4 to 7.
			switch( Game.Random( 4 ) + 4 ) {
				case 4:
					movingDirection = Direction.UpperLeft;
					break;
				case 5:
					movingDirection = Direction.UpperRight;
					break;
				case 6:
					movingDirection = Direction.LowerLeft;
					break;
				case 7:
					movingDirection = Direction.LowerRight;
					break;
			} // switch
			textureOffset = 0;

			// Load the coordinates of each texture.
			for( int i = 0; i < 8; i++ ) {
				// Every entry uses only the two frames in columns 10 and 11, so the direction does
				// not change the sprite.
				texels[i].s[0] = (float)( ( ( i % 2 ) + 10 ) * 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) ) / (float)Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)( ( ( i % 2 ) + 10 ) * 16 + 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) + 16 ) / (float)Constants.enemyTextureSize.Height;
			} // for
		} // setupTextureCoordinates()


		#endregion	// Protected Methods

	} // JellyfishOrange
}
