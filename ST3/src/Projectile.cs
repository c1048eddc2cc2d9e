/*
 * Moves an enemy shot toward the point it was aimed at when created, and reports when the shot
 * should be discarded. The constructor picks damage, speed and an optional square limit from
 * ProjectileType. It then scales the vector to the target so that its longer axis spans one 32 px
 * square. nextFrame() is the per-frame entry: it calls move() unless the game is paused or
 * transitioning, refreshes the bounding box and always draws. move() covers one square every speed
 * seconds, counts completed squares, flips between two 8 px frames and returns true once the shot
 * leaves the room or exceeds squaresToMove.
 */
using System;
using System.Drawing;
using Tao.OpenGl;

namespace ST3
{
    public class Projectile: Sprite
    {
        /// <summary>
        /// Values start at 1 and are cast directly to TextureValue, so each type also chooses its
        /// row in the projectile texture.
        /// </summary>
        public enum ProjectileType
        {
            MadMuddyRed = 1,
            MadMuddyGreen,
            Puff,
            Fire,
            RockyBrown,
            HoodooDoll,
            MrArmstrong,
            Dimhag,
            PirateGhoul,
            Turret,
            SpinnerRed,
            JetPackJumperSilver,
            JetPackJumperGold,
            SpaceTrooperYellow,
            SpaceTrooperGreen,
            SpaceTrooperGold,
            WindowTrooper,
            SpiderGray,
            SpiderGreen,
            MobilizedTurret
        }

        /// <summary>
        /// Seconds since the last animation frame flip.
        /// </summary>
        float textureTimer;
        public ProjectileType projectileType;
        /// <summary>
        /// Whole squares completed. It is compared with squaresToMove to end short-range shots.
        /// </summary>
        public int squaresMoved;
        protected PointF distanceMoved = new PointF(0.0F, 0.0F);
        protected PointF movementValue = new PointF(0.0F, 0.0F);
        /// <summary>
        /// Per-square displacement whose larger axis has magnitude 32.
        /// </summary>
        private PointF desiredDistance = new PointF();
        /// <summary>
        /// Seconds needed to cover one square, so smaller values are faster. For example, 0.25
        /// means 4 squares, or 128 px, per second on the major axis.
        /// </summary>
        private float speed = 1;
        /// <summary>
        /// A value of −1, or anything not above 0, means no square limit. Only some types set a
        /// positive value.
        /// </summary>
        public int squaresToMove = -1;


