using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Tao.FreeGlut;
using Tao.OpenAl;
using Tao.OpenGl;

namespace ST3
{
    /// <summary>
    /// Flying enemy that drifts left or right until a diagonal path of whole squares would line it
    /// up with Target. It then waits three squares in place, dives diagonally through three wall
    /// bounces, and retreats zero to two squares before drifting again.
    /// </summary>
    public class GadflyGray : Enemy1x1, IFlying
    {
        /// <summary>
        /// Attack cycle: Moving scans for a diagonal line to Target, AttackStall holds still for
        /// three squares, Attacking bounces diagonally, and AfterAttack moves straight up or down
        /// for squaresToMove squares.
        /// </summary>
        enum State
        {
            Moving,
            AttackStall,
            Attacking,
            AfterAttack,
        }

        State state;
        /// <summary>
        /// Walls hit during the current Attacking run; reaching 3 ends the dive and the count goes
        /// back to 0.
        /// </summary>
        int wallCollisions;
        /// <summary>
        /// Squares completed in AfterAttack, compared against squaresToMove after each one.
        /// </summary>
        int squaresMoved;
        /// <summary>
        /// Length of the current retreat in squares, redrawn from the weighted table after each
        /// dive.
        /// </summary>
        int squaresToMove = 2;
        /// <summary>
        /// Squares of time spent in AttackStall; the third one switches the gadfly to Attacking.
        /// </summary>
        int stallSquares;

        /// <summary>
        /// Health is set to 2 here and again in reset, so a reused gadfly starts with the same
        /// amount.
        /// </summary>
        public GadflyGray(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2;

            collisionType = Collision.Enemy_Two_Hearts;

            giveHeart = 0.04f;
            giveStar = 0.25f;
        }

        /// <summary>
        /// Returns to Moving with every counter cleared and a fresh random horizontal direction, so
        /// a reused gadfly never resumes a half-finished attack.
        /// </summary>
        public override void reset()
        {
            base.reset();

            Health = 2;

            state = State.Moving;

            wallCollisions = 0;

            squaresMoved = 0;

            squaresToMove = 2;
            stallSquares = 0;

            // The draw is offset by two so that cases 2 and 3 pick Left or Right; a value outside
            // those cases leaves movingDirection as base.reset left it.
            switch (Game.Random(2) + 2)
            {
                case 2:
                    movingDirection = Direction.Left;
                    break;
                case 3:
                    movingDirection = Direction.Right;
                    break;
            }
        }

        /// <summary>
        /// Per-frame update. Direction decisions happen only at a square boundary; between
        /// boundaries the gadfly keeps sliding at its state's speed. Each divisor is the number of
        /// Game.elapsedTime units one square takes.
        /// </summary>
        protected override void move()
        {
            if (hit)
            {
                enemyHit();
            }
            // Nothing moves until the stall timer has run out, and a gadfly with no Health left
            // stays where it is.
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                if (distanceMoved == 0.0f)
                {
                    // Only a drifting gadfly looks for an attack line; the other states keep their
                    // current direction.
                    if (state == State.Moving)
                    {
                        bool alligned = false;

                        //check if the gadfly will be alligned after moving diagonally up or down first
                        float xPosition = boundingBox.min.X;
                        float yPosition = boundingBox.min.Y;

                        // Walks a virtual copy of the gadfly toward Target's column in 32-unit
                        // diagonal steps, stepping Y toward Target's row each time. It counts as
                        // aligned only if X reaches the column on the same step that Y reaches the
                        // row. Example: gadfly at (0,0), Target at (64,64) gives (32,32), then
                        // (64,64), aligned. With Target at (96,64), Y matches at X 64, so the walk
                        // stops unaligned. The scan is skipped when the gadfly already shares
                        // Target's row or column.
                        if (boundingBox.min.X < Target.boundingBox.min.X && xPosition != Target.boundingBox.min.X && yPosition != Target.boundingBox.min.Y)
                        {
                            while (xPosition < Target.boundingBox.min.X)
                            {
                                if (yPosition < Target.boundingBox.min.Y)
                                {
                                    yPosition += 32;
                                }
                                else
                                {
                                    yPosition -= 32;
                                }
                                xPosition += 32;

                                // Once Y has reached Target's row the walk ends either way,
                                // because further steps would move Y off that row again.
                                if (yPosition == Target.boundingBox.min.Y)
                                {
                                    if (xPosition != Target.boundingBox.min.X)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        alligned = true;
                                        break;
                                    }
                                }
                            }
                            
                        }

                        // Leftward walk for a gadfly to the right of Target. It resumes from
                        // wherever the first walk left xPosition and yPosition, and it is skipped
                        // when that walk already ended on Target's row, because the Y test then
                        // fails.
                        if (alligned == false && xPosition != Target.boundingBox.min.X && yPosition != Target.boundingBox.min.Y)
                        {
                            while (xPosition > Target.boundingBox.min.X)
                            {
                                if (yPosition < Target.boundingBox.min.Y)
                                {
                                    yPosition += 32;
                                }
                                else
                                {
                                    yPosition -= 32;
                                }
                                xPosition -= 32;

                                if (yPosition == Target.boundingBox.min.Y)
                                {
                                    if (xPosition != Target.boundingBox.min.X)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        alligned = true;
                                        break;
                                    }
                                }
                            }
                        }

                        // Commits to the attack: the gadfly stalls first, aimed along the diagonal
                        // the scan just confirmed. The diagonal is chosen by which side of Target
                        // it is on, with a Y smaller than Target's treated as Target being up.
                        if (alligned)
                        {
                            state = State.AttackStall;

                            if (boundingBox.min.X < Target.boundingBox.min.X)
                            {
                                if (boundingBox.min.Y < Target.boundingBox.min.Y)
                                {
                                    movingDirection = Direction.UpperRight;
                                }
                                else
                                {
                                    movingDirection = Direction.LowerRight;
                                }

                            }
                            else
                            {
                                if (boundingBox.min.Y < Target.boundingBox.min.Y)
                                {
                                    movingDirection = Direction.UpperLeft;
                                }
                                else
                                {
                                    movingDirection = Direction.LowerLeft;
                                }
                            }
                        }
                    }
                    // Runs at every boundary in every state, after any switch to AttackStall. A
                    // wall found here in AttackStall turns the diagonal into Left, or into Right
                    // if it was already Left.
                    collisionAction();
                }

