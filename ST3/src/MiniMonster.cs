using System;
using System.Collections.Generic;
using System.Drawing;

namespace ST3
{

	/// <summary>
	/// Critter that walks short runs of 2 to 4 squares and mostly turns clockwise between runs.
	/// </summary>
	public class MiniMonster : Enemy1x1
	{
		#region Member Variables

		uint squaresMoved = 0;
		/// <summary>
		/// A field initializer, so it runs before the constructor body; reset() rerolls it.
		/// </summary>
		int extraSquares = Game.Random(3);

		
		#endregion	// Member Variables
 
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public MiniMonster( PointF location, TextureValue textureValue, SpriteValue spriteValue )
			: base( location, textureValue, spriteValue )
		{
			Health = 4;
			collisionType = Collision.Enemy_One_Heart;
			giveHeart = .08f;
			giveStar = .2f;
		} // constructor


		#endregion	// Constructors


		#region Externally Visibly Methods

		public override void reset()
		{
			base.reset();
			// Reset the member variables.
			Health = 4;

			squaresMoved = 0;
			extraSquares = Game.Random(3);
		} // reset()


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

			if ( stallTime >= MAX_STALL_TIME && Health > 0 )
			{
				if( distanceMoved == 0f ) {
					collisionAction();
				} // if

				// Moves at 1/1.2 of the base speed.
				distanceMoved += desiredDistance * Game.elapsedTime / 1.2f;
				movementValue = desiredDistance * Game.elapsedTime / 1.2f; 

				// if the enemy has moved a grid square, then stop and account for the error
				// by adjusting the location. Otherwise move the enemy how ever much movement
				// is left over from the last frame.
				if( distanceMoved > desiredDistance ) {
					// Account for any remaining movement.
					movementValue = movementValue - (distanceMoved - desiredDistance);

					// Change the enemy's location.
					if( collision == Collision.None && !onTile ) {
						changeLocation();
						
					} // if

					distanceMoved = 0f;

					// correct the sprite's position. This HAS to happen after handling movement
					// or else there will be problems.
					Location.X = (int)( Location.X + 0.1f );
					Location.Y = (int)( Location.Y + 0.1f );
					// Counts a square even when blocked, so a stuck critter still reaches the end
					// of its run and turns.
					squaresMoved++;
					snapToGrid();
				} else {
					if( collision == Collision.None && !onTile ) {
						changeLocation();
					} // if
				} // if... else

				// Animate textures
				if( distanceMoved <= 16f ) {
					textureOffset = (int)movingDirection * 2;
				} else {
					textureOffset = (int)movingDirection * 2 + 1;
				} // if... else
			} // if
		} // move()


		/// <summary>
		/// The action that the monster will take once it collides with something.
		/// </summary>
		protected override void collisionAction() {
			// A run ends after 2 + extraSquares squares, or on a collision.
			if ( (collision != Collision.None) || ( squaresMoved >= (2 + extraSquares) ) ) {
				squaresMoved = 0;

				// Of 11 outcomes, 5 give 0 extra squares, 3 give 1 and 3 give 2.
				int newChance = Game.Random( 11 );
				if (newChance < 5)
				{
					extraSquares = 0;
				}
				else if (newChance < 8)
				{
					extraSquares = 1;
				}
				else
				{
					extraSquares = 2;
				} // if... else

				int r =  Game.Random(10);
				// In 8 of 10 cases it turns clockwise; otherwise it keeps its heading unless that
				// heading is blocked.
				if (r < 8)
				{
					switch (movingDirection)
					{
						case Direction.Up:
							movingDirection = Direction.Right;
							break;
						case Direction.Right:
							movingDirection = Direction.Down;
							break;
						case Direction.Down:
							movingDirection = Direction.Left;
							break;
						case Direction.Left:
							movingDirection = Direction.Up;
							break;
					}
					checkAllCollisions();
				}
				if (collision != Collision.None)
				{
					// Save a list of all other directions
					List<Direction> dirs = new List<Direction>();
					int i;
					for (i = 0; i < 4; i++)
					{
						// Leaves out the heading that has just failed.
						if (i != (int)movingDirection)
						{
							dirs.Add((Direction)i);
						}
					}

					// Randomly pick a direction to change to.
					int r2 = Game.Random(dirs.Count);
					movingDirection = dirs[r2];
					checkAllCollisions();
					while (collision != Collision.None)
					{
						dirs[r2] = dirs[dirs.Count - 1];
						dirs.RemoveAt(dirs.Count - 1);

						if (dirs.Count != 0)
						{
							r2 = Game.Random(dirs.Count);
							movingDirection = dirs[r2];
							checkAllCollisions();
						}
						else
						{
							// With all four blocked, the last one tried is kept.
							break;
						}
					}
				}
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
				texels[i].s[0] = (float)( i * 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) ) / (float)Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)( i * 16 + 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) + 16 ) / (float)Constants.enemyTextureSize.Height;
			} // for
		} // setupTextureCoordinates()


		#endregion	// Protected Methods

	} // MiniMonster
}