        /// <summary>
        /// location is the spawn point. offset shifts the aim point from target.Location + 8.
        /// target must be non-null because its Location is read below.
        /// </summary>
        public Projectile(PointF location, ProjectileType projectileType, PointF offset, Player target) 
        {
            this.texture = Game.textures.projectileTexture;
            this.texels = new TextureCoordinates[2] { new TextureCoordinates(), new TextureCoordinates() };
            this.projectileType = projectileType;

            switch (projectileType)
            {
                // Types without their own case fall to default, which deals one heart and keeps
                // speed 1.
                case ProjectileType.MadMuddyRed:
                case ProjectileType.MadMuddyGreen:
                case ProjectileType.Puff:
                case ProjectileType.Fire:
                    this.collisionType = Collision.Enemy_One_Heart;
                    speed = 1;
                    break;

                case ProjectileType.MrArmstrong:
                    this.collisionType = Collision.Enemy_One_Heart;
                    speed = 0.55F;
                    break;

                case ProjectileType.Dimhag:
                    this.collisionType = Collision.Enemy_One_Heart;
                    speed = 0.35F;
                    break;

                case ProjectileType.PirateGhoul:
                    this.collisionType = Collision.Enemy_Two_Hearts;
                    speed = 0.35F;
                    break;

                case ProjectileType.RockyBrown:
                    this.collisionType = Collision.Enemy_Two_and_One_Half_Hearts;
                    speed = 0.35F;
                    break;

                case ProjectileType.HoodooDoll:
                    this.collisionType = Collision.Enemy_Three_Hearts;
                    speed = 0.25F;
                    break;

                // Types that set squaresToMove vanish after that many squares even if still on
                // screen. For example, SpaceTrooperYellow stops after 2 squares, 64 px along its
                // major axis.
                case ProjectileType.SpaceTrooperYellow:
                    this.collisionType = Collision.Enemy_One_and_One_Half_Hearts;
                    speed = 0.25F;
                    squaresToMove = 2;
                    break;

                case ProjectileType.SpaceTrooperGreen:
                    this.collisionType = Collision.Enemy_Two_and_One_Half_Hearts;
                    speed = 0.25F;
                    squaresToMove = 5;
                    break;

                case ProjectileType.SpaceTrooperGold:
                    this.collisionType = Collision.Enemy_Two_Hearts;
                    speed = 0.25F;
                    squaresToMove = 3;
                    break;

                case ProjectileType.SpinnerRed:
                case ProjectileType.JetPackJumperSilver:
                case ProjectileType.JetPackJumperGold:
                case ProjectileType.WindowTrooper:
                    this.collisionType = Collision.Enemy_One_Heart;
                    speed = 0.6F;
                    break;

                case ProjectileType.Turret:
                    this.collisionType = Collision.Enemy_One_and_One_Half_Hearts;
                    speed = 0.9F;
                    break;

                case ProjectileType.MobilizedTurret:
                    this.collisionType = Collision.Enemy_One_Heart;
                    speed = 0.45F;
                    break;

                case ProjectileType.SpiderGray:
                    this.collisionType = Collision.Enemy_Half_Heart;
                    squaresToMove = 3;
                    speed = 1.1F;
                    break;

                case ProjectileType.SpiderGreen:
                    this.collisionType = Collision.Enemy_Half_Heart;
                    speed = 0.6F;
                    break;

                default:
                    this.collisionType = Collision.Enemy_One_Heart;
                    break;
            }

            // Only the local parameter changes here. The projectileType field already holds
            // MobilizedTurret, while the texture row below uses Turret's.
            if (projectileType == ProjectileType.MobilizedTurret)
            {
                projectileType = ProjectileType.Turret;
            }

            this.size = new Size(8, 8);
            this.Location.Set(location.X, location.Y);
            this.setupTextureCoordinates((TextureValue)projectileType);

            // Set my direction and velocity
            PointF distance = new PointF();
            // The + 8 aims at a point 8 px into the target sprite before the offset is applied.
            distance.X = target.Location.X + 8 + offset.X - location.X;
            distance.Y = target.Location.Y + 8 + offset.Y - location.Y;

            // Difference in X and Y bettween the sprite and the object to move toward.
            float largerDistance = Math.Abs(distance.X / 32);
            if (Math.Abs(distance.Y) > Math.Abs(distance.X))
            {
                // The larger axis sets the scale. For example, for distance (64, −32),
                // largerDistance is 64/32 = 2, giving desiredDistance (32, −16).
                largerDistance = Math.Abs(distance.Y / 32);
            }

            // Distance to cover per square. Allows sprite to reach target in ~largerDistance squares.
            desiredDistance.Set(distance.X / largerDistance, distance.Y / largerDistance);
        }


        /// <summary>
        /// Returns true when the caller should drop this projectile. While paused, nothing moves or
        /// updates but it is still drawn.
        /// </summary>
        public bool nextFrame()
        {
            bool shouldBeRemoved = false;
            if (!Game.isPaused)
            {
                if (!Game.roomTransitioning && !Game.IsCameraTransitioning)
                {
                    // During room or camera transitions the shot freezes in place, but its
                    // bounding box is still refreshed.
                    shouldBeRemoved = move();
                }

                this.updateBoundingBox();
            }

            this.draw();
            return shouldBeRemoved;
        }

