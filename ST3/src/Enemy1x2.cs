/*
 * Base for enemies whose sprite is one tile wide and two tall; the constructor fixes the size at
 * 16 by 32 pixels.
 */
using System.Drawing;

using Tao.OpenGl;
using Tao.OpenAl;

namespace ST3
{
	public abstract class Enemy1x2 : Enemy
	{

		

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public Enemy1x2( PointF location, TextureValue textureValue,
				SpriteValue spriteValue ) : base(location,
				textureValue, spriteValue ) {
			size = new Size( 16, 32 );
		} // constructor

		
		public Enemy1x2() {}


		#endregion	// Constructors
	}
}
