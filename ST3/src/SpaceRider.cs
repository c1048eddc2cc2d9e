/*
 * Runs a flying enemy that drops in diagonally near its target, pauses, rises a little, then
 * slides along a row until checkEdgesOfScreen reports a collision, and starts over. The firstMove
 * block picks a spawn side and a target tile. move then steps through Descending, MoveDelay,
 * Ascending and Moving. A hit is passed to enemyHit; once that clears hit, the enemy resets with
 * its health kept and drops again. Movement runs only while stallTime is at least MAX_STALL_TIME
 * and health is above zero.
 */
using System;

namespace ST3
{
    public class SpaceRider : Enemy2x2
    {
        public SpaceRider(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2.0f;
            collisionType = Collision.Enemy_Three_Hearts;
            giveHeart = 0.08f;
            giveStar = 0.2f;
        }

        public override void reset()
        {
            base.reset();
            Health = 2.0f;
            firstMove = true;
        }

        public enum State { Descending, Ascending, MoveDelay, Moving }
        private State state;

        private float targetY;
        private float targetX;

        private bool firstMove = true;

        protected override void move()
        {
            // Once enemyHit clears the hit flag, reset runs with the current health kept and sets
            // firstMove so the next frame starts a fresh drop.
            if (hit) { enemyHit(); if (!hit) { float health = Health; reset(); Health = health; } }
            // This runs in the same call as the reset above, so a reset enemy re-targets at once.
            if (firstMove)
            {
                state = State.Descending;
                AcquireTarget(null);
                firstMove = false;
                Location.Y = 496;
                float min = 0.0f;
                float max = 512;

                // The Width enum's integer value is used as a room width in 32-pixel tiles in the
                // edge test below.
                int width = (int)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width;

                // Wide rooms get a 16-tile window around the target. For target X 300, min is 300
                // - 224 = 76, floored to 64, and max is 576. Targets past 23 tiles use 512 to
                // 1024, and those under 7 tiles use 0 to 512. Other rooms keep 0 to 512.
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide)
                {
                    if (Target.Location.X >= 7 * 32)
                    {
                        if (Target.Location.X <= 23 * 32)
                        {
                            min = Target.Location.X - 7 * 32;
                            min = (int)(min / 32) * 32;
                            max = min + 16 * 32;
                        }
                        else
                        {
                            min = 16 * 32;
                            max = 32 * 32;
                        }
                    }
                    else
                    {
                        min = 0;
                        max = 16 * 32;
                    }
                }
                // Near the left edge the rider enters from the right end of the window moving
                // left. Near the right edge it enters from min moving right. Elsewhere the side is
                // random.
                if (Target.Location.X < 7 * 32) { Location.X = max - 2 * 32; movingDirection = Direction.Left; }
                else if (Target.Location.X > width * 32 - 9 * 32) { Location.X = min; movingDirection = Direction.Right; }
                else
                {
                    if (Game.Random(2) == 0) { Location.X = max - 2 * 32; movingDirection = Direction.Left; }
                    else { Location.X = min; movingDirection = Direction.Right; }
                }
                // Each entry is a row offset in tiles, weighted toward 0. For target Y under 192
                // only 0 to +2 can be drawn, and from 352 up only -2 to 0.
                int[] yArray = new int[] {  -2, -1, -1, 0, 0, 0, 0, 0, 1, 1, 2 };
                if (Target.Location.Y < 6 * 32) { yArray = new int[] { 0, 0, 0, 0, 0, 1, 1, 2 }; }
                else if (Target.Location.Y >= 11 * 32) { yArray = new int[] { -2, -1, -1, 0, 0, 0, 0, 0 }; }

                // The descent ends at targetX, and the start is pushed two tiles back against the
                // direction of travel.
                targetX = Location.X;
                if (movingDirection == Direction.Left) { Location.X += 2 * 32; }
                else { Location.X -= 2 * 32; }

                // For target Y 200 and offset 0, targetY is 6 × 32 - 8 = 184.
                targetY = (int)(Target.Location.Y / 32) * 32 + yArray[Game.Random(yArray.Length)] * 32 - 8;
            }
            if (stallTime >= MAX_STALL_TIME && ((Health > 0.0f)))
            {
                float distanceFromStartingPosition;
                float yDistance;
                if (state == State.Descending)
                {
                    distanceFromStartingPosition = 496 - targetY;
                    // Vertical and sideways speeds are both scaled by 1/0.85, so both distances
                    // finish in about 0.85 seconds. For targetY 184 the drop is 312 pixels, about
                    // 367 per second.
                    movementValue = distanceFromStartingPosition * Game.elapsedTime / 0.85f;
                    Location.Y = Location.Y - movementValue;

                    movementValue = 2 * 32 * Game.elapsedTime / 0.85f;

                    if (movingDirection == Direction.Left)
                    {
                        Location.X -= movementValue;
                    }
                    else
                    {
                        Location.X += movementValue;
                    }

                    // Passing targetY snaps the position to the exact target, removing the last
                    // frame's overshoot.
                    if (Location.Y < targetY)
                    {
                        Location.Set(targetX, targetY);
                        state = State.MoveDelay;
                    }
                }
                else if (state == State.MoveDelay)
                {
                    // desiredDistance/0.6 per second makes the pause last about 0.6 seconds.
                    distanceMoved += desiredDistance * Game.elapsedTime / (0.85f - 0.25f);
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                        state = State.Ascending;
                    }
                }
                else if (state == State.Ascending)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime * 5.4f;
                    movementValue = desiredDistance * Game.elapsedTime * 5.4f;
                    // During the roughly 0.19 seconds of a step the rider rises about 16 pixels. Y
                    // is then set to targetY + 16, so the total comes out exact.
                    yDistance = 16 * Game.elapsedTime * 5.4f;
                    Location.Y += yDistance;
                    if (distanceMoved > desiredDistance)
                    {
                        movementValue -= distanceMoved - desiredDistance;
                        changeLocation();
                        Location.Y = targetY + 16;
                        distanceMoved = 0;
                        state = State.Moving;
                        // The rider ends the rise one tile past targetX in its direction of travel
                        // before snapping.
                        if (movingDirection == Direction.Left)
                        {
                            Location.X = targetX - 1 * 32;
                        }
                        else
                        {
                            Location.X = targetX + 1 * 32;
                        }
                        snapToGrid();
                    }
                    else
                    {
                        changeLocation();
                    }
                }
                else if (state == State.Moving)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime * 5.4f;
                    movementValue = desiredDistance * Game.elapsedTime * 5.4f;
                    if (distanceMoved > desiredDistance)
                    {
                        movementValue -= distanceMoved - desiredDistance;
                        changeLocation();
                        distanceMoved = 0;
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);
                        snapToGrid();
                        resetCollision();
                        checkEdgesOfScreen();
                        // Any non-None result from checkEdgesOfScreen sets firstMove, so the next
                        // call re-targets and drops again.
                        if (collision != Collision.None) { firstMove = true; }
                    }
                    else
                    {
                        changeLocation();
                    }
                }

                //Set the texture offset properly depending on the direction of the movement
                int dir = (int)movingDirection;
                // A None direction is drawn as 1. Frames dir × 2 and dir × 2 + 1 show the first
                // and second 16 units of each step.
                if (movingDirection == Direction.None) { dir = 1; }
                if (distanceMoved > 16)
                {
                    textureOffset = dir * 2 + 1;
                }
                else { textureOffset = dir * 2; }
            }
        }

        protected override void collisionAction() { }
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Texels 4 to 7 get 32-pixel columns 4 to 7, pixels 128 to 256, and movingDirection
            // starts as Left.
            movingDirection = Direction.Left;
            for (int i = 4; i < 8; i++)
            {
                texels[i].s[0] = i * 32 / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (float)textureValue * 16) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = (i * 32 + 32) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (float)textureValue * 16 + 32) / (float)Constants.enemyTextureSize.Height;
            }
        }
    }
}
