/*
 * Runs a water-dwelling enemy through a cycle: it waits hidden, surfaces at a random water tile
 * that borders land, hops out onto land, moves square by square toward its target, and sinks back
 * when it starts a square on water. move runs every frame. It advances distanceMoved at a rate set
 * by the state, and it changes state only when a full square is finished, apart from the
 * Moving-to-Sinking or Falling switch made as a square begins. collisionAction runs at the start
 * of each square and chooses the direction. checkForValidTileMoves decides whether a hop over
 * water covers one or two squares. updateBoundingBox holds the hitbox on its starting row during
 * sideways hops, so the hop arc changes only the drawing.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ST3 {
    public class Froppa : Enemy1x2 {
        private enum State {
            Hidden = 0,
            Appearing = 1,
            Rising = 2,
            Moving = 3,
            Falling = 4,
            Sinking = 5
        }

        /// <summary>
        /// Starts Hidden with isVisible and allowCollision off; apart from the switch made at the
        /// start of a Moving square, the state only changes when move completes a square.
        /// </summary>
        private State state = State.Hidden;
        /// <summary>
        /// Number of Hidden squares to wait before surfacing; it is drawn again with the same
        /// formula in reset and each time the enemy surfaces.
        /// </summary>
        private int squaresToHide = 7 + Game.Random(5);
        /// <summary>
        /// Counts Hidden squares; it is compared with == against squaresToHide, then set back to 0
        /// whether or not a surfacing spot exists.
        /// </summary>
        private int squaresHidden = 0;
        /// <summary>
        /// Set when the hop out of the water ends, and when a turn is blocked; it makes
        /// collisionAction re-aim at the target instead of only adjusting the current direction.
        /// </summary>
        private bool firstMove = false;
        /// <summary>
        /// Stays 0 outside Falling; checkForValidTileMoves sets it to 1 or 2, and while Falling it
        /// scales both movementValue and the overshoot trim.
        /// </summary>
        private int squaresToJump = 0;
        /// <summary>
        /// Y at the start of the current square; sideways Moving and Falling squares end by
        /// restoring it, which discards whatever the hop arc left on Location.Y.
        /// </summary>
        private float startingJumpLocationY = 0;

        /// <summary>
        /// Builds a hidden, non-colliding enemy with 17 frame slots; textureOffset later picks
        /// among them: two walk frames per direction, 8 for the surfaced pose, and frames from 9
        /// and 13 onward for emerging and submerging.
        /// </summary>
        public Froppa(PointF location, TextureValue textureValue, SpriteValue spriteValue) {
            Health = 3.0f;
            collisionType = Collision.Enemy_One_and_One_Half_Hearts;
            giveHeart = 0.08f;
            giveStar = 0.2f;
            isVisible = false;
            allowCollision = false;
            texture = Game.textures.enemyTexture;
            Location = new PointF(location.X, location.Y);
            startingLocation = new PointF(location.X, location.Y);
            this.spriteValue = spriteValue;
            size = new Size(16, 32);

            // Each slot needs its own object before setupTextureCoordinates writes into its s and
            // t arrays.
            texels = new Sprite.TextureCoordinates[17];

            for (int i = 0; i < 17; i++) {
                texels[i] = new Sprite.TextureCoordinates();
            }

            setupTextureCoordinates(textureValue);
        }

        /// <summary>
        /// Returns to the Hidden starting point after base.reset. The bounding box Y is refreshed
        /// here because updateBoundingBox leaves Y unchanged in the middle of a sideways hop.
        /// </summary>
        public override void reset() {
            base.reset();
            Health = 3.0f;
            squaresHidden = 0;
            state = State.Hidden;
            isVisible = false;
            firstMove = false;
            squaresToJump = 0;
            startingJumpLocationY = 0;
            squaresToHide = 7 + Game.Random(5);
            allowCollision = false;
            boundingBox.min.Y = (int)(Location.Y + 0.1f);
            boundingBox.max.Y = (int)(Location.Y + 32 - 1 + 0.1f);
        }

        /// <summary>
        /// Called per frame. After the stall time, and while health is above 0, it adds a
        /// state-dependent share of desiredDistance to distanceMoved, turns that share into
        /// movementValue and picks the frame. Once distanceMoved passes desiredDistance, it
        /// finishes the square and runs the state transition. Dividing by 0.5, 1.0, 1.5 or 2.5 sets
        /// how many time units one square takes in each state.
        /// </summary>
        protected override void move() {
            if (hit) {
                enemyHit();
            }

            if (stallTime >= MAX_STALL_TIME && Health > 0) {
                // Decisions are made only at the start of a square, when distanceMoved is still 0.
                if (distanceMoved == 0) {
                    collisionAction();

                    // startingJumpLocationY is captured before any hop begins, so the end of the
                    // square can put Y back.
                    if (state == State.Moving) {
                        startingJumpLocationY = Location.Y;

                        // Starting a square on water ends the land phase: it sinks in place and
                        // cannot be hit.
                        if (onWater) {
                            state = State.Sinking;
                            allowCollision = false;
                        } else if (collision == Collision.Water && squaresToJump == 0) {
                            checkForValidTileMoves();
                            state = State.Falling;
                            allowCollision = false;
                        }
                    }
                }

                switch (state) {
                    case State.Hidden:
                        // Hidden squares act only as timers: distance grows at the 0.5 rate, but
                        // nothing moves.
                        distanceMoved += desiredDistance * Game.elapsedTime / 0.5f;
                        movementValue = 0;
                        break;
                    case State.Appearing:
                        distanceMoved += desiredDistance * Game.elapsedTime / 0.5f;
                        movementValue = 0;
                        // Y is captured on every frame while surfacing, so the hop that follows
                        // has a baseline.
                        startingJumpLocationY = Location.Y;

                        // The first half of the square shows frame 8; the second half shows the
                        // emerging frame for the chosen direction.
                        if (distanceMoved < 16) {
                            textureOffset = 8;
                        } else {
                            textureOffset = 9 + (int)movingDirection;
                        }

                        // The sound call is made on every frame of this state, not once per
                        // square.
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.froppa);
                        break;
                    case State.Rising:
                        // Collision is cleared so that nothing detected while hopping out of the
                        // water blocks the movement.
                        collision = Collision.None;
                        distanceMoved += desiredDistance * Game.elapsedTime / 2.5f;
                        // Slowest state: one square takes 2.5 time units.
                        movementValue = desiredDistance * Game.elapsedTime / 2.5f;

                        // Frames run 13 plus direction briefly, then the second walk frame, then
                        // the first walk frame from distanceMoved 16 on.
                        if (distanceMoved < 2) {
                            textureOffset = 13 + (int)movingDirection;
                        } else if (distanceMoved < 16) {
                            textureOffset = (int)movingDirection * 2 + 1;
                        } else {
                            textureOffset = (int)movingDirection * 2;
                        }
                        break;
                    case State.Moving:
                        distanceMoved += desiredDistance * Game.elapsedTime / 1.0f;
                        movementValue = desiredDistance * Game.elapsedTime / 1.0f;

                        // Walk frames alternate: the first frame up to 8, the second from 8 to 24,
                        // then the first again.
                        if (distanceMoved <= 8) {
                            textureOffset = (int)movingDirection * 2;
                        } else if (distanceMoved <= 24) {
                            textureOffset = (int)movingDirection * 2 + 1;
                        } else {
                            textureOffset = (int)movingDirection * 2;
                        }
                        break;
                    case State.Falling:
                        distanceMoved += desiredDistance * Game.elapsedTime / 1.5f;
                        // Scaling by squaresToJump makes one Falling square carry the enemy one or
                        // two squares' distance, while distanceMoved still grows at the
                        // single-square rate, so the time taken is the same.
                        movementValue = desiredDistance * Game.elapsedTime / 1.5f * squaresToJump;

                        if (distanceMoved <= 16) {
                            textureOffset = (int)movingDirection * 2;
                        } else {
                            textureOffset = (int)movingDirection * 2 + 1;
                        }
                        break;
                    case State.Sinking:
                        distanceMoved += desiredDistance * Game.elapsedTime / 0.5f;
                        movementValue = 0;

                        // Reverses the Appearing frames: 13 plus direction, then 9 plus direction,
                        // then 8 from distanceMoved 16 on.
                        if (distanceMoved < 2) {
                            textureOffset = 13 + (int)movingDirection;
                        } else if (distanceMoved < 16) {
                            textureOffset = 9 + (int)movingDirection;
                        } else {
                            textureOffset = 8;
                        }

                        Game.audioPlayer.playSFX(AudioPlayer.sfx.froppa);
                        break;
                }

                // The square is finished, so the overshoot is trimmed and the movement totals
                // exactly desiredDistance. Example: distanceMoved goes from 30 to 34 against a
                // desiredDistance of 32 with movementValue 4; the trim of 2 leaves 2. When Falling
                // with squaresToJump 2, movementValue is 8 and the trim is 4.
                if (distanceMoved > desiredDistance) {
                    if (movementValue != 0) {
                        if (state == State.Falling) {
                            movementValue -= (distanceMoved - desiredDistance) * squaresToJump;
                        } else {
                            movementValue -= distanceMoved - desiredDistance;
                        }
                    }

                    if (collision != Collision.Wall) {
                        changeLocation();
                    }

                    distanceMoved = 0;
                    // Adding 0.1 before truncating turns values just under a whole number, such as
                    // 47.95, into 48 instead of 47.
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);

                    switch (state) {
                        case State.Hidden:
                            // If the room has no entry to surface at, the count restarts and the
                            // enemy stays hidden for another squaresToHide squares.
                            squaresHidden++;

                            if (squaresHidden == squaresToHide) {
                                squaresHidden = 0;

                                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].waterNextToLandList.Count > 0) {
                                    state = State.Appearing;
                                    isVisible = true;
                                    textureOffset = 8;
                                    squaresToHide = 7 + Game.Random(5);

                                    // A random entry supplies a water tile index plus
                                    // up/down/left/right flags. The enemy is placed 8 units above
                                    // that tile's Location and faces a random flagged direction.
                                    int index = Game.Random(Game.areas[Game.currentArea].rooms[Game.currentRoom].waterNextToLandList.Count);
                                    List<Direction> directions = new List<Direction>();

                                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].waterNextToLandList[index].up == true) {
                                        directions.Add(Direction.Up);
                                    }

                                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].waterNextToLandList[index].down == true) {
                                        directions.Add(Direction.Down);
                                    }

                                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].waterNextToLandList[index].left == true) {
                                        directions.Add(Direction.Left);
                                    }

                                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].waterNextToLandList[index].right == true) {
                                        directions.Add(Direction.Right);
                                    }

                                    int waterIndex = Game.areas[Game.currentArea].rooms[Game.currentRoom].waterNextToLandList[index].waterIndex;
                                    Location.Set(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterIndex].Location.X, Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[waterIndex].Location.Y + 8);
                                    movingDirection = directions[Game.Random(directions.Count)];
                                }
                            }
                            break;
                        case State.Appearing:
                            state = State.Rising;
                            break;
                        case State.Moving:
                            // Sideways squares end at the Y they started on, which undoes the arc
                            // added during the square.
                            if (movingDirection == Direction.Left || movingDirection == Direction.Right) {
                                Location.Y = startingJumpLocationY;
                            }
                            break;
                        case State.Rising:
                            // The hop is finished: the enemy becomes hittable, and the next square
                            // re-aims at the target.
                            state = State.Moving;
                            allowCollision = true;
                            firstMove = true;

                            // The cardinal direction is swapped for a diagonal only while
                            // snapToGrid runs. The mapping after that call turns each of these
                            // four back into the direction it came from, so the enemy does not
                            // turn.
                            if (movingDirection == Direction.Up) {
                                movingDirection = Direction.UpperLeft;
                            } else if (movingDirection == Direction.Down) {
                                movingDirection = Direction.LowerRight;
                            } else if (movingDirection == Direction.Right) {
                                movingDirection = Direction.UpperRight;
                            } else if (movingDirection == Direction.Left) {
                                movingDirection = Direction.LowerLeft;
                            }

                            break;
                        case State.Falling:
                            state = State.Moving;
                            allowCollision = true;
                            // Clearing squaresToJump lets the next water ahead start a new hop.
                            squaresToJump = 0;

                            if (movingDirection == Direction.Left || movingDirection == Direction.Right) {
                                Location.Y = startingJumpLocationY;
                            }
                            break;
                        case State.Sinking:
                            state = State.Hidden;
                            isVisible = false;
                            // Health is refilled, so hits taken before sinking do not carry over
                            // to the next surfacing.
                            Health = 3.0f;
                            break;
                    }

                    snapToGrid();

                    // Maps the four diagonals back to cardinal directions after snapToGrid,
                    // whatever state set them.
                    if (movingDirection == Direction.UpperLeft) {
                        movingDirection = Direction.Up;
                    } else if (movingDirection == Direction.LowerRight) {
                        movingDirection = Direction.Down;
                    } else if (movingDirection == Direction.LowerLeft) {
                        movingDirection = Direction.Left;
                    } else if (movingDirection == Direction.UpperRight) {
                        movingDirection = Direction.Right;
                    }
                    return;
                }

                // Mid-square movement; against a wall it is skipped entirely, so the enemy stands
                // still until the square's time runs out.
                if (collision != Collision.Wall) {
                    changeLocation();

                    // During the hop out of the water, Up also shifts X down and Down shifts X up
                    // by movementValue. Y rises at 5 times 10 per time unit up to distanceMoved
                    // 16, then falls at the same rate, which gives an arc.
                    if (state == State.Rising) {
                        if (movingDirection == Direction.Up) {
                            Location.X -= movementValue;
                        } else if (movingDirection == Direction.Down) {
                            Location.X += movementValue;
                        }

                        int squaresToMove = 10;

                        if (distanceMoved <= 16) {
                            Location.Y += 5f * squaresToMove * Game.elapsedTime;
                            return;
                        }

                        if (distanceMoved > 16) {
                            Location.Y -= 5f * squaresToMove * Game.elapsedTime;
                            return;
                        }
                    } else if (state == State.Falling || state == State.Moving) {
                        // Sideways Moving and Falling squares get a smaller arc, at 5 times 9
                        // divided by 1.5 per time unit, first up and then down; vertical moves get
                        // no arc.
                        int squaresToMove = 9;

                        if (movingDirection == Direction.Left || movingDirection == Direction.Right) {
                            if (distanceMoved <= 16) {
                                Location.Y += 5f * squaresToMove * Game.elapsedTime / 1.5f;
                                return;
                            }

                            if (distanceMoved > 16) {
                                Location.Y -= 5f * squaresToMove * Game.elapsedTime / 1.5f;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// X always follows Location. Because &amp;&amp; binds tighter than ||, Y is updated when
        /// the state is neither Moving nor Falling, when no square is in progress, or when the
        /// direction is not Left or Right; otherwise the hitbox keeps the row it had when the hop
        /// began.
        /// </summary>
        public override void updateBoundingBox() {
            boundingBox.min.X = (int)(Location.X + 0.1f);
            boundingBox.max.X = (int)(Location.X + 32 - 1 + 0.1f);

            if (state != State.Moving && state != State.Falling || distanceMoved == 0 ||
                movingDirection != Direction.Left && movingDirection != Direction.Right) {
                boundingBox.min.Y = (int)(Location.Y + 0.1f);
                boundingBox.max.Y = (int)(Location.Y + 32 - 1 + 0.1f);
            }
        }

        /// <summary>
        /// Decides the hop length. It starts at 1 and clears collision, then checks each water tile
        /// in turn against every kind of standable tile. Trigger switches and triggered tiles count
        /// only when Enabled, and sinking tiles only while not triggered. As soon as the checks for
        /// one water tile leave collision at Water, the hop is set to 2 squares and the scan stops;
        /// otherwise it stays at 1.
        /// </summary>
        private void checkForValidTileMoves() {
            squaresToJump = 1;
            collision = Collision.None;

            for (int i = 0; i < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; i++) {
                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; j++) {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                                           Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[j]);
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; j++) {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                                           Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[j]);
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; j++) {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[j]);
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; j++) {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j].Enabled) {
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                                               Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[j]);
                    }
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; j++) {
                    if (!Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j].triggered) {
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[j]);
                    }
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; j++) {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[j]);
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; j++) {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j].Enabled) {
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                                               Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[j]);
                    }
                }

                for (int j = 0; j < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; j++) {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[i],
                        Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[j]);
                }

                if (collision == Collision.Water) {
                    squaresToJump = 2;
                    return;
                }
            }
        }

        /// <summary>
        /// Acts only while Moving. On the first move after a hop, or after a blocked turn, it
        /// re-aims at the target. Otherwise it only turns toward the target when the two are level
        /// on a row or a column.
        /// </summary>
        protected override void collisionAction() {
            if (state == State.Moving) {
                // The direction order is: the main axis toward the target, then the other axis,
                // then the opposites of both. Example: a target 64 units to the right and 32 above
                // gives dx 64 and dy 32, so the list is Right, Up, Left, Down. Equal distances put
                // the horizontal axis first.
                if (firstMove) {
                    firstMove = false;
                    AcquireTarget(null);

                    PointF distanceFromTarget = new PointF();
                    // Distances compare the truncated integer Location with the target's bounding
                    // box corner.
                    distanceFromTarget.X = System.Math.Abs((int)Location.X - (int)Target.boundingBox.min.X);
                    distanceFromTarget.Y = System.Math.Abs((int)Location.Y - (int)Target.boundingBox.min.Y);

                    List<Direction> directions = new List<Direction>();

                    if (distanceFromTarget.Y <= distanceFromTarget.X) {
                        if (Target.boundingBox.min.X > Location.X) {
                            directions.Add(Direction.Right);
                        } else {
                            directions.Add(Direction.Left);
                        }

                        // Up is chosen when the target's Y is larger, so Y grows upward here.
                        if (Target.boundingBox.min.Y > Location.Y) {
                            directions.Add(Direction.Up);
                        } else {
                            directions.Add(Direction.Down);
                        }
                    } else {
                        if (Target.boundingBox.min.Y > Location.Y) {
                            directions.Add(Direction.Up);
                        } else {
                            directions.Add(Direction.Down);
                        }

                        if (Target.boundingBox.min.X > Location.X) {
                            directions.Add(Direction.Right);
                        } else {
                            directions.Add(Direction.Left);
                        }
                    }

                    switch (directions[0]) {
                        case Direction.Up:
                            directions.Add(Direction.Down);
                            break;
                        case Direction.Down:
                            directions.Add(Direction.Up);
                            break;
                        case Direction.Left:
                            directions.Add(Direction.Right);
                            break;
                        case Direction.Right:
                            directions.Add(Direction.Left);
                            break;
                    }

                    switch (directions[1]) {
                        case Direction.Up:
                            directions.Add(Direction.Down);
                            break;
                        case Direction.Down:
                            directions.Add(Direction.Up);
                            break;
                        case Direction.Left:
                            directions.Add(Direction.Right);
                            break;
                        case Direction.Right:
                            directions.Add(Direction.Left);
                            break;
                    }

                    movingDirection = directions[0];
                    checkAllCollisions();
                    if (collision == Collision.Wall) {
                        // Later entries are tried in order until one is not blocked.
                        for (int i = 1; i < directions.Count; i++) {
                            movingDirection = directions[i];
                            checkAllCollisions();

                            if (collision != Collision.Wall) {
                                break;
                            }
                        }

                        // If all four are blocked, the last direction tried is reversed and
                        // checked again, and the result of that check is kept either way.
                        if (collision == Collision.Wall) {
                            if (movingDirection == Direction.Up) {
                                movingDirection = Direction.Down;
                            } else if (movingDirection == Direction.Down) {
                                movingDirection = Direction.Up;
                            } else if (movingDirection == Direction.Left) {
                                movingDirection = Direction.Right;
                            } else if (movingDirection == Direction.Right) {
                                movingDirection = Direction.Left;
                            }
                            checkAllCollisions();
                        }
                    }
                } else {
                    // Saving previousDirection and previousCollision lets a blocked turn be
                    // undone.
                    Direction previousDirection = movingDirection;
                    Collision previousCollision = collision;
                    bool changedDirection = false;

                    // While moving vertically on the target's row, the enemy turns sideways toward
                    // it; the next branch does the same for a shared column while moving sideways.
                    if ((movingDirection == Direction.Up || movingDirection == Direction.Down) &&
                        Target.Location.X != Location.X && boundingBox.min.Y == Target.boundingBox.min.Y) {
                        if (boundingBox.min.X < Target.boundingBox.min.X) {
                            movingDirection = Direction.Right;
                        } else {
                            movingDirection = Direction.Left;
                        }

                        changedDirection = true;
                    } else if ((movingDirection == Direction.Left || movingDirection == Direction.Right) &&
                                Target.Location.Y != Location.Y && boundingBox.min.X == Target.boundingBox.min.X) {
                        if (boundingBox.min.Y < Target.boundingBox.min.Y) {
                            movingDirection = Direction.Up;
                        } else {
                            movingDirection = Direction.Down;
                        }

                        changedDirection = true;
                    }

                    if (changedDirection) {
                        checkAllCollisions();

                        if (collision == Collision.Wall) {
                            movingDirection = previousDirection;
                            collision = previousCollision;
                        }
                    }

                    // Still blocked, so the enemy re-aims from scratch. The recursion goes one
                    // level at most, because the first-move branch never calls collisionAction.
                    if (collision == Collision.Wall) {
                        firstMove = true;
                        collisionAction();
                    }
                }
            }
        }

        /// <summary>
        /// Frame i covers pixel columns i*16 to i*16+16 and a 32-pixel band that begins
        /// textureValue rows of 16 from the height; dividing by the texture size gives 0-to-1
        /// coordinates. Example: frame 3 spans s from 48/W to 64/W.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue) {
            for (int i = 0; i < 17; i++) {
                texels[i].s[0] = i * 16.0f / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16.0f) / Constants.enemyTextureSize.Height;
                texels[i].s[1] = (i * 16.0f + 16.0f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16.0f + 2 * 16.0f) / Constants.enemyTextureSize.Height;
            }
        }
    }
}
