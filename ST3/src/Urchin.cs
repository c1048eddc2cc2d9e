using System;

namespace ST3
{
	/// <summary>
	/// Urchin that sits still until it is struck, then slides in the direction of the blow and
	/// bounces back off walls.
	/// </summary>
	public class Urchin : Enemy1x1
	{
		private enum State { Idle, WallStall, Moving };

		private State state;
		//Variable to let this enemy use alternating textures per each call to Move. Make it so it can only be changed once per the stall timer state.
		private bool changedTexture = false;

		public Urchin(PointF location, TextureValue textureValue, SpriteValue spriteValue)
			: base(location, textureValue, spriteValue)
		{
			Health = 1.00f;
			collisionType = Collision.Enemy_Three_and_One_Half_Hearts;
			giveHeart = 0.04f;
			giveStar = 0.25f;
			invincible = true;

			//Start it in the Idle state.
			state = State.Idle;

			//Set the direction randomly between select directions.
			if (Game.Random(2) == 0)
				movingDirection = Direction.Up;
			else
				movingDirection = Direction.Down;
		}
		public override void reset()
		{
			base.reset();
			Health = 1.00f;
			state = State.Idle;
			changedTexture = false;

			//Set the direction randomly between select directions.
			if (Game.Random(2) == 0)
				movingDirection = Direction.Up;
			else
				movingDirection = Direction.Down;
		}
		protected override void move()
		{
			if (hit == true)
				this.enemyHit();

			//On each map transition, check it we need to figure out a new moving direction.
			if (distanceMoved == 0 && state == State.Moving)
				this.collisionAction();

			if (state == State.Idle)
			{
				//Alternate between the 2 different moving textures per each call to Move. The second one should end at a further distance traveled to prevent the alternation on that tile.
				distanceMoved += (this.desiredDistance * Game.elapsedTime) / 4.00f;
				// When Idle the distance counter only drives the animation; movementValue 0 keeps
				// it in place.
				movementValue = 0;

				if (distanceMoved <= 8)
					this.textureOffset = (int)this.movingDirection * 2;
				else if (distanceMoved > 8 && distanceMoved <= 16)
					this.textureOffset = ((int)this.movingDirection * 2) + 1;
				else if (distanceMoved > 16 && distanceMoved <= 24)
					this.textureOffset = (int)this.movingDirection * 2;
				else
					this.textureOffset = ((int)this.movingDirection * 2) + 1;
			}
			else if (state == State.WallStall)
			{
				// A short pause of about 1.8 seconds per tile before it bounces back. The frame
				// swaps once, after 16 of progress.
				distanceMoved += (this.desiredDistance * Game.elapsedTime) / 1.80f;
				movementValue = 0;

				//Switch textureOffset between 0 and 2 after the movement has ended.
				if (distanceMoved > 16 && changedTexture == false)
				{
					this.changedTexture = true;
					this.textureOffset += 2;
					// Steps the frame by two and wraps it: 0 becomes 2, and 2 becomes 0.
					this.textureOffset %= 4;
				}
			}
			else
			{
				// Multiplies rather than divides: about 0.28 seconds per tile, so it travels fast
				// once struck.
				distanceMoved += (this.desiredDistance * Game.elapsedTime) * 3.575f;
				movementValue = (this.desiredDistance * Game.elapsedTime) * 3.575f;
			}

			if (distanceMoved > desiredDistance)
			{
				// movementValue is 0 in Idle and WallStall, so the overshoot is only trimmed while
				// moving; the same 0 stops those states from moving.
				if (movementValue != 0)
					movementValue -= (this.distanceMoved - this.desiredDistance);

				this.changeLocation();
				distanceMoved = 0.00f;
				this.Location.X = (int)(this.Location.X + 0.10f);
				this.Location.Y = (int)(this.Location.Y + 0.10f);
				this.snapToGrid();

				// Leaves the wall stall only after a full pause cycle.
				if (state == State.WallStall)
					state = State.Moving;
			}
			else
				this.changeLocation();
		}
		protected override void enemyHit()
		{
			//Reverse direction.
			if (state == State.Idle)
			{
				distanceMoved = 0;

				// Only an idle urchin reacts. It takes the weapon's direction and, if that way is
				// blocked, reverses it and stalls.
				movingDirection = this.weaponsMovingDirection;
				this.collisionAction();

				//Change texture immedietly for the hit reaction.
				if (textureOffset == 0)
					this.textureOffset = 1;
				else if (textureOffset == 2)
					this.textureOffset = 3;
			}
			hit = false;
		}
		/// <summary>
		/// Reverses direction when blocked; when clear it goes to Moving, which is how an idle
		/// urchin starts moving after a hit.
		/// </summary>
		protected override void collisionAction()
		{
			//Update collision.
			checkAllCollisions();

			if (collision != Collision.None)
			{
				state = State.WallStall;
				this.changedTexture = false;

				switch (movingDirection)
				{
					case Direction.Up:
						movingDirection = Direction.Down;
						break;
					case Direction.Down:
						movingDirection = Direction.Up;
						break;
					case Direction.Left:
						movingDirection = Direction.Right;
						break;
					case Direction.Right:
						movingDirection = Direction.Left;
						break;
					case Direction.UpperLeft:
						movingDirection = Direction.LowerRight;
						break;
					case Direction.UpperRight:
						movingDirection = Direction.LowerLeft;
						break;
					case Direction.LowerLeft:
						movingDirection = Direction.UpperRight;
						break;
					case Direction.LowerRight:
						movingDirection = Direction.UpperLeft;
						break;
				}
			}
			else
				state = State.Moving;
		}
		protected override void setupTextureCoordinates(TextureValue textureValue)
		{
			for (int i = 0; i < 4; i++)
			{
				texels[i].s[0] = (float)((i + 28) * 16) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16)) / Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)(((i + 28) * 16) + 16) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16) + 16) / Constants.enemyTextureSize.Height;
			}
		}
	}
}