                // distanceMoved grows by desiredDistance per 1.2 units of elapsed time while
                // drifting or retreating, and per 0.7 while stalling or diving. AttackStall
                // advances the timer but sets movementValue to 0, so the gadfly counts out squares
                // without moving.
                if (state == State.Moving)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.2f; movementValue = desiredDistance * Game.elapsedTime / 1.2f;
                }
                else if (state == State.AttackStall)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 0.7f; movementValue = 0;
                }
                else if (state == State.Attacking)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 0.7f; movementValue = desiredDistance * Game.elapsedTime / 0.7f;
                }
                else if (state == State.AfterAttack)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.2f; movementValue = desiredDistance * Game.elapsedTime / 1.2f;
                }

                // The square finishes this frame, so the overshoot is removed from the final step
                // and the gadfly lands on the square edge. If desiredDistance were 32 and
                // distanceMoved jumped from 30 to 34 with a step of 4, the step becomes 2.
                if (distanceMoved > desiredDistance)
                {
                    // A stalled frame has no step to trim; subtracting the overshoot from zero
                    // would make it move backwards.
                    if (movementValue != 0.0f)
                    {
                        movementValue -= distanceMoved - desiredDistance;
                    }

                    // Against a wall the gadfly stays where it is, but the square's time still
                    // counts toward stall and retreat totals.
                    if (collision != Collision.Wall)
                    {
                        changeLocation();
                    }

                    distanceMoved = 0.0f;

                    //------------------------------------------------------------------------
                    //additional if(rounding error check)
                    //very hacky
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);

                    // The +0.1 and truncation above turn 63.95 into 64, keep 64.05 at 64 and drop
                    // 63.8 to 63; for negative coordinates the cast truncates toward zero instead.
                    snapToGrid();

                    // Stall and retreat are counted in whole squares: the third stall square
                    // starts the dive. The retreat returns to drifting in a random horizontal
                    // direction after squaresToMove squares, and squaresToMove is at least 1 here
                    // because a draw of 0 skips AfterAttack entirely.
                    if (state == State.AttackStall)
                    {
                        stallSquares++;
                        if (stallSquares == 3)
                        {
                            state = State.Attacking;
                            stallSquares = 0;
                        }
                    }
                    else if (state == State.AfterAttack)
                    {
                        squaresMoved++;
                        if (squaresMoved == squaresToMove)
                        {
                            state = State.Moving;
                            squaresMoved = 0;

                            switch (Game.Random(2) + 2)
                            {
                                case 2:
                                    movingDirection = Direction.Left;
                                    break;
                                case 3:
                                    movingDirection = Direction.Right;
                                    break;
                            }
                        }
                    }
                }
                else if (collision != Collision.Wall)
                {
                    changeLocation();
                }

                // Two-frame flap: frame 0 while distanceMoved is up to 8, frame 1 up to 16, frame
                // 0 up to 24, then frame 1, so each square shows two beats.
                if (distanceMoved <= 8)
                {
                    textureOffset = 0;
                }
                else if (distanceMoved <= 16)
                {
                    textureOffset = 1;
                }
                else if (distanceMoved <= 24)
                {
                    textureOffset = 0;
                }
                else
                {
                    textureOffset = 1;
                }
            }
        }

        /// <summary>
        /// Outside Attacking, a wall ahead turns the gadfly back horizontally. During Attacking, a
        /// wall makes it pick a new diagonal and count the bounce, and the third bounce ends the
        /// dive. The method then calls itself once, so the new state's wall rules run at once.
        /// </summary>
        protected override void collisionAction()
        {
            if (state != State.Attacking)
            {
                checkAllCollisions();
                if (collision == Collision.Wall)
                {
                    // A drifting gadfly just swaps between Left and Right.
                    if (state == State.Moving)
                    {
                        if (movingDirection == Direction.Left)
                        {
                            movingDirection = Direction.Right;
                        }
                        else
                        {
                            movingDirection = Direction.Left;
                        }
                    }

                    else if (state == State.AfterAttack)
                    {
                        // A retreat that hits a wall is cut short: the gadfly drifts in a random
                        // horizontal direction and the retreat count restarts.
                        int rng = Game.Random(2);
                        if (rng == 0)
                        {
                            movingDirection = Direction.Right;
                        }
                        else
                        {
                            movingDirection = Direction.Left;
                        }

                        state = State.Moving;
                        squaresMoved = 0;
                    }

                    // The new direction is tested again; if it is blocked too it is flipped once
                    // more, with any direction other than Left becoming Left. The result is not
                    // tested a third time.
                    checkAllCollisions();

                    if (collision == Collision.Wall)
                    {
                        if (movingDirection == Direction.Left)
                        {
                            movingDirection = Direction.Right;
                        }
                        else
                        {
                            movingDirection = Direction.Left;
                        }
                    }
                }
            }
            else
            {
                // Bounces are handled only until the third; at three, the block below ends the
                // dive.
                if (wallCollisions < 3)
                {
                    checkAllCollisions();

                    if (collision == Collision.Wall)
                    {
                        // Candidates are the cast values 4 to 7 minus the current direction: three
                        // when the current direction is among them, otherwise four.
                        List<Direction> directions = new List<Direction>();

                        for (int i = 4; i < 8; i++)
                        {
                            if (i != (int)movingDirection)
                            {
                                directions.Add((Direction)i);
                            }
                        }

                        // Random picks are tested one by one. A blocked candidate is removed by
                        // copying the last entry over it and dropping the last slot, which avoids
                        // shifting the list. If every candidate is blocked, the gadfly is left
                        // with Direction.None.
                        int index = Game.Random(directions.Count);

                        movingDirection = directions[index];

                        checkAllCollisions();

                        while (collision == Collision.Wall && directions.Count != 0)
                        {
                            directions[index] = directions[directions.Count - 1];
                            directions.RemoveAt(directions.Count - 1);

                            if (directions.Count != 0)
                            {
                                index = Game.Random(directions.Count);
                                movingDirection = directions[index];

                                checkAllCollisions();
                            }
                            else
                            {
                                movingDirection = Direction.None;
                            }
                        }

                        // Counted even when no free diagonal was found.
                        wallCollisions++;
                    }
                }

                // Third bounce: the retreat length is drawn from the table, which holds 0 once, 1
                // twice and 2 three times among its six entries.
                if (wallCollisions == 3)
                {
                    wallCollisions = 0;

                    state = State.AfterAttack;

                    int[] squarebackOptions = new int[6] { 0, 1, 1, 2, 2, 2 };
                    squaresToMove = squarebackOptions[Game.Random(squarebackOptions.Length)];

                    // A zero-length retreat goes straight back to drifting in a random horizontal
                    // direction.
                    if (squaresToMove == 0)
                    {
                        switch (Game.Random(2) + 2)
                        {
                            case 2:
                                movingDirection = Direction.Left;
                                break;
                            case 3:
                                movingDirection = Direction.Right;
                                break;
                        }

                        state = State.Moving;
                    }
                    else
                    {
                        // Otherwise the diagonal chosen on the final bounce keeps only its
                        // vertical part, so the retreat moves straight up or down; Direction.None
                        // is kept as it is.
                        if (movingDirection == Direction.UpperLeft || movingDirection == Direction.UpperRight)
                        {
                            movingDirection = Direction.Up;

                        }
                        else if (movingDirection == Direction.LowerLeft || movingDirection == Direction.LowerRight)
                        {
                            movingDirection = Direction.Down;

                        }
                    }

                    // Re-entering runs the non-Attacking rules for the new state, so a wall
                    // directly ahead of the retreat turns it straight into drifting.
                    collisionAction();
                }
            }
        }



        /// <summary>
        /// Picks the starting horizontal direction and builds eight texel rectangles from columns
        /// 14 to 21 of 16-pixel cells on the row given by textureValue. For i = 0, s runs from
        /// 224/W to 240/W, where W is the texture width. t spans the 16 pixels above Height minus
        /// 16 times textureValue, divided by the height.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            switch (Game.Random(2) + 2)
            {
                case 2:
                    movingDirection = Direction.Left;
                    break;
                case 3:
                    movingDirection = Direction.Right;
                    break;
            }

            textureOffset = 0;

            for (int i = 0; i < 8; i++)
            {
                texels[i].s[0] = ((i + 14) * 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f) / Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((i + 14) * 16f + 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((Constants.enemyTextureSize.Height - (int)textureValue * 16f) + 16f) / Constants.enemyTextureSize.Height;
            }

        }
    }

    /// <summary>
    /// Flying enemy that slides diagonally and picks another diagonal when a wall blocks it. One
    /// found beside a wall at its first check never moves and only plays a still two-frame
    /// animation.
    /// </summary>
    public class Squido : Enemy1x1, IFlying
    {
        /// <summary>
        /// Set by the first collisionAction, so the adjacent-wall scan runs once per Squido; reset
        /// does not clear it.
        /// </summary>
        bool initialWallCheck;

        /// <summary>
        /// Base frame for a Squido that stays still, chosen by which neighbouring wall was found.
        /// </summary>
        int nonMovingTextureOffset;

        /// <summary>
        /// In this class, movingDirection is seeded only by setupTextureCoordinates; the
        /// constructor and reset set only Health and the drop values.
        /// </summary>
        public Squido(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2;
            collisionType = Collision.Enemy_One_and_One_Half_Hearts;
            giveHeart = 0.04f;
            giveStar = 0.25f;
        }

        public override void reset()
        {
            base.reset();

            Health = 2;
        }

        /// <summary>
        /// Follows the same square-by-square pattern at 0.95 time units per square. Unlike the
        /// walkers, it changes location even when a wall was found, and steers away only through
        /// collisionAction at each boundary.
        /// </summary>
        protected override void move()
        {
            if (hit)
            {
                enemyHit();
            }

            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                if (distanceMoved == 0.0f)
                {
                    collisionAction();
                }

                distanceMoved += desiredDistance * Game.elapsedTime / 0.95f; movementValue = desiredDistance * Game.elapsedTime / 0.95f;

                if (distanceMoved > desiredDistance)
                {
                    if (movementValue != 0.0f)
                    {
                        movementValue -= distanceMoved - desiredDistance;
                    }

                    changeLocation();

                    distanceMoved = 0.0f;

                    //------------------------------------------------------------------------
                    //additional if(rounding error check)
                    //very hacky
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);

                    snapToGrid();
                }
                else
                {
                    changeLocation();
                }

                // Frame pairs by diagonal: UpperLeft 0 and 1, UpperRight 2 and 3, LowerLeft 4 and
                // 5, LowerRight 6 and 7, with the second frame shown once distanceMoved passes 16.
                // Any other moving direction uses pair 0.
                if(movingDirection != Direction.None)
                {
                    int rotation = 0;
                    if (movingDirection == Direction.UpperLeft)
                    {
                        rotation = 0;
                    }
                    else if (movingDirection == Direction.UpperRight)
                    {
                        rotation = 2;
                    }
                    else if (movingDirection == Direction.LowerLeft)
                    {
                        rotation = 4;
                    }
                    else if (movingDirection == Direction.LowerRight)
                    {
                        rotation = 6;
                    }

                    if (distanceMoved <= 16)
                    {
                        textureOffset = rotation;
                    }
                    else
                    {
                        textureOffset = rotation + 1;
                    }
                }
                else
                {
                    // A still Squido alternates between nonMovingTextureOffset and the frame after
                    // it.
                    if (distanceMoved <= 16)
                    {
                        textureOffset = nonMovingTextureOffset;
                    }
                    else
                    {
                        textureOffset = nonMovingTextureOffset + 1;
                    }
                }
            }
        }

        /// <summary>
        /// On the first call only, scans the current room's wall list for a wall whose box matches
        /// the Squido's under one of four 32-unit offsets. On the first match it stops movement and
        /// records the still frame. After that, while still moving, a wall collision makes it
        /// choose another diagonal at random.
        /// </summary>
        protected override void collisionAction()
        {
            if (!initialWallCheck)
            {
                initialWallCheck = true;
                // The wall list is fetched again through Game.areas for every test. Offsets
                // (-32,0) and (0,-32) both pick frame 2, (32,0) picks frame 0 and (0,32) picks
                // frame 6.
                for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList.Count; i++)
                {
                    if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].boundingBox, -32, 0))
                    {
                        movingDirection = Direction.None;
                        nonMovingTextureOffset = 2;
                        break;
                    }
                    else if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].boundingBox, 32, 0))
                    {
                        movingDirection = Direction.None;
                        nonMovingTextureOffset = 0;
                        break;
                    }
                    else if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].boundingBox, 0, -32))
                    {
                        movingDirection = Direction.None;
                        nonMovingTextureOffset = 2;
                        break;
                    }
                    else if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.wallList[i].boundingBox, 0, 32))
                    {
                        movingDirection = Direction.None;
                        nonMovingTextureOffset = 6;
                        break;
                    }
                }

            }

            // Tests the collision value already stored; this method does not call
            // checkAllCollisions before this point.
            if (movingDirection != Direction.None && collision == Collision.Wall)
            {
                // Candidates are the cast values 4 to 7 except the current one. Blocked picks are
                // swapped out with the last entry until one is free, or until none remain, which
                // leaves Direction.None.
                List<Direction> directions = new List<Direction>();

                for (int i = 4; i < 8; i++)
                {
                    if (i != (int)movingDirection)
                    {
                        directions.Add((Direction)i);
                    }
                }

                int index = Game.Random(directions.Count);

                movingDirection = directions[index];

                checkAllCollisions();

                while (collision == Collision.Wall && directions.Count != 0)
                {
                    directions[index] = directions[directions.Count - 1];
                    directions.RemoveAt(directions.Count - 1);

                    if (directions.Count != 0)
                    {
                        index = Game.Random(directions.Count);
                        movingDirection = directions[index];

                        checkAllCollisions();
                    }
                    else
                    {
                        movingDirection = Direction.None;
                    }
                }
            }
        }

        /// <summary>
        /// Seeds a random diagonal and builds eight 16 by 16 texel cells from columns 8 to 15 of
        /// textureValue's row.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            switch (Game.Random(4) + 4)
            {
                case 4:
                    movingDirection = Direction.UpperLeft;
                    break;
                case 5:
                    movingDirection = Direction.UpperRight;
                    break;
                case 6:
                    movingDirection = Direction.LowerLeft;
                    break;
                case 7:
                    movingDirection = Direction.LowerRight;
                    break;
            }

            textureOffset = 0;

            for (int i = 0; i < 8; i++)
            {
                texels[i].s[0] = ((i + 8) * 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f) / Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((i + 8) * 16f + 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((Constants.enemyTextureSize.Height - (int)textureValue * 16f) + 16f) / Constants.enemyTextureSize.Height;
            }
        }

    }

    /// <summary>
    /// Walking enemy that wanders among the cast direction values 0 to 3. It turns toward Target
    /// when they share a row or column unless that would reverse it, and changes direction at
    /// random whenever any collision is found.
    /// </summary>
    public class Dodo : Enemy1x1
    {
        public enum State
        {
            Moving,
            BackingUp,
            Charging,
        }

        State state;

        /// <summary>
        /// Starting direction is a random cast of 0 to 3; reset draws it again and returns to
        /// Moving.
        /// </summary>
        public Dodo(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2;
            collisionType = Collision.Enemy_One_Heart;
            giveHeart = 0.04f;
            giveStar = 0.2f;
            movingDirection = (Direction)Game.Random(4);
        }

        public override void reset()
        {
            base.reset();

            Health = 2;
            movingDirection = (Direction)Game.Random(4);

            state = State.Moving;
        }

        /// <summary>
        /// At a square boundary the Dodo first steers toward Target if aligned, then refreshes
        /// collisions and lets collisionAction reroute. It covers one square per 1.05 time units
        /// and changes location only while collision is None and onTile is false; otherwise it
        /// marks time in place while the square's progress still runs out.
        /// </summary>
        protected override void move()
        {
            if (hit)
            {
                enemyHit();
            }
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                if (state == State.Moving)
                {
                    if (distanceMoved == 0.0f)
                    {
                        // When both share a row (equal bounding-box bottoms), the Dodo turns
                        // horizontally toward Target but never straight back; a Dodo moving Left
                        // with Target to its right keeps going Left. The column case works the
                        // same way vertically, with larger Y counted as Up.
                        if (Target.boundingBox.min.Y == boundingBox.min.Y)
                        {
                            if (Target.Location.X > Location.X && movingDirection != Direction.Left)
                            {
                                movingDirection = Direction.Right;
                            }
                            else if (Target.Location.X < Location.X && movingDirection != Direction.Right)
                            {
                                movingDirection = Direction.Left;
                            }
                        }
                        else if (Target.boundingBox.min.X == boundingBox.min.X)
                        {
                            if (Target.Location.Y > Location.Y && movingDirection != Direction.Down)
                            {
                                movingDirection = Direction.Up;
                            }
                            else if (Target.Location.Y < Location.Y && movingDirection != Direction.Up)
                            {
                                movingDirection = Direction.Down;
                            }
                        }

                        // The fresh check covers the direction just chosen, so a turn toward
                        // Target is replaced if that way is blocked.
                        checkAllCollisions();
                        collisionAction();
                    }
                }

                if (state == State.Moving)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.05f; movementValue = desiredDistance * Game.elapsedTime / 1.05f;

                    if (distanceMoved > desiredDistance)
                    {
                        // Trims the last step to the square edge as the other kinds do, but
                        // without a zero-step test, because movementValue is never zero in this
                        // state.
                        movementValue -= distanceMoved - desiredDistance;

                        if (collision == Collision.None && !onTile)
                        {
                            changeLocation();
                        }

                        distanceMoved = 0.0f;

                        //------------------------------------------------------------------------
                        //additional if(rounding error check)
                        //very hacky
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);

                        snapToGrid();
                    }
                    else if (collision == Collision.None && !onTile)
                    {
                        changeLocation();
                    }
                }

                // The frame pair is the direction value times two and the frame after it,
                // switching after 16 units of progress. A stuck Dodo with Direction.None shows
                // frames 2 and 3.
                if (movingDirection != Direction.None)
                {
                    if (distanceMoved <= 16)
                    {
                        textureOffset = (int)movingDirection * 2;
                    }
                    else
                    {
                        textureOffset = ((int)movingDirection * 2) + 1;
                    }
                }
                else
                {
                    if (distanceMoved <= 16)
                    {
                        textureOffset = 2;
                    }
                    else
                    {
                        textureOffset = 3;
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to any collision, not only walls. It tries the cast values 0 to 3 other than the
        /// current direction in random order, swapping each blocked pick out with the last entry,
        /// and ends at Direction.None when all are blocked.
        /// </summary>
        protected override void collisionAction()
        {
            if (collision != Collision.None)
            {
                List<Direction> directions = new List<Direction>();

                for (int i = 0; i < 4; i++)
                {
                    if (i != (int)movingDirection)
                    {
                        directions.Add((Direction)i);
                    }
                }

                int index = Game.Random(directions.Count);

                movingDirection = directions[index];

                checkAllCollisions();

                while (collision != Collision.None && directions.Count != 0)
                {
                    directions[index] = directions[directions.Count - 1];
                    directions.RemoveAt(directions.Count - 1);

                    if (directions.Count != 0)
                    {
                        index = Game.Random(directions.Count);
                        movingDirection = directions[index];

                        checkAllCollisions();
                    }
                    else
                    {
                        movingDirection = Direction.None;
                    }
                }

            }
        }

        /// <summary>
        /// Eight 16 by 16 cells from columns 8 to 15 on textureValue's row, indexed by the
        /// direction-based textureOffset.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {

            for (int i = 0; i < 8; i++)
            {
                texels[i].s[0] = ((i + 8) * 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f) / Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((i + 8) * 16f + 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((Constants.enemyTextureSize.Height - (int)textureValue * 16f) + 16f) / Constants.enemyTextureSize.Height;
            }

        }
    }

    /// <summary>
    /// Slow, two-cell-tall walker with 12 Health, covering one square per 2.5 time units. It
    /// replans whenever it is blocked or lined up with Target, and prefers the direction that
    /// closes the larger gap.
    /// </summary>
    public class MuumuPink : Enemy1x2, ITileWalker
    {
        public MuumuPink(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 12;
            collisionType = Collision.Enemy_Three_Hearts;
            giveHeart = 0.08f;
            giveStar = 0.20f;
        }

        public override void reset()
        {
            base.reset();

            Health = 12;
        }

        /// <summary>
        /// Uses the same square loop as Dodo with no onTile condition: location changes only while
        /// collision is None.
        /// </summary>
        protected override void move()
        {
            if (hit)
            {
                enemyHit();
            }
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                if (distanceMoved == 0.0f)
                {
                    collisionAction();
                }

                distanceMoved += desiredDistance * Game.elapsedTime / 2.5f; movementValue = desiredDistance * Game.elapsedTime / 2.5f;

                if (distanceMoved > desiredDistance)
                {
                    movementValue -= distanceMoved - desiredDistance;

                    if (collision == Collision.None)
                    {
                        changeLocation();
                    }

                    distanceMoved = 0.0f;

                    //------------------------------------------------------------------------
                    //additional if(rounding error check)
                    //very hacky
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);

                    snapToGrid();
                }
                else if (collision == Collision.None)
                {
                    changeLocation();
                }

                // The frame pair comes from the direction value, and Direction.None borrows index
                // 1. Frames alternate between index times 2 and index times 2 plus 1 every 8 units
                // of progress, giving four beats per square; index 2 gives 4, 5, 4, 5.
                int index = (int)movingDirection;
                if (movingDirection == Direction.None)
                {
                    index = 1;
                }

                if (distanceMoved <= 8)
                {
                    textureOffset = index * 2;
                }
                else if (distanceMoved > 8 && distanceMoved <= 16)
                {
                    textureOffset = index * 2 + 1;
                }
                else if (distanceMoved > 16 && distanceMoved <= 24)
                {
                    textureOffset = index * 2;
                }
                else
                {
                    textureOffset = index * 2 + 1;
                }
            }
        }

        /// <summary>
        /// Builds a ranked list: toward Target on the axis with the larger gap, then toward Target
        /// on the other axis, then the opposites of those two. It takes the first entry
        /// checkAllCollisions finds free, or Direction.None if all four are blocked. Example:
        /// Location (64,64) and Target corner (160,96) give gaps 96 and 32, so the order is Right,
        /// Up, Left, Down.
        /// </summary>
        protected override void collisionAction()
        {
            // Runs when something blocks the current path, or when the bounding box shares a row
            // or column with Target's, so an aligned Muumu turns to face it.
            if (collision != Collision.None || Target.boundingBox.min.X == boundingBox.min.X || Target.boundingBox.min.Y == boundingBox.min.Y)
            {
                PointF distanceAway = new PointF();
                List<Direction> directions = new List<Direction>();

                // Gaps are truncated to int and measured from Location to Target's bounding-box
                // corner; when the gaps are equal, the X axis wins.
                distanceAway.X = Math.Abs((int)Location.X - (int)Target.boundingBox.min.X);
                distanceAway.Y = Math.Abs((int)Location.Y - (int)Target.boundingBox.min.Y);
                if (distanceAway.Y > distanceAway.X)
                {
                    // A Target at the same Y counts as below, and one at the same X counts as to
                    // the left.
                    if (Target.boundingBox.min.Y > Location.Y)
                    {
                        directions.Add(Direction.Up);
                    }
                    else
                    {
                        directions.Add(Direction.Down);
                    }
                    if (Target.boundingBox.min.X > Location.X)
                    {
                        directions.Add(Direction.Right);
                    }
                    else
                    {
                        directions.Add(Direction.Left);
                    }
                }
                else
                {
                    if (Target.boundingBox.min.X > Location.X)
                    {
                        directions.Add(Direction.Right);
                    }
                    else
                    {
                        directions.Add(Direction.Left);
                    }
                    if (Target.boundingBox.min.Y > Location.Y)
                    {
                        directions.Add(Direction.Up);
                    }
                    else
                    {
                        directions.Add(Direction.Down);
                    }
                }

                int index;
                // Appends the reverse of each preferred direction, so the last two entries are the
                // options that lead away from Target.
                switch (directions[0])
                {
                    case Direction.Down:
                        directions.Add(Direction.Up);
                        break;
                    case Direction.Left:
                        directions.Add(Direction.Right);
                        break;
                    case Direction.Right:
                        directions.Add(Direction.Left);
                        break;
                    case Direction.Up:
                        directions.Add(Direction.Down);
                        break;
                }
                switch (directions[1])
                {
                    case Direction.Down:
                        directions.Add(Direction.Up);
                        break;
                    case Direction.Left:
                        directions.Add(Direction.Right);
                        break;
                    case Direction.Right:
                        directions.Add(Direction.Left);
                        break;
                    case Direction.Up:
                        directions.Add(Direction.Down);
                        break;
                }

                // The preferred direction is tested first; the later entries are tried in order
                // only if it is blocked.
                movingDirection = directions[0];

                checkAllCollisions();

                if (collision != Collision.None)
                {
                    for (index = 1; index < directions.Count; index++)
                    {
                        movingDirection = directions[index];
                        checkAllCollisions();

                        if (collision == Collision.None)
                        {
                            break;
                        }
                    }

                    if (collision != Collision.None)
                    {
                        movingDirection = Direction.None;
                    }
                }

            }
        }

        /// <summary>
        /// Sets a random initial facing with a matching textureOffset of 0, 2, 4 or 6. The texels
        /// are 16 wide and 32 tall, from columns 0 to 7, matching this enemy's two-cell height.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {
            switch ((Direction)Game.Random(4))
            {
                case Direction.Up:
                    textureOffset = 0;
                    movingDirection = Direction.Up;
                    break;
                case Direction.Down:
                    textureOffset = 2;
                    movingDirection = Direction.Down;
                    break;
                case Direction.Left:
                    textureOffset = 4;
                    movingDirection = Direction.Left;
                    break;
                case Direction.Right:
                    textureOffset = 6;
                    movingDirection = Direction.Right;
                    break;
            }

            for (int i = 0; i < 8; i++)
            {
                texels[i].s[0] = ((i) * 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f) / Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((i) * 16f + 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((Constants.enemyTextureSize.Height - (int)textureValue * 16f) + 32f) / Constants.enemyTextureSize.Height;
            }

        }
    }

    /// <summary>
    /// Walker that watches for a player standing ahead of it on the same row or column. It then
    /// backs up half a square, comes forward again, and charges at 0.65 time units per square until
    /// something blocks it.
    /// </summary>
    public class LooperGreen : Enemy1x1
    {
        /// <summary>
        /// Moving wanders as Dodo does, BackingUp plays the wind-up, and Charging runs straight
        /// until a collision.
        /// </summary>
        public enum State
        {
            Moving,
            BackingUp,
            Charging,
        }

        State state;

        /// <summary>
        /// Location where the wind-up began; the half-way point is placed 16 units behind it.
        /// </summary>
        PointF beginAttackLocation = new PointF();

        /// <summary>
        /// Marks the wind-up's turning point: before it the movement is reversed, and after it the
        /// movement goes forward.
        /// </summary>
        bool halfwayBackedUp;

        public LooperGreen(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 2;
            collisionType = Collision.Enemy_Two_Hearts;
            giveHeart = 0.04f;
            giveStar = 0.20f;
            movingDirection = (Direction)Game.Random(4);

            state = State.Moving;

            halfwayBackedUp = false;
        }

        public override void reset()
        {
            base.reset();

            Health = 2;
            movingDirection = (Direction)Game.Random(4);

            state = State.Moving;
            halfwayBackedUp = false;
        }

        /// <summary>
        /// Moving can switch to BackingUp at a boundary, and the BackingUp block then runs in the
        /// same frame. BackingUp always ends in Charging, and Charging returns to Moving at the
        /// first boundary with a collision.
        /// </summary>
        protected override void move()
        {
            if (hit)
            {
                enemyHit();
            }
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                if (state == State.Moving)
                {
                    if (distanceMoved == 0.0f)
                    {
                        // collisionAction uses the stored collision and may reroute before the
                        // player test, so the test applies to the new direction.
                        collisionAction();

                        // A player counts only when it has exactly the same X (or Y) and is ahead
                        // along movingDirection, with larger Y being Up. The first such player
                        // starts the wind-up and stops the scan.
                        foreach (Player player in Game.AllPlayers)
                        {
                            switch (movingDirection)
                            {
                                case Direction.Up:
                                    if (player.Location.X == Location.X && player.Location.Y > Location.Y)
                                    {
                                        state = State.BackingUp;
                                        halfwayBackedUp = false;
                                        beginAttackLocation.X = Location.X;
                                        beginAttackLocation.Y = Location.Y;
                                    }
                                    break;
                                case Direction.Down:
                                    if (player.Location.X == Location.X && player.Location.Y < Location.Y)
                                    {
                                        state = State.BackingUp;
                                        halfwayBackedUp = false;
                                        beginAttackLocation.X = Location.X;
                                        beginAttackLocation.Y = Location.Y;
                                    }


                                    break;
                                case Direction.Left:
                                    if (player.Location.X < Location.X && player.Location.Y == Location.Y)
                                    {
                                        state = State.BackingUp;
                                        halfwayBackedUp = false;
                                        beginAttackLocation.X = Location.X;
                                        beginAttackLocation.Y = Location.Y;
                                    }
                                    break;
                                case Direction.Right:
                                    if (player.Location.X > Location.X && player.Location.Y == Location.Y)
                                    {
                                        state = State.BackingUp;
                                        halfwayBackedUp = false;
                                        beginAttackLocation.X = Location.X;
                                        beginAttackLocation.Y = Location.Y;
                                    }
                                    break;
                            }

                            if (state == State.BackingUp)
                            {
                                break;
                            }
                        }

                    }
                }

                if (state == State.Moving)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.2f; movementValue = desiredDistance * Game.elapsedTime / 1.2f;

                    if (distanceMoved > desiredDistance)
                    {
                        movementValue -= distanceMoved - desiredDistance;

                        if (collision == Collision.None && !onTile)
                        {
                            changeLocation();
                        }

                        distanceMoved = 0.0f;

                        //------------------------------------------------------------------------
                        //additional if(rounding error check)
                        //very hacky
                        Location.X = (int)(Location.X + 0.1f);
                        Location.Y = (int)(Location.Y + 0.1f);

                        snapToGrid();
                    }
                    else if (collision == Collision.None && !onTile)
                    {
                        changeLocation();
                    }
                }

                // Set when this frame placed the Looper at the half-way point, so no further move
                // or square completion happens in that frame.
                bool switchedDirections = false;
                if (state == State.BackingUp)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.15f; movementValue = desiredDistance * Game.elapsedTime / 1.15f;

                    // Over the first half, up to 16, the step is negated so the Looper moves
                    // against movingDirection. The first frame past 16 places it exactly 16 behind
                    // the start; moving Right from X 128 puts it at 112. From then on the steps go
                    // forward.
                    if (distanceMoved > 16)
                    {
                        if (!halfwayBackedUp)
                        {
                            halfwayBackedUp = true;

                            // Kept just above 16 so this frame already shows the second animation
                            // frame and the forward branch holds from here on.
                            distanceMoved = 16.00001f;

                            switchedDirections = true;

                            switch (movingDirection)
                            {
                                case Direction.Up:
                                    Location.Y = beginAttackLocation.Y - 16f;
                                    break;
                                case Direction.Down:
                                    Location.Y = beginAttackLocation.Y + 16f;
                                    break;
                                case Direction.Left:
                                    Location.X = beginAttackLocation.X + 16f;
                                    break;
                                case Direction.Right:
                                    Location.X = beginAttackLocation.X - 16f;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        movementValue = -movementValue;
                    }

                    if (!switchedDirections)
                    {
                        // The forward half ends like a normal square: the step is trimmed to the
                        // edge, the position is rounded, and the Looper switches to Charging
                        // before snapping.
                        if (distanceMoved > desiredDistance)
                        {
                            movementValue -= distanceMoved - desiredDistance;

                            if (collision == Collision.None && !onTile)
                            {
                                changeLocation();
                            }

                            distanceMoved = 0.0f;

                            //------------------------------------------------------------------------
                            //additional if(rounding error check)
                            //very hacky
                            Location.X = (int)(Location.X + 0.1f);
                            Location.Y = (int)(Location.Y + 0.1f);

                            state = State.Charging;
                            snapToGrid();
                        }
                        else if (collision == Collision.None && !onTile)
                        {
                            changeLocation();
                        }
                    }
                }
                else if (state == State.Charging)
                {
                    // A charge ends at a boundary where the stored collision is not None. The new
                    // direction comes from collisionAction, and no step is taken this frame
                    // because the Moving block has already run.
                    if (distanceMoved == 0.0f)
                    {
                        if (collision != Collision.None)
                        {
                            collisionAction();

                            state = State.Moving;
                        }
                    }

                    if (state == State.Charging)
                    {
                        // Fastest speed among these kinds, at one square per 0.65 time units;
                        // onTile or a collision still blocks location changes.
                        distanceMoved += desiredDistance * Game.elapsedTime / 0.65f; movementValue = desiredDistance * Game.elapsedTime / 0.65f;

                        if (distanceMoved > desiredDistance)
                        {
                            movementValue -= distanceMoved - desiredDistance;

                            if (collision == Collision.None && !onTile)
                            {
                                changeLocation();
                            }

                            distanceMoved = 0.0f;

                            //------------------------------------------------------------------------
                            //additional if(rounding error check)
                            //very hacky
                            Location.X = (int)(Location.X + 0.1f);
                            Location.Y = (int)(Location.Y + 0.1f);

                            snapToGrid();
                        }
                        else if (collision == Collision.None && !onTile)
                        {
                            changeLocation();
                        }
                    }
                }

                // Same frame choice as Dodo: the direction value times two, plus one past the half
                // square; Direction.None shows frames 2 and 3.
                if (movingDirection != Direction.None)
                {
                    if (distanceMoved <= 16)
                    {
                        textureOffset = (int)movingDirection * 2;
                    }
                    else
                    {
                        textureOffset = ((int)movingDirection * 2) + 1;
                    }
                }
                else
                {
                    if (distanceMoved <= 16)
                    {
                        textureOffset = 2;
                    }
                    else
                    {
                        textureOffset = 3;
                    }
                }
            }
        }

        /// <summary>
        /// Reroutes the same way Dodo does: a random other direction among the cast values 0 to 3,
        /// blocked picks swapped out, and Direction.None when all fail. The first test uses the
        /// collision value already stored.
        /// </summary>
        protected override void collisionAction()
        {
            if (collision != Collision.None)
            {
                List<Direction> directions = new List<Direction>();

                for (int i = 0; i < 4; i++)
                {
                    if (i != (int)movingDirection)
                    {
                        directions.Add((Direction)i);
                    }
                }

                int index = Game.Random(directions.Count);

                movingDirection = directions[index];

                checkAllCollisions();

                while (collision != Collision.None && directions.Count != 0)
                {
                    directions[index] = directions[directions.Count - 1];
                    directions.RemoveAt(directions.Count - 1);

                    if (directions.Count != 0)
                    {
                        index = Game.Random(directions.Count);
                        movingDirection = directions[index];

                        checkAllCollisions();
                    }
                    else
                    {
                        movingDirection = Direction.None;
                    }
                }

            }
        }

        /// <summary>
        /// Eight 16 by 16 cells from columns 0 to 7 of textureValue's row, indexed by the
        /// direction-based textureOffset.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)
        {

            for (int i = 0; i < 8; i++)
            {
                texels[i].s[0] = ((i) * 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f) / Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((i) * 16f + 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = ((Constants.enemyTextureSize.Height - (int)textureValue * 16f) + 16f) / Constants.enemyTextureSize.Height;
            }

        }
    }
}
