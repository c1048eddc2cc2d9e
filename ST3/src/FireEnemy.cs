/*
 * Flame hazard that stays hidden until a player comes near, then cycles between a visible,
 * colliding flame phase and a hidden pause phase. move() drives the whole cycle through
 * distanceMoved and picks one of the four 16 by 32 frames built by setupTextureCoordinates.
 * reset() clears flameDelay and attacking so a reused enemy starts dormant. Its own collision
 * response is empty.
 */
using System;
using System.Drawing;

namespace ST3
{
	public class FireEnemy : Enemy1x2
	{
		#region Member Variables

		/// <summary>
		/// True during the hidden pause between flames; toggled each time a cycle passes
		/// desiredDistance.
		/// </summary>
		private bool flameDelay;
		private bool attacking;

		#endregion	// Member Variables
 
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public FireEnemy( PointF location, TextureValue textureValue, SpriteValue spriteValue )
			: base( location, textureValue, spriteValue )
		{
			Health = 1;
			collisionType = Collision.Enemy_One_Heart;
			giveHeart = .08f;
			giveStar = .2f;
			invincible = true;
			
			hit = true;
			movingDirection = Direction.None;
			isVisible = false;
			allowCollision = false;
			// One full flame or pause cycle ends once distanceMoved passes 64.
			desiredDistance = 16*4;
		} // constructor


		#endregion	// Constructors


		#region Externally Visibly Methods

		public override void reset()
		{
			base.reset();
			// Reset the member variables.
			Health = 1;
			hit = true;
			movingDirection = Direction.None;
			isVisible = false;
			allowCollision = false;
			flameDelay = false;
			attacking = false;
		} // reset()

		
		/// <summary>
		/// Compares each player's bounding-box min corner with the truncated location on each axis
		/// separately, so the range is a square of half-width 64, not a circle; returns on the
		/// first player that matches.
		/// </summary>
		private bool IsPlayerInRange() {
			foreach( Player player in Game.AllPlayers ) {
				PointF dist = new PointF();
				dist.X = Math.Abs( (int)this.Location.X - (int)player.boundingBox.min.X );
				dist.Y = Math.Abs( (int)this.Location.Y - (int)player.boundingBox.min.Y );
				if( dist.X <= ( 16 * 4 ) && dist.Y <= ( 16 * 4 ) ) {
					return true;
				} // if
			} // foreach
			return false;
		} // IsPlayerInRange()


		/// <summary>
		/// Update the enemy's location
		/// </summary>
		protected override void move()
		{
			
			// While dormant, only polls the range; an attack always starts in the flame phase.
			if ( !attacking ) {
				if ( IsPlayerInRange() ) {
					attacking = true;
					flameDelay = false;
				} // if
			} else {	// attacking
				float flameDelayVar = 5.75f;
				
				if( flameDelay ) {
					flameDelayVar = 5.6f - 0.7f;
				} //  if
				// Example: at 0.1 elapsed per frame the flame phase adds 64*0.1/5.75 ≈ 1.11 per
				// frame, while the pause phase's divisor of 4.9 makes the pause shorter.
				distanceMoved += desiredDistance * Game.elapsedTime / flameDelayVar;

				// Frames follow distanceMoved: 0, then 1, then flicker between 2 and 3, then 1 and
				// 0 again, hidden after 62 until the cycle ends.
				if( !flameDelay ) {
					if( distanceMoved <= 5 ) {
						allowCollision = true;
						isVisible = true;
						textureOffset = 0;
					} else if ( distanceMoved <= 2.5*4 ) {
						allowCollision = true;
						isVisible = true;
						textureOffset = 1;
					} else if ( distanceMoved <= 3.75*4 ) {
						allowCollision = true;
						isVisible = true;
						textureOffset = 2;
					} else if ( distanceMoved <= 5.25*4 ) {
						allowCollision = true;
						isVisible = true;
						textureOffset = 3;
					} else if ( distanceMoved <= 6.75*4 ) {
						allowCollision = true;
						isVisible = true;
						textureOffset = 2;
					} else if ( distanceMoved <= 8.25*4 ) {
						allowCollision = true;
						isVisible = true;
						textureOffset = 3;
					} else if ( distanceMoved <= 9.75*4 ) {
						allowCollision = true;
						isVisible = true;
						textureOffset = 2;
					} else if ( distanceMoved <= 11.25*4 ) {
						allowCollision = true;
						isVisible = true;
						textureOffset = 3;
					} else if ( distanceMoved <= 12.75*4 ) {
						allowCollision = true;
						isVisible = true;
						textureOffset = 2;
					} else if ( distanceMoved <= 14.25*4 ) {
						allowCollision = true;
						isVisible = true;
						textureOffset = 1;
					} else if ( distanceMoved <= 15.5*4 ) {
						allowCollision = true;
						isVisible = true;
						textureOffset = 0;
					} else {
						allowCollision = false;
						isVisible = false;
					} // if... else
				} // if

				if ( distanceMoved > desiredDistance ) {
					distanceMoved = 0;

					allowCollision = false;
					isVisible = false;

					flameDelay = !flameDelay;

					// Range is rechecked only at cycle end, so a started flame or pause always
					// finishes.
					if ( !IsPlayerInRange() ) {
						attacking = false;
					} // if
				} // if
			} // if... else
		} // move()


		protected override void collisionAction() {
			// do nothing
		} // collisionAction()
		#endregion Methods		


		#region Protected Methods

		/// <summary>
		/// Load the coordinates of each texture.
		/// </summary>
		protected override void setupTextureCoordinates( TextureValue textureValue ) {
			// Four frames from 16-pixel columns 8 to 11; the t range spans 32 pixels for the tall
			// sprite, with the row chosen by textureValue.
			for( int i = 0; i < 4; i++ ) {
				texels[i].s[0] = (float)( ( i + 8 ) * 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) ) / (float)Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)( ( i + 8 ) * 16 + 16 ) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = ( Constants.enemyTextureSize.Height - ( (int)textureValue * 16 ) + 32 ) / (float)Constants.enemyTextureSize.Height;
			} // for
		} // setupTextureCoordinates()


		#endregion	// Protected Methods

	} // FireEnemy
}
