/*
 * An invisible, invincible enemy that waits until a player shares its column, then after a short
 * delay appears, plays a sound and flies vertically until it meets a wall, where it hides and
 * returns to its starting location. move() runs a four-state machine: Waiting, AppearDelay,
 * Appearing, Attacking. The states after Waiting use distanceMoved against desiredDistance as a
 * timer. collisionAction ends an attack and sends the arrow back to Waiting.
 */
namespace ST3
{
	public class Arrow : Enemy1x2, IFlying
	{
		public enum State { Waiting, AppearDelay, Appearing, Attacking };

		private State state = State.Waiting;
		/// <summary>
		/// Starts at 1.5 so the first Waiting check can fire at once. It is zeroed on launch and
		/// only counts up again in Waiting, so re-arming takes 1.5 s.
		/// </summary>
		private float stallDelay = 1.5f;
		public Arrow(PointF location, TextureValue textureValue, SpriteValue spriteValue)
			: base(location, textureValue, spriteValue)
		{
			Health = 8.0f;
			collisionType = Collision.Enemy_Two_Hearts;
			giveHeart = 0.08f;
			giveStar = 0.20f;
			invincible = true;

			hit = true;
			isVisible = false;
			allowCollision = false;
		}
		public override void reset()
		{
			base.reset();
			Health = 8.0f;
			hit = true;
			isVisible = false;
			allowCollision = false;
			state = State.Waiting;
			stallDelay = 1.5f;
		}
		protected override void move()
		{
			if (state == State.Waiting)
			{
				//Update the stallDelay timer variable.
				if (stallDelay < 1.50f)
					stallDelay += Game.elapsedTime;

				//If the stallDelay timer variable is over the defined number, and if the Player is on the same X-axis as me, then we can prepare for the arrow to start moving in the Player's direction.
				if (stallDelay >= 1.50f)
				{
					foreach (Player player in Game.AllPlayers)
					{
						// Exact match of the bounding box left edges, so only a player in the very
						// same column triggers it.
						if (player.boundingBox.min.X == this.boundingBox.min.X)
						{
							if (this.Location.Y < player.Location.Y)
								this.movingDirection = (Direction.Up);
							else
								this.movingDirection = (Direction.Down);

							state = State.AppearDelay;
							this.stallDelay = 0.00f;
							break;
						}
					}
				}
			}
			else if (state == State.AppearDelay)
			{
				// Fills desiredDistance over about 0.40 s of elapsed time. For example, at 0.1 s
				// per update each step adds a quarter of desiredDistance.
				distanceMoved += (this.desiredDistance * Game.elapsedTime) / 0.40f;

				if (distanceMoved > desiredDistance)
				{
					distanceMoved = 0.00f;
					state = State.Appearing;
					Game.audioPlayer.playSFX(AudioPlayer.sfx.arrow);
				}
			}
			else if (state == State.Appearing)
			{
				distanceMoved += (this.desiredDistance * Game.elapsedTime) / 0.30f;
				// Even offsets (direction * 2) are the appearing frame; odd offsets are the flying
				// frame.
				this.textureOffset = (int)this.movingDirection * 2;
				isVisible = true;
				allowCollision = true;

				if (distanceMoved > desiredDistance)
				{
					movementValue = 32.00f;
					this.changeLocation();
					distanceMoved = 0.00f;
					state = State.Attacking;
					// The +0.10 bias before truncating lifts values just under an integer. For
					// example, 63.95 becomes 64, while 64.3 stays 64.
					this.Location.Y = (int)(this.Location.Y + 0.10f);
					this.snapToGrid();
					this.textureOffset = ((int)this.movingDirection * 2) + 1;
				}
			}
			else if (state == State.Attacking)
			{
				// distanceMoved is zero only at the start of each tile, so the wall check runs
				// once per tile, before any movement.
				if (distanceMoved == 0)
					this.collisionAction();

				distanceMoved += (this.desiredDistance * Game.elapsedTime) / 0.30f;
				movementValue = (this.desiredDistance * Game.elapsedTime) / 0.30f;

				if (distanceMoved > desiredDistance)
				{
					// Trims the overshoot so the tile ends exactly on desiredDistance. For
					// example, with desiredDistance 32, a step of 5 that reaches 35 moves only 2.
					movementValue -= (this.distanceMoved - this.desiredDistance);

					if (this.collision != Collision.Wall)
						this.changeLocation();

					distanceMoved = 0.00f;
					this.Location.X = (int)(this.Location.X + 0.10f);
					this.Location.Y = (int)(this.Location.Y + 0.10f);
					this.snapToGrid();
				}
				else if (this.collision != Collision.Wall)
					this.changeLocation();

				this.textureOffset = ((int)this.movingDirection * 2) + 1;
			}
		}
		protected override void collisionAction()
		{
			if (this.collision == Collision.Wall)
			{
				state = State.Waiting;
				isVisible = false;
				allowCollision = false;
				// Returning to startingLocation means the next Waiting check tests the original
				// column again.
				this.Location.Set(this.startingLocation.X, this.startingLocation.Y);
			}
		}
		protected override void setupTextureCoordinates(TextureValue textureValue)
		{
			// Fills four texel slots from the 16-pixel-wide columns 19 to 22, each 32 pixels tall.
			for (int i = 0; i < 4; i++)
			{
				texels[i].s[0] = (float)((i + 19) * 16) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16)) / Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)(((i + 19) * 16) + 16) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16) + 32) / Constants.enemyTextureSize.Height;
			}
		}
		public override void updateBoundingBox()
		{
			base.updateBoundingBox();
			if (this.movingDirection == Direction.Up)
			{
				// Moving Up shifts the box a full 32 pixels on Y.
				boundingBox.min.Y += 32;
				boundingBox.max.Y += 32;
			}
		}
	}
}
