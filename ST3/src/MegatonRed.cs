/*
 * Rolls an enemy step by step to the left or right like Megaton. Its collisionAction also calls
 * checkEdgesOfScreen when nothing else is hit, so it turns back at the screen edge as well as at
 * obstacles. Collisions are checked once per step, when distanceMoved is 0 in the Moving state. A
 * hit reverses the direction and inserts a motionless stall step. enemyHit counts stallTime up to
 * freezeTime, and move does nothing else until then.
 */
using System;

namespace ST3
{
    public class MegatonRed : Enemy2x2, ITileWalker
    {
        public MegatonRed(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 1.0f;
            collisionType = Collision.Enemy_Instant_Death;
            giveHeart = 0.08f;
            giveStar = 0.2f;
            invincible = true;
            state = State.Moving;
            stallTime = freezeTime;
            if ((Game.Random(2) == 0)) { movingDirection = Direction.Left; }
            else { movingDirection = Direction.Right; }
        }
        public override void reset()
        {
            base.reset();
            Health = 1.0f;
            state = State.Moving;
            stallTime = freezeTime;
            if ((Game.Random(2) == 0)) { movingDirection = Direction.Left; }
            else { movingDirection = Direction.Right; }
        }
        enum State { WallStall, Moving }
        State state = State.Moving;
        float freezeTime = 3.0f;

        bool beginningSprites = true;
        protected override void move()
        {
            // Reset and the constructor start stallTime at freezeTime, so this branch is skipped
            // until stallTime is lowered below 3.
            if (stallTime < freezeTime) { enemyHit(); return; }
            if (distanceMoved == 0 && state == State.Moving)
            {
                collisionAction();
                if (state == State.Moving) { Game.audioPlayer.playSFX(AudioPlayer.sfx.megaton_roll); }
                else if (state == State.WallStall) { Game.audioPlayer.playSFX(AudioPlayer.sfx.megaton_stop); }
            }

            if (state == State.Moving)
            {
                // At 2.1 × desiredDistance per second a step takes about 0.48 seconds; the stall
                // step below takes about 1.9.
                distanceMoved += desiredDistance * Game.elapsedTime * 2.1f;
                movementValue = desiredDistance * Game.elapsedTime * 2.1f;
                if (movingDirection == Direction.Left)
                {
                    // Frames 0 and 2 cover the first 16 units of a step and alternate between
                    // steps. The second half shows 3 then 1 going left, and 1 then 3 going right.
                    if (distanceMoved <= 16) { if (beginningSprites) { textureOffset = 0; } else { textureOffset = 2; } }
                    else { if (beginningSprites) { textureOffset = 3; } else { textureOffset = 1; } }
                }
                else
                {
                    if (distanceMoved <= 16) { if (beginningSprites) { textureOffset = 0; } else { textureOffset = 2; } }
                    else { if (beginningSprites) { textureOffset = 1; } else { textureOffset = 3; } }
                }
            }
            else if (state == State.WallStall)
            {
                distanceMoved += desiredDistance * Game.elapsedTime / 1.9f;
                movementValue = 0.0f;
            }

            if (distanceMoved > desiredDistance)
            {
                // Subtracting the overshoot makes the last frame's movement end the step at
                // exactly desiredDistance.
                if (movementValue != 0) { movementValue -= distanceMoved - desiredDistance; }
                changeLocation();
                distanceMoved = 0;
                // The +0.1 keeps a value just under a whole number, such as 95.99, from truncating
                // down to 95.
                Location.X = (int)(Location.X + 0.1f);
                Location.Y = (int)(Location.Y + 0.1f);
                snapToGrid();
                if (state == State.WallStall) { state = State.Moving; }
                beginningSprites = !beginningSprites;
            }
            else
            {
                changeLocation();
            }

        }

        protected override void enemyHit()
        {
            // stallTime equal to 0 marks the first frozen frame, so the stop sound plays once per
            // freeze.
            if (stallTime == 0) { Game.audioPlayer.playSFX(AudioPlayer.sfx.megaton_stop); }
            stallTime += Game.elapsedTime;
            hit = false;
        }

        protected override void collisionAction()
        {
            checkAllCollisions();
            // The edge check only runs when no other collision was found, and either result
            // reverses the direction the same way.
            if (collision == Collision.None) { checkEdgesOfScreen(); }
            if (collision != Collision.None)
            {
                state = State.WallStall;
                if (movingDirection == Direction.Left) { movingDirection = Direction.Right; }
                else if (movingDirection == Direction.Right) { movingDirection = Direction.Left; }
            }
            else { state = State.Moving; }
        }
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            textureOffset = 0;
            for (int i = 0; i < 4; i++)
            {
                // Frames 0 to 3 take columns 28 to 31, each 32 pixels wide, so frame 3 spans
                // pixels 992 to 1024.
                texels[i].s[0] = (i + 28) * 32 / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (float)textureValue * 16) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((i + 28) * 32 + 32) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (float)textureValue * 16 + 32) / (float)Constants.enemyTextureSize.Height;
            }
        }
    }
}
