/*
 * A hazard that steps one 32-pixel tile left along the horizontal blue pipes in its own row, then
 * jumps back to the rightmost pipe after reaching the leftmost. On the first move() it calls
 * findBoundaries to scan the room's ground list for those pipes. Once that first move has set
 * inited, draw() shifts the sprite by -8 on Y.
 */
using Tao.OpenGl;

namespace ST3
{
	public class HeatTile : Enemy1x1
	{
		private bool inited = false;
		private float xEnd, xStart;

		public HeatTile(PointF location, TextureValue textureValue, SpriteValue spriteValue)
			: base(location, textureValue, spriteValue)
		{
			Health = 1.00f;
			collisionType = Collision.Enemy_Seven_and_One_Half_Hearts;
			giveHeart = 0.04f;
			giveStar = 0.25f;
			invincible = true;
		}
		public override void reset()
		{
			base.reset();
			Health = 1.00f;
		}
		public override void draw()
		{
			if (inited)
				Gl.glTranslatef(0, -8, 0);
			base.draw();
			if (inited)
				Gl.glTranslatef(0, 8, 0);
		}
		protected override void move()
		{
			if (!inited)
			{
				inited = true;
				findBoundaries();
			}

			// One tile step takes about 3.5 s of elapsed time.
			distanceMoved += (this.desiredDistance * Game.elapsedTime) / 3.50f;

			if (distanceMoved > desiredDistance)
			{
				// With pipes at X 64, 96 and 128, xEnd is 64 and xStart is 128, so the tile goes
				// 128, 96, 64, then back to 128. If no pipe was found, xEnd stays -1 and the tile
				// stays put.
				if (Location.X == xEnd)
					Location.X = xStart;
				else if (xEnd != -1)
					Location.X -= 32;

				distanceMoved = 0.00f;
				this.Location.X = (int)(this.Location.X + 0.10f);
				this.Location.Y = (int)(this.Location.Y + 0.10f);
				this.snapToGrid();
			}
		}
		public void findBoundaries()
		{
			// -1 means "none found yet"; the first matching pipe replaces it.
			xEnd = -1;
			xStart = -1;
			for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; j++)
			{
				Ground ground = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[j];
				//The pipe must be on the same Y level as me (minus 8 to account for the offset), and it must be a Pipe texture.
				if (this.Location.Y - 8 == ground.Location.Y && ground.spriteValue == SpriteValue.ground_blue_pipes_horiztonal)
				{
					if (ground.Location.X < xEnd || xEnd == -1)
						xEnd = ground.Location.X;

					if (ground.Location.X > xStart || xStart == -1)
						xStart = ground.Location.X;
				}
			}
		}
		protected override void collisionAction()
		{
		}
		protected override void setupTextureCoordinates(TextureValue textureValue)
		{
			this.movingDirection = Direction.Left;
			textureOffset = 4;

			// Only slot 4 is filled, matching the fixed textureOffset of 4.
			for (int i = 4; i < 5; i++)
			{
				texels[i].s[0] = (float)((i + 11) * 16) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16)) / Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)(((i + 11) * 16) + 16) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16) + 16) / Constants.enemyTextureSize.Height;
			}
		}
	}
}
