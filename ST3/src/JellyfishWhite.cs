using System;
using System.Collections.Generic;
using System.Drawing;

namespace ST3
{

	/// <summary>
	/// White jellyfish: drifts diagonally, taking turns between one square of movement and one
	/// square of pause, and reflects off walls.
	/// </summary>
	public class JellyfishWhite : Enemy1x1, IFlying
	{
		#region Enums


		private enum State
		{
			Idle,
			Moving
		}


		#endregion	// Enums

		#region Member Variables

		private JellyfishWhite.State CurrentState;

		#endregion	// Member Variables
 
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public JellyfishWhite( PointF location, TextureValue textureValue, SpriteValue spriteValue )
			: base( location, textureValue, spriteValue )
		{
			Health = 2;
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
			Health = 2;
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
				// Force a collision check every grid square.
				if( distanceMoved == 0f ) {
					collisionAction();
				} // if

				// Half speed; distanceMoved advances even when idle, so each pause is one square
				// long.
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
					// Keeps an idle zero step from going negative.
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

					// Swaps between moving and idle every square.
					CurrentState = CurrentState == State.Idle ? State.Moving : State.Idle;
				} else {
					changeLocation();
				} // if... else

				// Animate textures
				if( distanceMoved <= 16f ) {
					textureOffset = 1;
				} else {
					textureOffset = 0;
				} // if... else
			} // if
		} // move()


		/// <summary>
		/// The action that the critter will take once it collides with something.
		/// </summary>
		protected override void collisionAction() {
			// Only a wall hit while moving changes its direction.
			if( movingDirection != Direction.None && collision == Collision.Wall ) {
				// Save a list of non-perpendicular directions to move in.
				List<Direction> nonPerp = new List<Direction>();
				// Diagonals are taken to be Direction values 4 to 7; the current one is left out.
				for( int i = 4; i < 8; i++ ) {
					// Don't add the current direction.
					if( i != (int)movingDirection ) {
						nonPerp.Add( (Direction)i );
					} // if
				} // for

				// Try to move in one of the non-perpendicular directions first.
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
						// With every diagonal blocked it stops in place until a later wall check
						// clears.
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
			// Spawns on a random diagonal.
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
				// Two frames from columns 8 and 9, the same for every direction.
				texels[i].s[0] = (float)( ( ( i % 2 ) + 8 ) * 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) ) / (float)Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)( ( ( i % 2 ) + 8 ) * 16 + 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) + 16 ) / (float)Constants.enemyTextureSize.Height;
			} // for
		} // setupTextureCoordinates()


		#endregion	// Protected Methods

	} // JellyfishWhite
}
