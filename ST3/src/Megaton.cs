/*
 * Moves an enemy one grid step at a time to the left or right, turning back whenever it collides.
 * move checks collisions only at the start of a rolling step. Once distanceMoved passes
 * desiredDistance, move rounds and snaps the position and ends any stall. stallTime is shared with
 * enemyHit: while it is below freezeTime, move only lets enemyHit count it back up.
 */
using System;

namespace ST3
{
    public class Megaton : Enemy2x2, ITileWalker
    {
        public Megaton(PointF location, TextureValue textureValue, SpriteValue spriteValue)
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
            // If stallTime is set to 0 and frames last 0.5 s each, the enemy stays frozen for six
            // calls, as enemyHit adds 0.5 until the sum reaches 3.
            if (stallTime < freezeTime) { enemyHit(); return; }
            // distanceMoved is 0 only at the start of a step, so the collision check and its sound
            // happen once per step rather than every frame.
            if (distanceMoved == 0 && state == State.Moving)
            {
                collisionAction();
                if (state == State.Moving) { Game.audioPlayer.playSFX(AudioPlayer.sfx.megaton_roll); }
                else if (state == State.WallStall) { Game.audioPlayer.playSFX(AudioPlayer.sfx.megaton_stop); }
            }

            if (state == State.Moving)
            {
                // A rolling step lasts about 1/2.1, roughly 0.48 seconds. The stall step below
                // lasts about 1.9 seconds and moves nothing.
                distanceMoved += desiredDistance * Game.elapsedTime * 2.1f;
                movementValue = desiredDistance * Game.elapsedTime * 2.1f;
                // beginningSprites flips each step, so across two steps left shows frames 0, 3, 2,
                // 1 and right shows 0, 1, 2, 3.
                if (movingDirection == Direction.Left)
                {
                    if (distanceMoved <= 16) { if (beginningSprites) { textureOffset = 0; } else { textureOffset = 2; } }
                    else { if (beginningSprites) { textureOffset = 3; } else { textureOffset = 1; } }
                }
                else
                {
                    if (distanceMoved <= 16) { if (beginningSprites) { textureOffset = 0; } else { textureOffset = 2; } }
                    else { if (beginningSprites) { textureOffset = 1; } else { textureOffset = 3; } }
                }
            }
            else if(state == State.WallStall)
            {
                distanceMoved += desiredDistance * Game.elapsedTime / 1.9f;
                movementValue = 0.0f;
            }

            if (distanceMoved > desiredDistance)
            {
                // Trims the overshoot: with desiredDistance 32 and distanceMoved 34, movementValue
                // drops by 2.
                if (movementValue != 0) { movementValue -= distanceMoved - desiredDistance; }
                changeLocation();
                distanceMoved = 0;
                // Adding 0.1 before truncating keeps a value such as 63.98 from falling to 63.
                Location.X = (int)(Location.X + 0.1f);
                Location.Y = (int)(Location.Y + 0.1f);
                snapToGrid();
                // The next frame then starts a rolling step in the reversed direction and checks
                // collisions again.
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
            if (stallTime == 0) { Game.audioPlayer.playSFX(AudioPlayer.sfx.megaton_stop); }
            stallTime += Game.elapsedTime;
            hit = false;
        }

        protected override void collisionAction()
        {
           checkAllCollisions();
           // Any collision type swaps Left and Right and starts a stall; any other direction stays
           // as it is.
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
                // Frame i uses the 32-pixel column at 28 + i, so frame 0 spans pixels 896 to 928.
                // The row starts at Height minus textureValue × 16 and spans 32 pixels.
                texels[i].s[0] = (i+28) * 32 / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (float)textureValue * 16) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((i+28) * 32 + 32) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (float)textureValue * 16 + 32) / (float)Constants.enemyTextureSize.Height;
            }
        }
    }
}
