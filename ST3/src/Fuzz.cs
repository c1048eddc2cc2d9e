using System;
using System.Collections.Generic;
using System.Linq;

namespace ST3
{
	/// <summary>
	/// Flyer that wanders three tiles in straight directions, then dashes diagonally; touching it
	/// makes the player lose the weapon.
	/// </summary>
	public class Fuzz : Enemy1x1, IFlying
	{
		private enum State { Moving, Attacking };

		private State state;

		//How many squares to go until setting state to Attacking.
		private int squaresMoved;

		public Fuzz(PointF location, TextureValue textureValue, SpriteValue spriteValue)
			: base(location, textureValue, spriteValue)
		{
			Health = 1.00f;
			collisionType = Collision.Enemy_Lose_Weapon;
			giveHeart = 0.04f;
			giveStar = 0.25f;
			invincible = true;
		}
		public override void reset()
		{
			base.reset();
			Health = 1.00f;
			state = State.Moving;
			squaresMoved = 0;
			// Directions 0 to 3 are taken here as the four straight ones.
			movingDirection = (Direction)Game.Random(4);
		}
		protected override void move()
		{
			if (hit == true)
				this.enemyHit();

			//On each map transition, check it we need to figure out a new moving direction.
			if (distanceMoved == 0 && collision == Collision.Wall)
			{
				if (state == State.Moving)
					this.collisionAction();
				else
				{
					state = State.Moving;
					this.collisionAction();
				}
			}

			// About 0.9 seconds per tile.
			distanceMoved += (this.desiredDistance * Game.elapsedTime) / 0.90f;
			movementValue = (this.desiredDistance * Game.elapsedTime) / 0.90f;

			if (distanceMoved > desiredDistance)
			{
				if (movementValue != 0)
					movementValue -= (this.distanceMoved - this.desiredDistance);

				if (collision != Collision.Wall)
					this.changeLocation();

				distanceMoved = 0.00f;
				this.Location.X = (int)(this.Location.X + 0.10f);
				this.Location.Y = (int)(this.Location.Y + 0.10f);
				this.snapToGrid();
				// The box is refreshed right after snapping so the next collision check uses the
				// new tile.
				this.updateBoundingBox();

				switch (state)
				{
					case State.Moving:
						squaresMoved++;
						// After every third tile it switches to Attacking and picks a diagonal
						// straight away. In the Attacking state it keeps that diagonal until it
						// hits a wall.
						if (squaresMoved == 3)
						{
							this.state = State.Attacking;
							squaresMoved = 0;
							collisionAction();
						}
						break;
				}
			}
			else if (collision != Collision.Wall)
				this.changeLocation();

			//Switch back and forth between the 2 sets of move frames depending on how far we've traveled.
			if ((int)this.distanceMoved / 4 % 2 == 0)
				this.textureOffset = 0;
			else
				this.textureOffset = 1;
		}
		protected override void enemyHit()
		{
			//Stays still and does nothing.
			hit = false;
		}
		protected override void collisionAction()
		{
			if (this.state != State.Attacking)
			{
				//Take a random direction. If there's a wall, then take another random direction. If all options are exhausted, then the enemy stands still and let's the next move to change things.
				List<Direction> directions = new List<Direction>();
				for (int i = 0; i < 4; i++)
					directions.Add((Direction)i);

				int directionIndex = Game.Random(directions.Count);
				movingDirection = directions[directionIndex];

				this.checkAllCollisions();
				while (this.collision == Collision.Wall && directions.Count != 0)
				{
					//Remove the non-valid direction.
					directions[directionIndex] = directions[directions.Count - 1];
					directions.RemoveAt(directions.Count - 1);

					//If there's still more directions then let's check again, otherwise the enemy stands still.
					if (directions.Count != 0)
					{
						directionIndex = Game.Random(directions.Count);
						movingDirection = directions[directionIndex];
						this.checkAllCollisions();
					}
					else
						movingDirection = Direction.None;
				}
			}
			else
			{
				//Use an array list to remove the 4 non-diagonals and retain the 4 diagonal directions. Then remove the one that matches the non-diagonal that the enemy was already facing. This enemy can only attack in one of the 4 diagonal directions.
				List<Direction> directions = new List<Direction>();
				// Assumes the diagonals are numbered in a block from UpperLeft to LowerRight.
				// Excluding the current direction only matters if it is already a diagonal.
				for (int i = (int)Direction.UpperLeft; i <= (int)Direction.LowerRight; i++)
				{
					if (i != (int)this.movingDirection)
						directions.Add((Direction)i);
				}

				int directionIndex = Game.Random(directions.Count);
				movingDirection = directions[directionIndex];

				this.checkAllCollisions();
				while (this.collision == Collision.Wall && directions.Count != 0)
				{
					//Remove the non-valid direction.
					directions[directionIndex] = directions[directions.Count - 1];
					directions.RemoveAt(directions.Count - 1);

					//If there's still more directions then let's check again, otherwise the enemy stands still.
					if (directions.Count != 0)
					{
						directionIndex = Game.Random(directions.Count);
						movingDirection = directions[directionIndex];
						this.checkAllCollisions();
					}
					else
						movingDirection = Direction.None;
				}
			}
		}
		protected override void setupTextureCoordinates(TextureValue textureValue)
		{
			// Random straight starting direction; reset() chooses it again.
			Direction newDirection = (Direction)Game.Random(4);
			this.textureOffset = 0;
			movingDirection = newDirection;

			for (int i = 0; i < 2; i++)
			{
				texels[i].s[0] = (float)(((i % 2) + 22) * 16) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16)) / Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)((((i % 2) + 22) * 16) + 16) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16) + 16) / Constants.enemyTextureSize.Height;
			}
		}
	}
}
