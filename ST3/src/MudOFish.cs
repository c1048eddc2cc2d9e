/*
 * Drives a hidden enemy that waits at startingLocation and surfaces when a player is at one of a
 * few set horizontal offsets from it. It then swims left or right and sinks back to its start on
 * meeting water. move runs each frame after the stall time while Health is positive and steps the
 * state field through Waiting, Appearing, Moving and Disappearing; distanceMoved tracks progress
 * within a square and picks the animation frame. collisionAction, called at each square boundary,
 * ends the swim on water. Surfacing and sinking jump Location by whole or half squares partway
 * through, keyed off the frame shown on the previous update, and setupTextureCoordinates builds
 * ten 32 by 16 frames, five per direction.
 */
using System;
using System.Drawing;

namespace ST3
{
    public class MudOFish : Enemy2x1
    {
        #region Constructors
        /// <summary>
        /// Chains to the parameterless Enemy2x1 constructor, so it sets texture, Location,
        /// startingLocation, spriteValue and size itself. It also allocates the ten
        /// texture-coordinate slots before filling them; state starts at Waiting, the first enum
        /// value.
        /// </summary>
        public MudOFish(PointF location, TextureValue textureValue, SpriteValue spriteValue)
        {
            Health = 2.0f;

            collisionType = Collision.Enemy_One_Heart;

            giveHeart = 0.08f;
            giveStar = 4.0f;

            texture = Game.textures.enemyTexture;
            Location = new PointF(location.X, location.Y);
            startingLocation = new PointF(location.X, location.Y);
            this.spriteValue = spriteValue;
            size = new Size(32, 16);

            texels = new Sprite.TextureCoordinates[10];
            for (int i = 0; i < 10; ++i)
                texels[i] = new Sprite.TextureCoordinates();
            setupTextureCoordinates(textureValue);

            // Hidden and non-colliding until a player triggers it.
            isVisible = false;
            allowCollision = false;
        }

        /// <summary>
        /// Returns to a hidden Waiting fish with rightCounter cleared, so it can be triggered
        /// again.
        /// </summary>
        public override void reset()
        {
            base.reset();

            Health = 2.0f;

            state = State.Waiting;
            rightCounter = 0;

            isVisible = false;
            allowCollision = false;
        }
        #endregion

