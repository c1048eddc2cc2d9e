/*
 * Runs a flying enemy that patrols left and right until its target sits on an exact diagonal of
 * 32-unit steps. It then pauses for three squares and dives along that diagonal, bouncing off
 * walls until it has hit three of them, then drifts up or down for zero to two squares and returns
 * to its patrol. move advances distanceMoved each frame at a rate set by the state and changes
 * state at square boundaries. collisionAction runs at the start of each square; it handles walls
 * and keeps the wall count that ends an attack. The state, the wall counter and the square
 * counters are shared between the two methods.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ST3 {
    public class GadflyBrown : Enemy1x1, IFlying {
        private enum State {
            Moving = 0,
            AttackStall = 1,
            Attacking = 2,
            AfterAttack = 3
        }

        private State state = State.Moving;
        /// <summary>
        /// Wall hits during the current attack; reaching 3 ends the attack.
        /// </summary>
        private int wallCollisions = 0;
        private int squaresMoved = 0;
        /// <summary>
        /// Squares to drift after an attack; it is picked from the options list when the attack
        /// ends.
        /// </summary>
        private int squaresToMove = 2;
        /// <summary>
        /// Squares spent in AttackStall; the third one starts the attack.
        /// </summary>
        private int stallSquares = 0;

        public GadflyBrown(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue) {
            Health = 2;
            collisionType = Collision.Enemy_One_Heart;
            giveHeart = 0.04f;
            giveStar = 0.25f;
        }

        /// <summary>
        /// After the counters are cleared, Random(2)+2 feeds a switch that maps 2 to Left and 3 to
        /// Right; any other value leaves the direction unchanged.
        /// </summary>
        public override void reset() {
            base.reset();
            Health = 2;
            state = State.Moving;
            wallCollisions = 0;
            squaresMoved = 0;
            squaresToMove = 2;
            stallSquares = 0;
            int x = Game.Random(2) + 2;

            switch (x) {
                case 2:
                    movingDirection = Direction.Left;
                    break;
                case 3:
                    movingDirection = Direction.Right;
                    break;
            }
        }

        protected override void move() {
            if (hit) {
                enemyHit();
            }

            if (stallTime >= MAX_STALL_TIME && Health > 0) {
                if (distanceMoved == 0) {
                    // A move is about to start
                    if (state == State.Moving) {
                        // Walks from its own box corner one diagonal step of 32 at a time toward
                        // the target's row, first to the right when the target is to the right. A
                        // walk counts only if it reaches that row exactly on the target's column.
                        // Example: from (0,0) to a target at (64,64), the steps land on (32,32)
                        // and then (64,64), which is a hit. A target at (64,32) stops the walk at
                        // (32,32), on the right row but the wrong column, so there is no attack.
                        float xValue = boundingBox.min.X;
                        float yValue = boundingBox.min.Y;
                        bool validMove = false;

                        if (boundingBox.min.X < Target.boundingBox.min.X && xValue != Target.boundingBox.min.X &&
                            yValue != Target.boundingBox.min.Y) {
                            while (xValue < Target.boundingBox.min.X) {
                                if (yValue < Target.boundingBox.min.Y) {
                                    yValue += 32;
                                } else {
                                    yValue -= 32;
                                }

                                xValue += 32;

                                if (yValue == Target.boundingBox.min.Y) {
                                    if (xValue != Target.boundingBox.min.X) {
                                        break;
                                    }

                                    validMove = true;
                                    break;
                                }
                            }
                        }

                        // The leftward walk starts from whatever values the first walk left, and
                        // it is skipped if either coordinate already matches the target.
                        if (validMove == false && xValue != Target.boundingBox.min.X && yValue != Target.boundingBox.min.Y) {
                            while (xValue > Target.boundingBox.min.X) {
                                if (yValue < Target.boundingBox.min.Y) {
                                    yValue += 32;
                                } else {
                                    yValue -= 32;
                                }

                                xValue -= 32;

                                if (yValue == Target.boundingBox.min.Y) {
                                    if (xValue != Target.boundingBox.min.X) {
                                        break;
                                    }

                                    validMove = true;
                                    break;
                                }
                            }
                        }

                        // The attack direction is the diagonal toward the target, an Upper one
                        // when the target's Y is larger.
                        if (validMove) {
                            state = State.AttackStall;

                            if (boundingBox.min.X < Target.boundingBox.min.X) {
                                if (boundingBox.min.Y < Target.boundingBox.min.Y) {
                                    movingDirection = Direction.UpperRight;
                                } else {
                                    movingDirection = Direction.LowerRight;
                                }
                            } else {
                                if (boundingBox.min.Y < Target.boundingBox.min.Y) {
                                    movingDirection = Direction.UpperLeft;
                                } else {
                                    movingDirection = Direction.LowerLeft;
                                }
                            }
                        }
                    }

                    // Runs at every square start, including the one that has just switched to
                    // AttackStall.
                    collisionAction();
                }

                if (state == State.Moving) {
                    // A patrol or drift square takes 1.2 time units, a stall or attack square 0.7;
                    // the stall adds distance without moving.
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.2f;
                    movementValue = desiredDistance * Game.elapsedTime / 1.2f;
                } else if (state == State.AttackStall) {
                    distanceMoved += desiredDistance * Game.elapsedTime / 0.7f;
                    movementValue = 0;
                } else if (state == State.Attacking) {
                    distanceMoved += desiredDistance * Game.elapsedTime / 0.7f;
                    movementValue = desiredDistance * Game.elapsedTime / 0.7f;
                } else if (state == State.AfterAttack) {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.2f;
                    movementValue = desiredDistance * Game.elapsedTime / 1.2f;
                }

                // Trims the overshoot so the square's movement totals desiredDistance, then snaps
                // to the grid before the state bookkeeping.
                if (distanceMoved > desiredDistance) {
                    if (movementValue != 0) {
                        movementValue -= distanceMoved - desiredDistance;
                    }

                    if (collision != Collision.Wall) {
                        changeLocation();
                    }

                    distanceMoved = 0;
                    Location.X = (int)(Location.X + 0.1f);
                    Location.Y = (int)(Location.Y + 0.1f);
                    snapToGrid();

                    switch (state) {
                        case State.AttackStall:
                            stallSquares++;

                            if (stallSquares == 3) {
                                state = State.Attacking;
                                stallSquares = 0;
                            }
                            break;
                        // Attacking ends only through the wall count in collisionAction, not after
                        // a number of squares.
                        case State.Attacking:
                            break;
                        case State.AfterAttack:
                            squaresMoved++;

                            // Once the drift ends, the patrol resumes in a random horizontal
                            // direction.
                            if (squaresMoved == squaresToMove) {
                                state = State.Moving;
                                squaresMoved = 0;
                                int x = Game.Random(2) + 2;

                                switch (x) {
                                    case 2:
                                        movingDirection = Direction.Left;
                                        break;
                                    case 3:
                                        movingDirection = Direction.Right;
                                        break;
                                }
                            }
                            break;
                    }
                } else if (collision != Collision.Wall) {
                    changeLocation();
                }

                // Two wing frames alternate every 8 units of distanceMoved.
                if (distanceMoved <= 8) {
                    textureOffset = 0;
                } else if (distanceMoved <= 16) {
                    textureOffset = 1;
                } else if (distanceMoved <= 24) {
                    textureOffset = 0;
                } else {
                    textureOffset = 1;
                }
            }
        }

        /// <summary>
        /// Outside an attack it only keeps the enemy off walls. A blocked patrol reverses, and a
        /// blocked drift ends in a random horizontal patrol. If the new way is also blocked, the
        /// direction flips once more without a further check.
        /// </summary>
        protected override void collisionAction() {
            if (state != State.Attacking) {
                checkAllCollisions();

                if (collision == Collision.Wall) {
                    if (state == State.Moving) {
                        if (movingDirection == Direction.Left) {
                            movingDirection = Direction.Right;
                        } else {
                            movingDirection = Direction.Left;
                        }
                    } else if (state == State.AfterAttack) {
                        int x = Game.Random(2);

                        if (x == 0) {
                            movingDirection = Direction.Right;
                        } else {
                            movingDirection = Direction.Left;
                        }

                        state = State.Moving;
                        squaresMoved = 0;
                    }

                    checkAllCollisions();

                    if (collision == Collision.Wall) {
                        if (movingDirection == Direction.Left) {
                            movingDirection = Direction.Right;
                        } else {
                            movingDirection = Direction.Left;
                        }
                    }
                }
            } else {
                // During an attack, each wall hit picks a random direction among the enum values 4
                // to 7, other than the current one. Blocked picks are removed by copying the last
                // entry over them; if every pick is blocked, the direction becomes None.
                if (wallCollisions < 3) {
                    checkAllCollisions();

                    if (collision == Collision.Wall) {
                        List<Direction> directions = new List<Direction>();

                        for (int i = 4; i < 8; i++) {
                            if (i != (int)movingDirection) {
                                directions.Add((Direction)i);
                            }
                        }

                        int x = Game.Random(directions.Count);
                        movingDirection = directions[x];
                        checkAllCollisions();

                        while (collision == Collision.Wall && directions.Count != 0) {
                            directions[x] = directions[directions.Count - 1];
                            directions.RemoveAt(directions.Count - 1);

                            if (directions.Count != 0) {
                                x = Game.Random(directions.Count);
                                movingDirection = directions[x];
                                checkAllCollisions();
                            } else {
                                movingDirection = Direction.None;
                            }
                        }

                        wallCollisions++;
                    }
                }

                // The third hit ends the attack. squaresToMove is drawn from {0,1,1,2,2,2}, which
                // lists 2 three times and 0 once. A 0 skips the drift and goes straight back to
                // the patrol; otherwise an upper diagonal becomes Up and a lower one becomes Down
                // for the drift.
                if (wallCollisions == 3) {
                    wallCollisions = 0;
                    state = State.AfterAttack;
                    int[] options = new int[] { 0, 1, 1, 2, 2, 2 };
                    squaresToMove = options[Game.Random(options.Length)];

                    if (squaresToMove == 0) {
                        int x = Game.Random(2) + 2;

                        switch (x) {
                            case 2:
                                movingDirection = Direction.Left;
                                break;
                            case 3:
                                movingDirection = Direction.Right;
                                break;
                        }

                        state = State.Moving;
                    } else if (movingDirection == Direction.UpperLeft || movingDirection == Direction.UpperRight) {
                        movingDirection = Direction.Up;
                    } else if (movingDirection == Direction.LowerLeft || movingDirection == Direction.LowerRight) {
                        movingDirection = Direction.Down;
                    }

                    // Running collisionAction again, now outside Attacking, checks the new
                    // direction against walls.
                    collisionAction();
                }
            }
        }

        /// <summary>
        /// Also picks the starting horizontal direction. Frames 0 and 1 use pixel columns 224 to
        /// 240 and 240 to 256, with one 16-pixel row chosen by textureValue.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue) {
            int x = Game.Random(2) + 2;

            switch (x) {
                case 2:
                    movingDirection = Direction.Left;
                    break;
                case 3:
                    movingDirection = Direction.Right;
                    break;
            }

            textureOffset = 0;

            for (int i = 0; i < 2; i++) {
                texels[i].s[0] = ((i + 14) * 16.0f) / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16.0f) / Constants.enemyTextureSize.Height;
                texels[i].s[1] = ((i + 14) * 16.0f + 16.0f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16.0f + 16.0f) / Constants.enemyTextureSize.Height;
            }
        }
    }
}