        protected bool move()
        {
            // How far here are we trying to move??
            distanceMoved.X += desiredDistance.X * Game.elapsedTime / speed;
            // movementValue is this frame's step, and distanceMoved accumulates progress within
            // the current square.
            movementValue.X = desiredDistance.X * Game.elapsedTime / speed;
            distanceMoved.Y += desiredDistance.Y * Game.elapsedTime / speed;
            movementValue.Y = desiredDistance.Y * Game.elapsedTime / speed;

            // Then fix
            if ((Math.Abs(distanceMoved.X) > Math.Abs(desiredDistance.X)) || (Math.Abs(distanceMoved.Y) > Math.Abs(desiredDistance.Y)))
            {
                // First change X
                if (desiredDistance.X > 0)
                {
                    // Trims the step so the shot lands exactly on the square boundary. For
                    // example, with desired.X = 32 and distanceMoved.X moving from 30 to 34, the
                    // step of 4 shrinks to 2. Any overshoot beyond the boundary is dropped rather
                    // than carried into the next square.
                    movementValue.X -= (distanceMoved.X - desiredDistance.X);
                }
                else
                {
                    // For negative directions distanceMoved minus desiredDistance is itself
                    // negative, so subtracting it trims the overshoot.
                    movementValue.X -= (distanceMoved.X - desiredDistance.X);
                }

                // Then Y
                if (desiredDistance.Y > 0)
                {
                    movementValue.Y -= (distanceMoved.Y - desiredDistance.Y);
                }
                else
                {
                    // The test uses absolute values, so crossing the boundary on either axis
                    // completes the square for both.
                    movementValue.Y -= (distanceMoved.Y - desiredDistance.Y);
                }

                // Then move!
                this.Location.X += movementValue.X;
                this.Location.Y += movementValue.Y;

                // Reset my distance moved - one square movement has completed.
                distanceMoved.Set(0.0F, 0.0F);        
                // The counter is incremented only when a full square is completed.
                this.squaresMoved++;
            }
            ///////////// ACTUALLY MAKE ME MOVE
            else
            {
                this.Location.X += movementValue.X;
                this.Location.Y += movementValue.Y;
            }


            // Progress to the next texture frame
            textureTimer += Game.elapsedTime;

            // Every 0.3 seconds the shot alternates between frames 0 and 1.
            if (textureTimer >= 0.3F)
            {
                this.textureOffset++;
                this.textureOffset %= 2;
                textureTimer = 0F;
            }


            // If we move too far left, remove it
            if ((this.Location.X < -32))
            {
                // Beyond 32 px past any edge the shot is removed. The right edge depends on room
                // width: 544 px for normal rooms and 1056 px for wide rooms. The vertical range is
                // −32 to 512.
                return true;
            }

            // If we move too far right, remove it
            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Normal
                    && this.Location.X > 512 + 32)
            {
                return true;
            }
            else if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide
                    && this.Location.X > 1024 + 32)
            {
                return true;
            }

            // If we move too far up or down, remove it
            if (this.Location.Y < -32 || this.Location.Y > 512)
            {
                return true;
            }

            // Range-limited shots end here once squaresMoved reaches the limit.
            if (squaresToMove > 0 && squaresMoved >= squaresToMove)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves the texel values based on the TextureValue.
        /// </summary>
        /// <param name="textureValue"></param>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Starting x,y of the first frame.
            this.texels[0].s[0] = (float) 0 / Constants.projectileTextureSize.Width;
            // Each row is 8 px tall and counted down from t = 1. For example, value 1
            // (MadMuddyRed) spans t from (H − 8)/H to 1.
            this.texels[0].t[0] = (float) (Constants.projectileTextureSize.Height - (int)textureValue * 8) / Constants.projectileTextureSize.Height;

            // Ending x,y
            this.texels[0].s[1] = (float) (0 + 8) / Constants.projectileTextureSize.Width;
            this.texels[0].t[1] = (float) (Constants.projectileTextureSize.Height - (int)textureValue * 8 + 8) / Constants.projectileTextureSize.Height;


            // Texture coord two
            this.texels[1].s[0] = (float) (0 + 8) / Constants.projectileTextureSize.Width;
            // The second animation frame is the next 8 px to the right, x from 8 to 16.
            this.texels[1].t[0] = (float) (Constants.projectileTextureSize.Height - (int)textureValue * 8) / Constants.projectileTextureSize.Height;

            // Ending x,y
            this.texels[1].s[1] = (float) (0 + 16) / Constants.projectileTextureSize.Width;
            this.texels[1].t[1] = (float) (Constants.projectileTextureSize.Height - (int)textureValue * 8 + 8) / Constants.projectileTextureSize.Height;
        }

        public override void updateBoundingBox()
        {
            // The box is twice size, 16×16 px, from Location. Adding 0.1 before truncation keeps a
            // coordinate like 31.99 from becoming 31.
            boundingBox.min.X = (int)(this.Location.X + 0.1F);
            boundingBox.max.X = (int)(this.Location.X + size.Width * 2 - 1 + 0.1F);
            boundingBox.min.Y = (int)(this.Location.Y + 0.1F);
            boundingBox.max.Y = (int)(this.Location.Y + 8 * 2 - 1 + 0.1F);
        }
    }
}