        #region Methods
        protected override void move()
        {
            if (hit)
                enemyHit();

            if (stallTime >= MAX_STALL_TIME && Health > 0.0f)
            {
                // Only Waiting scans for players. A match reveals the fish, plays its sound and
                // switches to Appearing, and the movement below begins in the same frame.
                if (state == State.Waiting)
                {
                    //Look for a player to come into the view.
                    foreach (Player player in Game.AllPlayers)
                    {
                        // Location.Equals is given X offsets of −5, −6 and −7 squares (Y offset 0)
                        // to start a leftward run; the positive offsets of 6, 7 and 8 squares
                        // start a rightward one.
                        if (player.Location.Equals(Location, -32.0f * 7.0f, 0.0f) ||
                            player.Location.Equals(Location, -32.0f * 6.0f, 0.0f) ||
                            player.Location.Equals(Location, -32.0f * 5.0f, 0.0f))
                        {
                            movingDirection = Direction.Left;
                            state = State.Appearing;
                            isVisible = true;
                            allowCollision = true;
                            Game.audioPlayer.playSFX(AudioPlayer.sfx.mudofish);
                        }
                        else if (player.Location.Equals(Location, 32.0f * 8.0f, 0.0f) ||
                            player.Location.Equals(Location, 32.0f * 7.0f, 0.0f) ||
                            player.Location.Equals(Location, 32.0f * 6.0f, 0.0f))
                        {
                            movingDirection = Direction.Right;
                            state = State.Appearing;
                            isVisible = true;
                            allowCollision = true;
                            Game.audioPlayer.playSFX(AudioPlayer.sfx.mudofish);
                        }

                        // The first matching player decides the direction.
                        if (state == State.Appearing)
                            break;
                    }
                }

                if (state != State.Waiting)
                {
                    // At each square boundary collisionAction may switch Moving to Disappearing
                    // when the fish meets water.
                    if (distanceMoved == 0.0f)
                    {
                        //Just stepped on a square, so check for a collision.
                        collisionAction();
                    }

                    if (state == State.Appearing)
                    {
                        // The first half square of surfacing is slow (desiredDistance per 2 time
                        // units) and the rest fast (per 0.53).
                        if (distanceMoved < 16.0f)
                        {
                            distanceMoved += (desiredDistance * Game.elapsedTime / 2.0f);
                            movementValue = (desiredDistance * Game.elapsedTime / 2.0f);
                        }
                        else
                        {
                            distanceMoved += (desiredDistance * Game.elapsedTime / 0.53f);
                            movementValue = (desiredDistance * Game.elapsedTime / 0.53f);
                        }

                        // Crossing desiredDistance ends surfacing on a snapped square and hands
                        // over to Moving.
                        if (distanceMoved > desiredDistance)
                        {
                            movementValue -= (distanceMoved - desiredDistance);

                            changeLocation();

                            distanceMoved = 0.0f;

                            //Correct the locations to make transition from square to square seamless:
                            Location.X = (int)(Location.X + 0.1f);
                            Location.Y = (int)(Location.Y + 0.1f);

                            state = State.Moving;

                            snapToGrid();
                        }
                        else if (distanceMoved > 16.0f)
                        {
                            // textureOffset still holds the previous frame's value, and 1 or 6
                            // means that frame was in the first half. X then jumps to its grid
                            // column plus or minus 1.5 squares (X = 100 going Left: 100 / 32 · 32
                            // = 96, minus 48 gives 48), and distanceMoved is pinned just above 16.
                            // Afterwards the frame is 2 or 7, so later frames use changeLocation.
                            if (textureOffset == 1 || textureOffset == 6)
                            {
                                if (movingDirection == Direction.Left)
                                    Location.X = (int)Location.X / 32 * 32 - 32.0f * 1.5f;
                                else if (movingDirection == Direction.Right)
                                    Location.X = (int)Location.X / 32 * 32 + 32.0f * 1.5f;
                                distanceMoved = 16.0f + 0.00001f;
                            }
                            else
                                changeLocation();
                        }

                        if (state == State.Moving)
                        {
                            //Have the MudOFish stop at the last frame it appeared at on screen.
                            if (movingDirection == Direction.Left)
                                textureOffset = 2;
                            else if (movingDirection == Direction.Right)
                                textureOffset = 7;
                        }
                        else
                        {
                            // Surfacing frames are 0 to 3 going Left and 5 to 8 going Right, one
                            // for each 8 units of distanceMoved.
                            int offSet = 0;
                            if (movingDirection == Direction.Right)
                                offSet = 5;

                            if (distanceMoved <= 8.0f)
                                textureOffset = 0 + offSet;
                            else if (distanceMoved <= 16.0f)
                                textureOffset = 1 + offSet;
                            else if (distanceMoved <= 24.0f)
                                textureOffset = 2 + offSet;
                            else if (distanceMoved <= 32.0f)
                                textureOffset = 3 + offSet;
                        }
                    }
                    else
                    {
                        // Swimming calls changeLocation with no collision test, at desiredDistance
                        // per 0.53 time units.
                        if (state == State.Moving)
                        {
                            distanceMoved += (desiredDistance * Game.elapsedTime / 0.53f);
                            movementValue = (desiredDistance * Game.elapsedTime / 0.53f);

                            if (distanceMoved > desiredDistance)
                            {
                                movementValue -= (distanceMoved - desiredDistance);

                                changeLocation();

                                distanceMoved = 0.0f;

                                //Correct the locations to make transition from square to square seamless:
                                Location.X = (int)(Location.X + 0.1f);
                                Location.Y = (int)(Location.Y + 0.1f);

                                snapToGrid();
                            }
                            else
                                changeLocation();

                            // Swim frames alternate 2 and 3 going Left, 7 and 8 otherwise,
                            // switching at 16 units.
                            int offSet = 0;
                            if (movingDirection == Direction.Left)
                                offSet = 2;
                            else
                                offSet = 7;

                            if (distanceMoved <= 16.0f)
                                textureOffset = 0 + offSet;
                            else
                                textureOffset = 1 + offSet;
                        }
                        else if (state == State.Disappearing)
                        {
                            // Sinking reverses the surfacing speeds: fast for the first half
                            // square (per 0.5 time units), slow after it (per 2).
                            if (distanceMoved < 16.0f)
                            {
                                distanceMoved += (desiredDistance * Game.elapsedTime / 0.5f);
                                movementValue = (desiredDistance * Game.elapsedTime / 0.5f);
                            }
                            else
                            {
                                distanceMoved += (desiredDistance * Game.elapsedTime / 2.0f);
                                movementValue = (desiredDistance * Game.elapsedTime / 2.0f);
                            }

                            // Ending the sink puts the fish back at startingLocation, hidden,
                            // non-colliding and with full Health, ready to be triggered again.
                            if (distanceMoved > desiredDistance)
                            {
                                distanceMoved = 0.0f;
                                Location.X = startingLocation.X;
                                Location.Y = startingLocation.Y;
                                state = State.Waiting;
                                Health = 2.0f;

                                isVisible = false;
                                allowCollision = false;

                                snapToGrid();
                            }
                            else if (distanceMoved > 16.0f)
                            {
                                // As in surfacing, frames 2, 3, 7 or 8 left from the previous
                                // frame mark the first frame past 16. X jumps to the grid column
                                // less 32 (Left) or plus 64 (Right), and distanceMoved is pinned
                                // just above 16. After that no changeLocation runs until the sink
                                // ends.
                                if (textureOffset == 2 || textureOffset == 3 || textureOffset == 7 || textureOffset == 8)
                                {
                                    if (movingDirection == Direction.Left)
                                        Location.X = (int)Location.X / 32 * 32 - 32.0f;
                                    else if (movingDirection == Direction.Right)
                                        Location.X = (int)Location.X / 32 * 32 + 32.0f * 2.0f;
                                    distanceMoved = 16.0f + 0.00001f;
                                }
                            }
                            else
                                changeLocation();

                            // Waiting frames are 0 going Left and 5 going Right.
                            if (state == State.Waiting)
                            {
                                if (movingDirection == Direction.Left)
                                    textureOffset = 0;
                                else if (movingDirection == Direction.Right)
                                    textureOffset = 5;
                            }
                            else
                            {
                                int offSet = 0;
                                if (movingDirection == Direction.Right)
                                    offSet = 5;

                                // The first half flickers between frames 2 and 3 (plus 5 going
                                // Right) every 4 units, then frame 4 follows. The last quarter
                                // shows the first frame of the other direction's set: 5 going
                                // Left, 0 going Right.
                                if (distanceMoved <= 4.0f)
                                    textureOffset = 2 + offSet;
                                else if (distanceMoved <= 8.0f)
                                    textureOffset = 3 + offSet;
                                else if (distanceMoved <= 12.0f)
                                    textureOffset = 2 + offSet;
                                else if (distanceMoved <= 16.0f)
                                    textureOffset = 3 + offSet;
                                else if (distanceMoved <= 24.0f)
                                    textureOffset = 4 + offSet;
                                else if (distanceMoved <= 32.0f)
                                {
                                    if (movingDirection == Direction.Left)
                                        textureOffset = 5;
                                    else if (movingDirection == Direction.Right)
                                        textureOffset = 0;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only water met while swimming ends the run. rightCounter starts at 0, so the first water
        /// going Right already makes it 1 and the fish sinks there, as it does going Left; the
        /// counter is then cleared.
        /// </summary>
        protected override void collisionAction()
        {
            if (collision == Collision.Water && state == State.Moving)
            {
                if (movingDirection == Direction.Right)
                    ++rightCounter;

                if (movingDirection == Direction.Left ||
                    (movingDirection == Direction.Right && rightCounter == 1))
                {
                    state = State.Disappearing;
                    rightCounter = 0;
                    Game.audioPlayer.playSFX(AudioPlayer.sfx.mudofish);
                }
            }
        }

        /// <summary>
        /// Two rows of five 32-pixel-wide frames: slots 0 to 4 come from the textureValue row and
        /// slots 5 to 9 from the row one 16-pixel step further down in t. Left uses the first set
        /// and Right the second.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            for (int i = 0; i < 5; ++i)
            {
                texels[i].s[0] = (float)(i * 32.0f) / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16.0f) / Constants.enemyTextureSize.Height;
                texels[i].s[1] = (float)(i * 32.0f + 32.0f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16.0f + 16.0f) / Constants.enemyTextureSize.Height;
            }

            for (int i = 0; i < 5; ++i)
            {
                texels[i + 5].s[0] = (float)(i * 32.0f) / Constants.enemyTextureSize.Width;
                texels[i + 5].t[0] = (Constants.enemyTextureSize.Height - ((int)textureValue + 1) * 16.0f) / Constants.enemyTextureSize.Height;
                texels[i + 5].s[1] = (float)(i * 32.0f + 32.0f) / Constants.enemyTextureSize.Width;
                texels[i + 5].t[1] = (Constants.enemyTextureSize.Height - ((int)textureValue + 1) * 16.0f + 16.0f) / Constants.enemyTextureSize.Height;
            }
        }

        public enum State { Waiting, Appearing, Moving, Disappearing };
        #endregion

        #region Variables
        /// <summary>
        /// Current phase, Waiting by default.
        /// </summary>
        public State state;
        /// <summary>
        /// Counts water squares met while swimming right; cleared when sinking starts and on reset.
        /// </summary>
        int rightCounter;
        #endregion
    }
}
