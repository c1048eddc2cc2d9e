using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ST3
{
	/// <summary>
	/// Rock that chases the target one tile at a time, choosing its direction again at every tile
	/// boundary.
	/// </summary>
	public class RockyPurple : Enemy1x2, ITileWalker
	{
		public RockyPurple(PointF location, TextureValue textureValue, SpriteValue spriteValue)
			: base(location, textureValue, spriteValue)
		{
			Health = 13.00f;
			collisionType = Collision.Enemy_Four_Hearts;
			giveHeart = 0.08f;
			giveStar = 0.20f;
		}
		public override void reset()
		{
			base.reset();
			Health = 13.00f;
		}
		protected override void move()
		{
			if (hit == true)
				this.enemyHit();

			// Stays still until the stall after a hit has ended, and stops moving once its health
			// reaches zero.
			if (stallTime >= MAX_STALL_TIME && Health > 0)
			{
				if (distanceMoved == 0)
					this.collisionAction();

				distanceMoved += (this.desiredDistance * Game.elapsedTime) / 2.15f;
				movementValue = (this.desiredDistance * Game.elapsedTime) / 2.15f;

				if (distanceMoved > desiredDistance)
				{
					movementValue -= (this.distanceMoved - this.desiredDistance);

					// Moves only when the chosen direction is clear; a blocked rock stays on its
					// tile until the next boundary.
					if (this.collision == Collision.None)
						this.changeLocation();

					distanceMoved = 0.00f;
					this.Location.X = (int)(this.Location.X + 0.10f);
					this.Location.Y = (int)(this.Location.Y + 0.10f);
					this.snapToGrid();
				}
				else if (this.collision == Collision.None)
					this.changeLocation();

				//Start by going in the movingDirection frame, then switch over to the other frame and go back and forth.
				int i = (int)this.movingDirection;
				// Direction.None falls back to the frames for Down, assuming None has no texture
				// row of its own.
				if (movingDirection == Direction.None)
					i = 1;
				// Four steps of 8 pixels alternate two frames over a 32-pixel tile.
				if (distanceMoved <= 8)
					this.textureOffset = i * 2;
				else if (distanceMoved > 8 && distanceMoved <= 16)
					this.textureOffset = (i * 2) + 1;
				else if (distanceMoved > 16 && distanceMoved <= 24)
					this.textureOffset = i * 2;
				else
					this.textureOffset = (i * 2) + 1;
			}
		}
		protected override void collisionAction()
		{
			//Each call to this sets the next movingDirection.
			if (this.collision != Collision.None || Target.boundingBox.min.X == boundingBox.min.X || Target.boundingBox.min.Y == boundingBox.min.Y)
			{
				//Which axis of the Target.Location is farther from mine? X or Y?
				PointF distance = new PointF();
				// Compares against the target's box corner, not its Location, so the chase is
				// aimed at where the target's collision box is.
				distance.X = Math.Abs(((int)this.Location.X - (int)this.Target.boundingBox.min.X));
				distance.Y = Math.Abs(((int)this.Location.Y - (int)this.Target.boundingBox.min.Y));
				List<Direction> priorityDirections = new List<Direction>();
				// Ties go to the X axis.
				if (distance.Y <= distance.X)
				{
					//X is farther. So the direction for X is primary, then Y.
					if (this.Target.boundingBox.min.X > this.Location.X)
						priorityDirections.Add(Direction.Right);
					else
						priorityDirections.Add(Direction.Left);

					if (this.Target.boundingBox.min.Y > this.Location.Y)
						priorityDirections.Add(Direction.Up);
					else
						priorityDirections.Add(Direction.Down);
				}
				else
				{
					//Y is farther, so it's primary.
					if (this.Target.boundingBox.min.Y > this.Location.Y)
						priorityDirections.Add(Direction.Up);
					else
						priorityDirections.Add(Direction.Down);

					//Then X.
					if (this.Target.boundingBox.min.X > this.Location.X)
						priorityDirections.Add(Direction.Right);
					else
						priorityDirections.Add(Direction.Left);
				}

				//It's now necessary to add to this list of priorityDirections the possibility of any of the 4 combinations of directions, but without invoking the current 2 directions in the list (from above), as well as their opposites. If we don't do this, then the enemy
				//will make no attempts to go the other 2 directions or their opposites and will just stop doing anything. So let's add the other possible directions. In this case, we either add a diagonal direction then that direction's opposite direction, or we hit the
				//situation where the above 2 directions are both the same direction, so we add that direction's opposite, since it's the only one not in the list since it's opposite hasn't been added, but wasn't added in the initial 2-direction list, then add the 4th
				//direction.
				if (priorityDirections[0] == Direction.Up)
					priorityDirections.Add(Direction.Down);
				else if (priorityDirections[0] == Direction.Down)
					priorityDirections.Add(Direction.Up);
				else if (priorityDirections[0] == Direction.Left)
					priorityDirections.Add(Direction.Right);
				else
					priorityDirections.Add(Direction.Left);

				// Together with the step above, the list becomes primary, secondary, opposite of
				// primary, opposite of secondary, which covers all four directions in order of
				// preference.
				if (priorityDirections[1] == Direction.Up)
					priorityDirections.Add(Direction.Down);
				else if (priorityDirections[1] == Direction.Down)
					priorityDirections.Add(Direction.Up);
				else if (priorityDirections[1] == Direction.Left)
					priorityDirections.Add(Direction.Right);
				else
					priorityDirections.Add(Direction.Left);

				//Take the first priorityDirection and set it as movingDirection.
				movingDirection = priorityDirections[0];
				// checkAllCollisions tests the current movingDirection, so the direction has to be
				// set before each call.
				this.checkAllCollisions();

				if (this.collision != Collision.None)
				{
					//There's a collision in that direction, so go through the other options.
					for (int i = 1; i < priorityDirections.Count; i++)
					{
						//Take the first priorityDirection and set it as movingDirection.
						movingDirection = priorityDirections[i];
						this.checkAllCollisions();

						if (this.collision == Collision.None)
							break;
					}

					//Again, if there's still a collision for all of the 4 directions, then set the movingDirction to None so the enemty doesn't move.
					if (this.collision != Collision.None)
						movingDirection = Direction.None;
				}
			}
		}
		protected override void setupTextureCoordinates(TextureValue textureValue)
		{
			// Random starting direction; the texture offset is the direction times two.
			Direction newDirection = (Direction)Game.Random(4);
			switch (newDirection)
			{
				case Direction.Up:
					this.textureOffset = 0;
					movingDirection = Direction.Up;
					break;
				case Direction.Down:
					this.textureOffset = 2;
					movingDirection = Direction.Down;
					break;
				case Direction.Left:
					this.textureOffset = 4;
					movingDirection = Direction.Left;
					break;
				case Direction.Right:
					this.textureOffset = 6;
					movingDirection = Direction.Right;
					break;
			}

			for (int i = 0; i < 8; i++)
			{
				// Eight frames at column 16, two for each direction.
				texels[i].s[0] = (float)((i + 16) * 16) / Constants.enemyTextureSize.Width;
				texels[i].t[0] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16)) / Constants.enemyTextureSize.Height;
				texels[i].s[1] = (float)(((i + 16) * 16) + 16) / Constants.enemyTextureSize.Width;
				texels[i].t[1] = (float)(Constants.enemyTextureSize.Height - ((int)textureValue * 16) + 32) / Constants.enemyTextureSize.Height;
			}
		}
	}
}
