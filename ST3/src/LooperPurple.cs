/*
 * Drives a grid-walking enemy that wanders square by square, turns toward any player sharing its
 * row or column, backs up half a square, then charges until it meets a collision. move runs each
 * frame once stallTime has reached MAX_STALL_TIME and Health is positive. It adds a speed-scaled
 * share of desiredDistance to distanceMoved and, on crossing desiredDistance, trims the last step
 * and snaps to whole coordinates and the grid. The state and halfwayBackedUp fields carry an
 * attack across frames, and collisionAction picks a free direction at square boundaries.
 * setupTextureCoordinates lays out eight 16-pixel frames, two per direction, which move selects by
 * progress through the square.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ST3
{
    public class LooperPurple : Enemy1x1
    {
        #region Constructors
        public LooperPurple(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2.0f;

            collisionType = Collision.Enemy_Two_Hearts;

            giveHeart = 0.04f;
            giveStar = 0.2f;

            // The starting heading is a random Direction from Game.Random(4); reset repeats this
            // so each restart wanders off in a fresh direction.
            movingDirection = (Direction)Game.Random(4);
            state = State.Moving;

            halfwayBackedUp = false;
        }

        /// <summary>
        /// After base.reset, restores the constructor's health, random heading and Moving state, so
        /// a reset Looper never resumes an attack half done.
        /// </summary>
        public override void reset()
        {
            base.reset();

            Health = 2.0f;

            movingDirection = (Direction)Game.Random(4);
            state = State.Moving;

            halfwayBackedUp = false;
        }
        #endregion

        #region Methods
        protected override void move()
        {
            if (hit)
                enemyHit();

            // Nothing moves until stallTime reaches MAX_STALL_TIME, and a Looper whose Health has
            // run out stays where it is.
            if (stallTime >= MAX_STALL_TIME && Health > 0.0f)
            {
                if (state == State.Moving)
                {
                    // distanceMoved is 0 only on the first frame of a square, because every
                    // completed square resets it, so these checks run once per square.
                    if (distanceMoved == 0.0f)
                    {
                        //Just stepped on a square, so check for a collision.
                        collisionAction();

                        //Check if the Looper is lined up with any of the players
                        foreach (Player player in Game.AllPlayers)
                        {
                            // Equal min.Y means the same row, so the heading turns toward the
                            // player along X; if the X values also match, the heading is left as
                            // it was but the Looper still backs up.
                            if (player.boundingBox.min.Y == boundingBox.min.Y)
                            {
                                if (player.Location.X > Location.X)
                                    movingDirection = Direction.Right;
                                else if (player.Location.X < Location.X)
                                    movingDirection = Direction.Left;

                                //Back up:
                                state = State.BackingUp;
                                halfwayBackedUp = false;

                                // The square the attack started from anchors the half-square jump
                                // made in BackingUp.
                                beginAttackLocation.X = Location.X;
                                beginAttackLocation.Y = Location.Y;
                            }
                            else if (player.boundingBox.min.X == boundingBox.min.X)
                            {
                                if (player.Location.Y > Location.Y)
                                    movingDirection = Direction.Up;
                                else if (player.Location.Y < Location.Y)
                                    movingDirection = Direction.Down;

                                //Back up:
                                state = State.BackingUp;
                                halfwayBackedUp = false;

                                beginAttackLocation.X = Location.X;
                                beginAttackLocation.Y = Location.Y;
                            }

                            // Only the first lined-up player in Game.AllPlayers counts; later ones
                            // are not looked at.
                            if (state == State.BackingUp)
                                break;
                        }
                    }

                    // Wandering covers one desiredDistance per 1.2 units of Game.elapsedTime;
                    // BackingUp and Charging use the same pattern with divisors 1.15 and 0.65.
                    if (state == State.Moving)
                    {
                        distanceMoved += desiredDistance * Game.elapsedTime / 1.2f;
                        movementValue = desiredDistance * Game.elapsedTime / 1.2f;

                        // Overshoot is taken off this frame's step so the Looper lands exactly on
                        // the boundary: if distanceMoved reaches desiredDistance + 3,
                        // movementValue loses 3.
                        if (distanceMoved > desiredDistance)
                        {
                            movementValue -= (distanceMoved - desiredDistance);

                            if (collision == Collision.None && !onTile)
                                changeLocation();

                            distanceMoved = 0.0f;

                            //Correct the locations to make transition from square to square seamless:
                            Location.X = (int)(Location.X + 0.1f);
                            // Adding 0.1 before truncating absorbs float drift, so 63.95 becomes
                            // 64 and 64.02 stays 64.
                            Location.Y = (int)(Location.Y + 0.1f);

                            snapToGrid();
                        }
                        else if (collision == Collision.None && !onTile)
                            changeLocation();
                    }
                }

                // Not an else: a Looper that switched to BackingUp earlier in this frame starts
                // backing up at once.
                if (state == State.BackingUp)
                {
                    distanceMoved += (desiredDistance * Game.elapsedTime / 1.15f);
                    movementValue = (desiredDistance * Game.elapsedTime / 1.15f);

                    bool movedLoopers = false;
                    // For the first 16 units (half a square) the step is negated, so
                    // changeLocation carries the Looper against movingDirection.
                    if (distanceMoved > 16.0f)
                    {
                        // Runs once per attack. Instead of stepping, the position is set outright
                        // from beginAttackLocation, which removes any drift built up while
                        // backing.
                        if (halfwayBackedUp == false)
                        {
                            //The Looper has backed up half a square, now move the Located coordinates
                            //of this Looper half a square and continue
                            halfwayBackedUp = true;
                            // Pinned just above 16 so the negating branch is never taken again;
                            // the rest of the distance up to desiredDistance is walked forward.
                            distanceMoved = 16.0f + 0.00001f;
                            movedLoopers = true;

                            //Move this Looper back half a square
                            switch (movingDirection)
                            {
                                // Places the Looper half a square behind beginAttackLocation,
                                // opposite its heading as the player check assigned it: for
                                // example Right from X = 64 puts X at 48.
                                case Direction.Up:
                                    Location.Y = (beginAttackLocation.Y - 32.0f / 2.0f);
                                    break;
                                case Direction.Down:
                                    Location.Y = (beginAttackLocation.Y + 32.0f / 2.0f);
                                    break;
                                case Direction.Left:
                                    Location.X = (beginAttackLocation.X + 32.0f / 2.0f);
                                    break;
                                case Direction.Right:
                                    Location.X = (beginAttackLocation.X - 32.0f / 2.0f);
                                    break;
                            }
                        }
                    }
                    else
                        movementValue = -movementValue;

                    // From the half-back point the Looper moves forward; crossing desiredDistance
                    // starts the charge. With a desiredDistance of 32 this is 16 back and 16
                    // forward, ending on the starting square.
                    if (movedLoopers == false)
                    {
                        if (distanceMoved > desiredDistance)
                        {
                            movementValue -= (distanceMoved - desiredDistance);

                            if (collision == Collision.None && !onTile)
                                changeLocation();

                            distanceMoved = 0.0f;

                            //Correct the locations to make transition from square to square seamless:
                            Location.X = (int)(Location.X + 0.1f);
                            Location.Y = (int)(Location.Y + 0.1f);

                            // The else-if below is skipped this frame, so charging starts on the
                            // next update.
                            state = State.Charging;
                            
                            snapToGrid();
                        }
                        else if (collision == Collision.None && !onTile)
                            changeLocation();
                    }
                }
                else if (state == State.Charging)
                {
                    // While charging, only a collision at a square boundary ends the charge:
                    // collisionAction turns the Looper and it returns to wandering.
                    if (distanceMoved == 0.0f)
                    {
                        //Just stepped on a square, so check for a collision.
                        if (collision != Collision.None)
                        {
                            collisionAction();
                            state = State.Moving;
                        }
                    }

                    if (state == State.Charging)
                    {
                        distanceMoved += (desiredDistance * Game.elapsedTime / 0.65f);
                        movementValue = (desiredDistance * Game.elapsedTime / 0.65f);

                        if (distanceMoved > desiredDistance)
                        {
                            movementValue -= (distanceMoved - desiredDistance);

                            if (collision == Collision.None && !onTile)
                                changeLocation();

                            distanceMoved = 0.0f;

                            //Correct the locations to make transition from square to square seamless:
                            Location.X = (int)(Location.X + 0.1f);
                            Location.Y = (int)(Location.Y + 0.1f);

                            snapToGrid();
                        }
                        else if (collision == Collision.None && !onTile)
                            changeLocation();
                    }
                }

                // Two frames per direction: frame 2 × direction for the first 16 units of a square
                // and the next frame after that; with no direction, frames 2 and 3 are used.
                if (movingDirection != Direction.None)
                {
                    if (distanceMoved <= 16)
                        textureOffset = (int)movingDirection * 2;
                    else
                        textureOffset = (int)movingDirection * 2 + 1;
                }
                else
                {
                    if (distanceMoved <= 16)
                        textureOffset = 2;
                    else
                        textureOffset = 3;
                }
            }
        }

        /// <summary>
        /// When the coming square collides, tries the other directions in random order until
        /// checkAllCollisions reports none. If every one fails, the heading becomes Direction.None.
        /// </summary>
        protected override void collisionAction()
        {
            if (collision != Collision.None)
            {
                List<Direction> newDirections = new List<Direction>();

                for (int i = 0; i < 4; ++i)
                {
                    if (i != (int)movingDirection)
                        newDirections.Add((Direction)i);
                }

                // index is kept so that a rejected choice can be removed below.
                int index = Game.Random(newDirections.Count);
                movingDirection = newDirections[index];
                checkAllCollisions();

                while (collision != Collision.None && newDirections.Count != 0)
                {
                    // Removes the rejected choice by copying the last entry over it and dropping
                    // the last, so order is lost but nothing shifts.
                    newDirections[index] = newDirections[newDirections.Count - 1];
                    newDirections.RemoveAt(newDirections.Count - 1);

                    // Once the list is empty the heading becomes Direction.None and the loop ends
                    // even though collision is still set.
                    if (newDirections.Count != 0)
                    {
                        index = Game.Random(newDirections.Count);
                        movingDirection = newDirections[index];
                        checkAllCollisions();
                    }
                    else
                        movingDirection = Direction.None;
                }
            }
        }

        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            // Eight 16 by 16 frames along one row: s runs from 16·i to 16·i + 16 over the texture
            // width, and t from H − 16·textureValue to 16 more, divided by the height H.
            for (int i = 0; i < 8; ++i)
            {
                texels[i].s[0] = (int)(i * 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16.0f) / (float)Constants.enemyTextureSize.Height;
                texels[i].s[1] = (int)(i * 16.0f + 16.0f) / (float)Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16.0f + 16.0f) / (float)Constants.enemyTextureSize.Height;
            }
        }

        public enum State {Moving, BackingUp, Charging};
        #endregion

        #region Variables
        /// <summary>
        /// Attack phase; the constructor and reset both set it to Moving.
        /// </summary>
        State state;
        /// <summary>
        /// Set after the half-square jump, so that jump happens once per attack.
        /// </summary>
        bool halfwayBackedUp;

        /// <summary>
        /// Location when the attack began.
        /// </summary>
        PointF beginAttackLocation = new PointF();
        #endregion
    }
}
