using System;
using Tao.OpenGl;

namespace ST3
{
	/// <summary>
	/// Bolt that shows next to the player's column. The first Electricity in the room's enemy list
	/// is the leader; the others copy its visibility, collision and X.
	/// </summary>
	public class Electricity : Enemy1x2, ITileWalker
	{
		private bool isBoss = false;
		private float delayTimer;
		private int electrictyBossIndex = -1; //A value for knowing the element of the element (heh) in the EnemyManager that is of the Boss.
		private bool offsetStall = true;

		public Electricity(PointF location, TextureValue textureValue, SpriteValue spriteValue)
			: base(location, textureValue, spriteValue)
		{
			Health = 1.00f;
			collisionType = Collision.Enemy_Two_Hearts;
			giveHeart = 0.08f;
			giveStar = 0.20f;
			invincible = true;
		}
		public override void reset()
		{
			base.reset();
			Health = 1.00f;
			isVisible = true;
		}
		public override void draw()
		{
			// The index is set on the first move, so the first frame draws without the 8-pixel
			// lift.
			if (electrictyBossIndex != -1)
				Gl.glTranslatef(0, -8, 0);
			base.draw();
			if (electrictyBossIndex != -1)
				Gl.glTranslatef(0, 8, 0);
		}
		protected override void move()
		{
			//Since enemies aren't updated in order, we have no way of knowing which one of the 3 Electritiy enemies is the first. So on the first update cycle, run through all the enemies and see which one is an Electricity instance. Whichever one you find
			//is the one is boss of all of them.
			if (electrictyBossIndex == -1)
			{
				for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList.Count; i++)
				{
					if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i] is Electricity)
					{
						// The leader is the first Electricity in list order, whichever instance
						// runs this loop, so every instance gets the same index.
						electrictyBossIndex = i;

						//If I am the Electricity boss, then let this class know to send out the Electricity and update its location.
						if (this == Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[i])
							isBoss = true;

						break;
					}
				}
			}

			if (isBoss == false)
			{
				// The index refers to the current room's list, so it is only valid while that room
				// and the list order stay the same.
				isVisible = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[electrictyBossIndex].isVisible;
				allowCollision = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[electrictyBossIndex].allowCollision;
				this.Location.X = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.enemyList[electrictyBossIndex].Location.X;
			}
			else
			{
				if (isVisible == false)
				{
					this.delayTimer += Game.elapsedTime;
					// Two seconds hidden, then it appears.
					if (delayTimer >= 2.00f)
					{
						isVisible = true;
						allowCollision = true;

						// Picks 2 or 3 columns to either side of the target's column and never the
						// target's own column; ±3 is twice as likely as ±2. For example, target X
						// 200 gives column 192, so X could be 96, 128, 256 or 288.
						int[] columns = { -3, -3, -2, 2, 3, 3 };
						this.Location.X = (int)(Target.Location.X / 32) * 32 + (columns[Game.Random(columns.Length)] * 32);
					}
				}
			}

			// The 9.5-second cycle sets how long a bolt stays visible before it hides again.
			distanceMoved += (this.desiredDistance * Game.elapsedTime) / 9.50f;

			if (distanceMoved > desiredDistance)
			{
				distanceMoved = 0.00f;
				this.Location.X = (int)(this.Location.X + 0.10f);
				this.Location.Y = (int)(this.Location.Y + 0.10f);
				this.snapToGrid();
				// Hiding here also restarts the leader's 2-second wait, because delayTimer is
				// cleared.
				isVisible = false;
				allowCollision = false;
				//Zero the delay timer var.
				this.delayTimer = 0.00f;
			}

			//Cycle through the texture frames, holding each frame for two updates.
			if (textureOffset == 0)
			{
				// Each frame is held for two calls, and the early return ends the move for that
				// call. Frames play in the order 0, 3, 1, 2.
				if (offsetStall == true)
				{
					offsetStall = false;
					return;
				}
				textureOffset = 3;
				offsetStall = true;
			}
			else if (textureOffset == 3)
			{
				if (offsetStall == true)
				{
					offsetStall = false;
					return;
				}
				textureOffset = 1;
				offsetStall = true;
			}
			else if (textureOffset == 1)
			{
				if (offsetStall == true)
				{
					offsetStall = false;
					return;
				}
				textureOffset = 2;
				offsetStall = true;
			}
			else
			{
				if (offsetStall == true)
				{
					offsetStall = false;
					return;
				}
				textureOffset = 0;
				offsetStall = true;
			}
		}
		protected override void collisionAction()
		{
		}
		public override void updateBoundingBox()
		{
			boundingBox.min.X = (int)(this.Location.X + 0.10f);
			// Two tiles tall (63 pixels plus the first row); the box is not affected by the
			// 8-pixel draw lift.
			boundingBox.max.X = (int)((this.Location.X + this.size.Width * 2) - 1 + 0.10f);
			boundingBox.min.Y = (int)(this.Location.Y + 0.10f);
			boundingBox.max.Y = (int)((this.Location.Y + 63) + 0.10f);
		}
		protected override void setupTextureCoordinates(TextureValue textureValue)
		{
			textureOffset = 0;
			movingDirection = Direction.Up;

			for (int i = 0; i < 2; i++)
			{
				texels[i].s[0] = (float)((i + 22) * 16) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16)) / Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)(((i + 22) * 16) + 16) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16) + 32) / Constants.enemyTextureSize.Height;
			}
			for (int i = 2; i < 4; i++)
			{
				// Frames 2 and 3 sample a single texel, so they appear blank or flat as a flicker
				// effect.
				texels[i].s[0] = (float)(352) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16)) / Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)((352) + 1) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16) + 1) / Constants.enemyTextureSize.Height;
			}
		}
	}
}
