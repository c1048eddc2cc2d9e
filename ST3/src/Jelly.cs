/*
 * An enemy that starts walking once its stall time reaches Enemy.MAX_STALL_TIME. It moves in grid
 * steps and asks collisionAction at the start of each step whether to turn around. Its animation
 * alternates between two frames for its direction. setupTextureCoordinates picks a random starting
 * side, left or right.
 */
using System;
using Tao.OpenGl;

namespace ST3
{
	public class Jelly : Enemy1x1
	{
		private bool stuck;
		public Jelly(PointF location, TextureValue textureValue, SpriteValue spriteValue) : base(location, textureValue, spriteValue)
		{
			Health = 1.0f;
			collisionType = Collision.Enemy_Half_Heart;
			giveHeart = 0.08f;
			giveStar = Enemy.MAX_STALL_TIME;
		}
		/// <summary>
		/// Restores full health and clears the stuck flag so the next blocked step does not reverse
		/// at once.
		/// </summary>
		public override void reset()
		{
			base.reset();
			Health = 1.0f;
			stuck = false;
		}

		protected override void move()
		{
			if (hit == true)
			{
				enemyHit();
			}

			if (stallTime >= Enemy.MAX_STALL_TIME && Health > 0)
			{
				// A step begins when distanceMoved is 0, so turning is decided only at step
				// boundaries.
				if (distanceMoved == 0)
				{
					collisionAction();
				}
				// Each update advances desiredDistance * elapsedTime / 4.9. For example,
				// desiredDistance 16 and elapsedTime 0.1 give about 0.33 per update.
				distanceMoved += desiredDistance * Game.elapsedTime / 4.9f;
				movementValue = desiredDistance * Game.elapsedTime / 4.9f;
				if (distanceMoved > desiredDistance)
				{
					// Trims the overshoot so the step totals exactly desiredDistance, then resets
					// the counter for the next step.
					movementValue -= distanceMoved - desiredDistance;
					if (collision == Collision.None && !onTile)
					{
						changeLocation();
					}
					distanceMoved = 0;
					// Adding 0.1 before truncating keeps a value such as 31.99 from dropping to 31
					// before snapToGrid.
					Location.X = (int)(Location.X + 0.1f);
					Location.Y = (int)(Location.Y + 0.1f);
					snapToGrid();
				}
				else
				{
					if (collision == Collision.None && !onTile)
					{
						changeLocation();
					}
				}
				// The frame flips every 8 units of travel. For example, distanceMoved 12 gives
				// direction * 2 + 1, and 20 gives direction * 2.
				if (distanceMoved <= 8f)
				{
					textureOffset = (int)movingDirection * 2;
				}
				else if (distanceMoved > 8f && distanceMoved <= 16f)
				{
					textureOffset = ((int)movingDirection * 2) + 1;
				}
				else if (distanceMoved > 16f && distanceMoved <= 24f)
				{
					textureOffset = (int)movingDirection * 2;
				}
				else
				{
					textureOffset = ((int)movingDirection * 2) + 1;
				}
			}
		}

		/// <summary>
		/// A blocking collision off a tile only sets stuck the first time, and the next blocked
		/// call reverses direction and clears it, so a reversal happens on every second blocked
		/// step. Standing on a tile sets stuck before the check, so every such call reverses and
		/// stuck stays set.
		/// </summary>
		protected override void collisionAction()
		{
			if (collision == Collision.None && !onTile)
			{
				return;
			}

			if (onTile)
			{
				stuck = true;
			}

			if (stuck)
			{
				if (movingDirection == Direction.Left)
				{
					movingDirection = Direction.Right;
				}
				else
				{
					movingDirection = Direction.Left;
				}
				stuck = false;
				if (onTile)
				{
					stuck = true;
				}
				return;
			}
			stuck = true;
		}

		/// <summary>
		/// A random 0 gives frame 4 facing left, and any other result gives frame 6 facing right.
		/// Slots 0-3 are zeroed. Slot i + 4 spans s from 16i to 16i + 16, over the enemy texture
		/// width. Its t runs from (height - 16 * textureValue) to 16 units above that, over the
		/// height.
		/// </summary>
		protected override void setupTextureCoordinates(TextureValue textureValue)
		{
			int temp = Game.Random(2);
			if (temp == 0)
			{
				textureOffset = 4;
				movingDirection = Direction.Left;
			}
			else
			{
				textureOffset = 6;
				movingDirection = Direction.Right;
			}

			for (int i = 0; i < 4; i++)
			{
				texels[i].s[0] = (0.0f);
				texels[i].t[0] = (0.0f);
				texels[i].s[1] = (0.0f);
				texels[i].t[1] = (0.0f);
			}
			for (int i = 0; i < 4; i++)
			{
				texels[i + 4].s[0] = ((i * 16.0f) / Constants.enemyTextureSize.Width);
				texels[i + 4].t[0] = ((Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f) - (0.0f)) / Constants.enemyTextureSize.Height);
				texels[i + 4].s[1] = (((i * 16.0f) + 16.0f) / Constants.enemyTextureSize.Width);
				texels[i + 4].t[1] = ((Constants.enemyTextureSize.Height - ((int)textureValue * 16.0f) + (16.0f)) / Constants.enemyTextureSize.Height);
			}
		}
	}
}
