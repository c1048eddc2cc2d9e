/*
 * Drives a grid-walking enemy. It walks a random number of squares one at a time, pausing between
 * squares, then turns toward its Target and fires three projectiles before walking again. When the
 * square ahead only passes the water check, it pauses and then hops two squares in an arc. move()
 * is a per-frame state machine over State: each phase adds desiredDistance × elapsedTime to
 * distanceMoved and ends once that passes desiredDistance. collisionAction and checkForValidMoves
 * scan the current room's object lists and write collision, squaresToJump and sometimes
 * movingDirection, which move() then reads. updateBoundingBox leaves the box's Y alone during
 * horizontal moves, so a jump's arc does not shift it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Tao.OpenGl;
using Tao.OpenAl;

namespace ST3
{
    /// <summary>
    /// Six-hit enemy whose behaviour lives almost entirely in move(). Walkability checks go through
    /// the room lists reached via Game.currentArea and Game.currentRoom, so they always test the
    /// room that is currently active.
    /// </summary>
    public class SpaceTrooperYellow : Enemy1x2, ITileWalker
    {
        /// <summary>
        /// Current phase of move(); reset puts it back to Moving.
        /// </summary>
        State state;
        /// <summary>
        /// Ground-level Y recorded just before a jump starts. Horizontal jumps restore Location.Y
        /// to it on landing, so the arc leaves no vertical drift.
        /// </summary>
        float startingJumpLocationY;
        /// <summary>
        /// Squares walked or jumped since the last volley. move() compares it with squaresToMove to
        /// decide when to switch to Firing.
        /// </summary>
        int squaresMoved;
        /// <summary>
        /// How many squares the next jump spans: checkForValidMoves sets 1 when plain ground is
        /// ahead and 2 after a successful water scan. Jump speed and arc height both scale with it,
        /// so a two-square jump takes as long as a one-square step.
        /// </summary>
        int squaresToJump = 1;
        /// <summary>
        /// Length of the current walk before the next volley. The initializer draws one value and
        /// reset draws again. After each volley it is redrawn from a weighted table in move().
        /// </summary>
        int squaresToMove = Game.Random(5) + 1;
        /// <summary>
        /// One flag per shot of the three-shot volley, so each shot fires once even though its
        /// distance threshold stays exceeded on later frames. Cleared when the volley ends and in
        /// reset.
        /// </summary>
        bool[] shotFired = new bool[3];

        /// <summary>
        /// Health here matches the 6 that reset restores, so the two values must change together.
        /// </summary>
        public SpaceTrooperYellow(PointF location, TextureValue textureValue, SpriteValue spriteValue)
            : base(location, textureValue, spriteValue)
        {
            Health = 6;
            collisionType = Collision.Enemy_Three_Hearts;
            giveHeart = 0.08f;
            giveStar = 0.2f;
        }

        /// <summary>
        /// Restarts the walk cycle with a fresh squaresToMove draw, no squares counted and no shots
        /// fired.
        /// </summary>
        public override void reset()
        {
            base.reset();
            Health = 6;

            state = State.Moving;
            squaresToMove = Game.Random(5) + 1;

            squaresMoved = 0;
            // Clearing the flags matters if reset happens mid-volley; otherwise the next Firing
            // phase would skip the shots that were already flagged.
            shotFired[0] = shotFired[1] = shotFired[2] = false;

            // Y bounds are written directly because updateBoundingBox skips Y while
            // movingDirection is Left or Right, which could leave a stale height after reset.
            boundingBox.min.Y = (int)(Location.Y + Constants.FLOAT_TO_INT_OFFSET);
            boundingBox.max.Y = (int)(Location.Y + Constants.BOUNDING_BOX_ENEMY_HEIGHT + Constants.FLOAT_TO_INT_OFFSET);
        }

        /// <summary>
        /// Per-frame update. The phase blocks below run in sequence within one frame. A transition
        /// into a later block takes effect in the same frame, while a transition into an earlier
        /// block waits for the next frame.
        /// </summary>
        protected override void move()
        {
            // Hit handling runs every frame, ahead of and regardless of the stall gate below.
            if (hit)
            {
                enemyHit();
            }


            // Nothing below runs until stallTime reaches MAX_STALL_TIME, and none of it runs once
            // Health is 0 or less.
            if (stallTime >= MAX_STALL_TIME && Health > 0)
            {
                // distanceMoved is 0 only on the first frame of a phase, so the square ahead is
                // re-checked once per step rather than every frame.
                if (distanceMoved == 0)
                {
                    collisionAction();
                }

                // Each new walking step draws a random facing. collisionAction runs again only if
                // the facing changed; it may then replace the direction, or switch to
                // StallBeforeJump when the water scan succeeds.
                if (state == State.Moving && distanceMoved == 0)
                {
                    Direction oldDirection = movingDirection;
                    movingDirection = (Direction)Game.Random(4);

                    if (oldDirection != movingDirection)
                    {
                        collisionAction();
                    }
                }

                if (state == State.Firing)
                {
                    // Facing is chosen once, on the first frame of the volley, along the axis with
                    // the larger gap to Target; a tie goes to the horizontal axis. Example:
                    // trooper at (100,100), target at (60,130) gives dx −40 and dy 30. Since 40 <
                    // 30 is false, the x branch runs and the negative dx picks Left. A positive dy
                    // picks Up, so Up points toward larger Y.
                    if (distanceMoved == 0)
                    {
                        float xDifference = Target.Location.X - Location.X;
                        float yDifference = Target.Location.Y - Location.Y;

                        if (Math.Abs(xDifference) < Math.Abs(yDifference))
                        {
                            if (yDifference >= 0)
                            {
                                movingDirection = Direction.Up;
                            }
                            else
                            {
                                movingDirection = Direction.Down;
                            }
                        }
                        else
                        {
                            if (xDifference >= 0)
                            {
                                movingDirection = Direction.Right;
                            }
                            else
                            {
                                movingDirection = Direction.Left;
                            }
                        }
                    }


                    // The volley lasts 1.5 times as long as one step. movementValue 0 keeps the
                    // trooper in place while it fires.
                    distanceMoved += desiredDistance * Game.elapsedTime / 1.5f;
                    movementValue = 0;

                    // Shots fire once distanceMoved passes 8, 16 and 24. The else-if chain fires
                    // at most one shot per frame, so a long frame that skips past two thresholds
                    // delays the second shot to the next frame. All three fire only if
                    // desiredDistance exceeds 24, because the phase ends as soon as distanceMoved
                    // passes it.
                    if (distanceMoved > 8 && !shotFired[0])
                    {
                        // Every projectile spawns at Location plus (8,16). The third argument is
                        // Location minus Target.Location plus (0,8), shifted 32 along the facing:
                        // Left subtracts from X, Right adds to X, Down subtracts from Y and Up
                        // adds to Y. Example facing Left, with the trooper at (100,100) and the
                        // target at (40,100): (100 − 40 − 32, 100 − 100 + 8) = (28, 8).
                        if (movingDirection == Direction.Left)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8 - 32, -Target.Location.Y - 8 + Location.Y + 16), Target));
                        }
                        else if (movingDirection == Direction.Right)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8 + 32, -Target.Location.Y - 8 + Location.Y + 16), Target));
                        }
                        else if (movingDirection == Direction.Down)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8, -Target.Location.Y - 8 + Location.Y + 16 - 32), Target));
                        }
                        else if (movingDirection == Direction.Up)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8, -Target.Location.Y - 8 + Location.Y + 16 + 32), Target));
                        }

                        // Marking the shot here stops it from repeating on every later frame above
                        // the threshold.
                        shotFired[0] = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);                   
                    }
                    else if (distanceMoved > 16 && !shotFired[1])
                    {
                        if (movingDirection == Direction.Left)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8 - 32, -Target.Location.Y - 8 + Location.Y + 16), Target));
                        }
                        else if (movingDirection == Direction.Right)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8 + 32, -Target.Location.Y - 8 + Location.Y + 16), Target));
                        }
                        else if (movingDirection == Direction.Down)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8, -Target.Location.Y - 8 + Location.Y + 16 - 32), Target));
                        }
                        else if (movingDirection == Direction.Up)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8, -Target.Location.Y - 8 + Location.Y + 16 + 32), Target));
                        }

                        shotFired[1] = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);
                    }
                    else if (distanceMoved > 24 && !shotFired[2])
                    {
                        if (movingDirection == Direction.Left)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8 - 32, -Target.Location.Y - 8 + Location.Y + 16), Target));
                        }
                        else if (movingDirection == Direction.Right)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8 + 32, -Target.Location.Y - 8 + Location.Y + 16), Target));
                        }
                        else if (movingDirection == Direction.Down)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8, -Target.Location.Y - 8 + Location.Y + 16 - 32), Target));
                        }
                        else if (movingDirection == Direction.Up)
                        {
                            Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.projectileList.Add(new Projectile(new PointF(Location.X + 8, Location.Y + 16), Projectile.ProjectileType.SpaceTrooperYellow, new PointF(-Target.Location.X - 8 + Location.X + 8, -Target.Location.Y - 8 + Location.Y + 16 + 32), Target));
                        }

                        shotFired[2] = true;
                        Game.audioPlayer.playSFX(AudioPlayer.sfx.trooper_bullet);
                    }

                    // The volley ends once distanceMoved passes desiredDistance. The choices table
                    // weights the next walk: 2 and 3 each come up 3 times in 9, while 1, 4 and 5
                    // come up once each.
                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                        squaresMoved = 0;
                        int[] choices = new int[] { 1, 2, 2, 2, 3, 3, 3, 4, 5 };
                        squaresToMove = choices[Game.Random(choices.Length)];

                        // collisionAction re-checks the square ahead in the Target-facing
                        // direction. The Moving block runs later in this same frame, so walking
                        // resumes without a gap, unless the water scan switches state to
                        // StallBeforeJump, whose block then runs instead.
                        shotFired[0] = shotFired[1] = shotFired[2] = false;
                        state = State.Moving;
                        collisionAction();
                    }
                }

                // One step's worth of pause between squares. movementValue is set, but
                // changeLocation is not called in this block.
                if (state == State.Stall)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1;
                    movementValue = desiredDistance * Game.elapsedTime / 1;

                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                        state = State.Moving;
                    }
                }

                if (state == State.Moving)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1;
                    movementValue = desiredDistance * Game.elapsedTime / 1;


                    // On the frame that completes a step, movementValue is trimmed by the
                    // overshoot so the step totals exactly desiredDistance. Example: with
                    // desiredDistance 32, distanceMoved at 30 and a frame adding 4, distanceMoved
                    // becomes 34 and movementValue becomes 4 − 2 = 2.
                    if (distanceMoved > desiredDistance)
                    {
                        movementValue -= distanceMoved - desiredDistance;
  
                        // A blocked step (collision not None) leaves the trooper in place but
                        // still counts toward squaresMoved below.
                        if (collision == Collision.None)
                        {
                            changeLocation();
                        }

                        distanceMoved = 0;
                        // Rounding with FLOAT_TO_INT_OFFSET followed by snapToGrid puts the
                        // position back on exact values. The adjacency checks compare bounding
                        // boxes at fixed 32 offsets, so they depend on this.
                        Location.X = (int)(Location.X + Constants.FLOAT_TO_INT_OFFSET);
                        Location.Y = (int)(Location.Y + Constants.FLOAT_TO_INT_OFFSET);
                        snapToGrid();

                        // Stall is set first and replaced by Firing once the walk is complete.
                        // Firing then starts on the next frame, because its block has already run
                        // this frame.
                        state = State.Stall;
                        squaresMoved++;

                        if (squaresMoved >= squaresToMove)
                        {
                            state = State.Firing;
                        }
                    }
                    else if (collision == Collision.None)
                    {
                        changeLocation();
                    }
                }

                // Entered from collisionAction after a successful water scan: a pause of one
                // step's duration, then a snap to the grid and a record of the ground Y. Jumping
                // is set and its block runs later in this same frame.
                if (state == State.StallBeforeJump)
                {
                    distanceMoved += desiredDistance * Game.elapsedTime / 1;

                    if (distanceMoved > desiredDistance)
                    {
                        distanceMoved = 0;
                        snapToGrid();
                        startingJumpLocationY = Location.Y;
                        state = State.Jumping;
                    }
                }

                if (state == State.Jumping)        
                {
                    // Speed scales with squaresToJump, so a two-square jump covers twice
                    // desiredDistance in the time of a one-square step.
                    distanceMoved += desiredDistance * squaresToJump * Game.elapsedTime / 1;
                    movementValue = desiredDistance * squaresToJump * Game.elapsedTime / 1;

                    if (distanceMoved > desiredDistance * squaresToJump)
                    {
                        movementValue -= distanceMoved - desiredDistance * squaresToJump;
                        // Unlike Moving, the jump does not consult collision before moving; the
                        // final trimmed movement is always applied.
                        changeLocation();

                        // Horizontal jumps restore the recorded Y, cancelling whatever the rise
                        // and fall left over. Vertical jumps have no arc, so their Y change is the
                        // jump itself.
                        if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                        {
                            Location.Y = startingJumpLocationY;
                        }

                        distanceMoved = 0;
                        Location.X = (int)(Location.X + Constants.FLOAT_TO_INT_OFFSET);
                        Location.Y = (int)(Location.Y + Constants.FLOAT_TO_INT_OFFSET);
                        snapToGrid();

                        // A jump counts as one square toward squaresToMove, even when it crosses
                        // two.
                        state = State.Stall;
                        squaresMoved++;

                        if (squaresMoved >= squaresToMove)
                        {
                            state = State.Firing;
                        }
                    }
                    else
                    {
                        changeLocation();

                        // Arc for horizontal jumps: Y rises by 5 × squaresToJump × elapsedTime per
                        // frame during the first half of the jump distance and falls at the same
                        // rate in the second half. With squaresToJump 2 and elapsedTime 0.5, that
                        // is 5 per frame.
                        if (distanceMoved <= desiredDistance * squaresToJump / 2)
                        {
                            if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                            {
                                Location.Y += 5 * squaresToJump * Game.elapsedTime / 1;
                            }
                        }
                        else if (distanceMoved > desiredDistance * squaresToJump / 2)
                        {
                            if (movingDirection == Direction.Left || movingDirection == Direction.Right)
                            {
                                Location.Y -= 5 * squaresToJump * Game.elapsedTime / 1;
                            }
                        }
                    }
                }

                // Texture offset is (int)movingDirection × 2 for a direction's first frame and +1
                // for its second, matching the 0/2/4/6 that setupTextureCoordinates gives Up,
                // Down, Left and Right. The pre-jump pause holds the second frame and the jump
                // holds the first. The other states switch to the second frame once distanceMoved
                // passes 16.
                if (movingDirection != Direction.None)
                {
                    if (state == State.StallBeforeJump)
                    {
                        textureOffset = (int)movingDirection * 2 + 1;
                    }
                    else if (state == State.Jumping)
                    {
                        textureOffset = (int)movingDirection * 2;
                    }
                    else
                    {
                        if (distanceMoved > 16)
                        {
                            textureOffset = (int)movingDirection * 2 + 1;
                        }
                        else
                        {
                            textureOffset = (int)movingDirection * 2;
                        }
                    }
                }
                else
                {
                    // With no direction, offsets 3 and 2, the same pair setupTextureCoordinates
                    // uses for Down, alternate at the 16 mark.
                    if (distanceMoved > 16)
                    {
                        textureOffset = 3;
                    }
                    else
                    {
                        textureOffset = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether the square one step ahead in movingDirection can be entered, leaving the
        /// answer in collision and sometimes squaresToJump. The object lists are tried in a fixed
        /// order and the method returns at the first object that clears the square, so earlier
        /// lists take precedence. The water scan runs only if no floor object is directly ahead.
        /// </summary>
        public void checkForValidMoves()
        {
            // Starts blocked: the move counts as impossible unless some object clears it.
            collision = Collision.Wall;


            // check ground
            for (int g = 0; g < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; g++)
            {
                // doorCheck depends only on movingDirection and the doors, not on g. A door in the
                // square ahead therefore stops every ground tile from clearing the move, though
                // the later lists can still clear it.
                bool doorCheck = false;
                for (int d = 0; d < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count; d++)
                {
                    switch (movingDirection)
                    {
                        case Direction.Up:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[d].boundingBox, 0, -32))
                            {
                                doorCheck = true;
                            }
                            break;
                        case Direction.Down:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[d].boundingBox, 0, 32))
                            {
                                doorCheck = true;
                            }
                            break;
                        case Direction.Left:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[d].boundingBox, 32, 0))
                            {
                                doorCheck = true;
                            }
                            break;
                        case Direction.Right:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList[d].boundingBox, -32, 0))
                            {
                                doorCheck = true;
                            }
                            break;
                    }
                }

                if (doorCheck == false)
                {
                    switch (movingDirection)
                    {
                        case Direction.Up:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[g].boundingBox, 0, -32))
                            {
                                collision = Collision.None;
                            }
                            break;
                        case Direction.Down:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[g].boundingBox, 0, 32))
                            {
                                collision = Collision.None;
                            }
                            break;
                        case Direction.Left:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[g].boundingBox, 32, 0))
                            {
                                collision = Collision.None;
                            }
                            break;
                        case Direction.Right:
                            if (boundingBox.Equals(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[g].boundingBox, -32, 0))
                            {
                                collision = Collision.None;
                            }
                            break;
                    }

                    // Only this ground path and the water path write squaresToJump. Returns
                    // through the other floor lists below leave it at its previous value.
                    if (collision != Collision.Wall)
                    {
                        squaresToJump = 1;
                        return;
                    }
                }
            }

            // check tile
            for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; t++)
            {
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[t]))
                {
                    return;
                }
            }

            // check trigger step
            for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; t++)
            {
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[t]))
                {
                    return;
                }
            }

            // check trigger switch
            for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; t++)
            {
                // Trigger switches and triggered tiles count as floor only while Enabled, and
                // sinking tiles only before they are triggered. The water scan repeats the same
                // filters.
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[t].Enabled)
                {
                    if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[t]))
                    {
                        return;
                    }
                }
            }

            // check sinking tile
            for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; t++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[t].triggered == false)
                {
                    if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[t]))
                    {
                        return;
                    }
                }      
            }

            // check light switch
            for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; t++)
            {
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[t]))
                {
                    return;
                }    
            }

            // check triggered tile
            for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; t++)
            {
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[t].Enabled)
                {
                    if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[t]))
                    {
                        return;
                    }
                }              
            }

            // check invisible tile
            for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; t++)
            {
                if (CheckIfNextToTile(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[t]))
                {
                    return;
                }
            }
            

            // check water
            for (int w = 0; w < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList.Count; w++)
            {
                // ensure space has tile
                for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList.Count; t++)
                {
                    // For each water object, CheckForValidTileMove is run against every floor
                    // list. Whatever it leaves in collision is judged after all the lists for that
                    // water object have been scanned.
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[w], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.tileList[t]);
                }

                // Ground in this scan is not filtered by the door check used in the first loop.
                for (int g = 0; g < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList.Count; g++)
                {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[w], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.groundList[g]);
                }

                for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList.Count; t++)
                {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[w], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerStepList[t]);
                }

                for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList.Count; t++)
                {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[t].Enabled)
                    {
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[w], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggerSwitchList[t]);
                    }
                }

                for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList.Count; t++)
                {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[t].triggered == false)
                    {
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[w], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.sinkingTileList[t]);
                    }
                }

                for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count; t++)
                {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[w], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList[t]);
                }

                for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList.Count; t++)
                {
                    if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[t].Enabled)
                    {
                        CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[w], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.triggeredTileList[t]);
                    }
                }

                for (int t = 0; t < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList.Count; t++)
                {
                    CheckForValidTileMove(Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.waterList[w], Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.invisibleTileList[t]);
                }

                // the space has to have a tile
                if (collision != Collision.Wall)
                {
                    // A non-Wall result after one water object's scan permits a two-square jump.
                    // If every water object leaves Wall, or there is no water, the method ends
                    // with collision still Wall.
                    squaresToJump = 2;
                    return;
                }
            }

            
        }

        /// <summary>
        /// Tests whether tileObject sits on the square one step ahead in movingDirection and, if
        /// so, sets collision to None. checkForValidMoves reaches this call only while collision is
        /// still Wall, so the result reflects this object alone. With Direction.None no case
        /// matches and the result is false.
        /// </summary>
        private bool CheckIfNextToTile(STObject tileObject)
        {
            switch (movingDirection)
            {
                case Direction.Up:
                    if (boundingBox.Equals(tileObject.boundingBox, 0, -32))
                    {
                        collision = Collision.None;
                    }
                    break;
                case Direction.Down:
                    if (boundingBox.Equals(tileObject.boundingBox, 0, 32))
                    {
                        collision = Collision.None;
                    }
                    break;
                case Direction.Left:
                    if (boundingBox.Equals(tileObject.boundingBox, 32, 0))
                    {
                        collision = Collision.None;
                    }
                    break;
                case Direction.Right:
                    if (boundingBox.Equals(tileObject.boundingBox, -32, 0))
                    {
                        collision = Collision.None;
                    }
                    break;
            }

            if (collision == Collision.None)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Re-evaluates the square ahead. If the scan ends with Water, a jump is scheduled. If it
        /// ends with anything else other than None, other directions are tried in random order
        /// until one is clear or none remain.
        /// </summary>
        protected override void collisionAction()
        {
            checkForValidMoves();

            // if there is water next to it
            if (collision == Collision.Water)
            {
                // Water keeps the current direction and starts the pre-jump pause. This applies
                // only to the first check: directions tried in the retry loop below are discarded
                // on any result other than None, Water included.
                state = State.StallBeforeJump;
            }

            // handle picking a new direction
            if (collision != Collision.None && collision != Collision.Water)
            {
                // make a list of directions to try
                List<Direction> untriedDirections = new List<Direction>();

                // The current direction is left out because it was just found blocked.
                for (int d = 0; d < Constants.FOUR_DIRECTIONS; d++)
                {
                    if (d != (int)movingDirection)
                    {
                        untriedDirections.Add((Direction)d);
                    }
                }

                // The first alternative is drawn at random and checked straight away; the loop
                // then runs only if it also failed.
                int directionIndex = Game.Random(untriedDirections.Count);
                movingDirection = untriedDirections[directionIndex];
                checkForValidMoves();

                while (collision != Collision.None && untriedDirections.Count != 0)
                {
                    // remove the direction from the list
                    untriedDirections[directionIndex] = untriedDirections[untriedDirections.Count - 1];
                    // The tried entry is overwritten by the last entry and the last slot is
                    // removed, an O(1) removal that ignores order. directionIndex must still point
                    // at the tried entry here, so it is redrawn only after the removal.
                    untriedDirections.RemoveAt(untriedDirections.Count - 1);

                    if (untriedDirections.Count != 0)
                    {
                        // try the next direction
                        directionIndex = Game.Random(untriedDirections.Count);
                        movingDirection = untriedDirections[directionIndex];
                        checkForValidMoves();
                    }
                    else
                    {
                        // No alternative worked. Direction None makes Moving stand still through
                        // its step and makes texture selection fall back to offsets 2 and 3.
                        movingDirection = Direction.None;
                    }
                }
            }
        }

        /// <summary>
        /// Picks a random starting facing with textureOffset equal to the direction × 2, then fills
        /// texels for eight frames side by side in one row of the enemy texture.
        /// </summary>
        protected override void setupTextureCoordinates(TextureValue textureValue)       
        {
            // starting direction is random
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

            // set up the texels array
            for (int i = 0; i < 8; i++)
            {
                // Frame i spans s from i·16/W to (i+1)·16/W, with W the enemyTextureSize width;
                // for example, frame 3 covers 48/W to 64/W. t starts textureValue × 16 below the
                // full height H and extends 32 upward, giving a 16 by 32 frame.
                texels[i].s[0] = i * 16f / Constants.enemyTextureSize.Width;
                texels[i].t[0] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f) / Constants.enemyTextureSize.Height;

                texels[i].s[1] = (i * 16f + 16f) / Constants.enemyTextureSize.Width;
                texels[i].t[1] = (Constants.enemyTextureSize.Height - (int)textureValue * 16f + 32f) / Constants.enemyTextureSize.Height;
            }
        }

        /// <summary>
        /// X bounds always follow Location. Y bounds are left alone while moving Left or Right, so
        /// the arc of a horizontal jump does not lift the box off its row; reset sets Y directly
        /// for the same reason.
        /// </summary>
        public override void updateBoundingBox()
        {
            boundingBox.min.X = (int)(Location.X + Constants.FLOAT_TO_INT_OFFSET);
            boundingBox.max.X = (int)(Location.X + Constants.BOUNDING_BOX_ENEMY_WIDTH + Constants.FLOAT_TO_INT_OFFSET);

            if (movingDirection != Direction.Left && movingDirection != Direction.Right)
            {
                boundingBox.min.Y = (int)(Location.Y + Constants.FLOAT_TO_INT_OFFSET);
                boundingBox.max.Y = (int)(Location.Y + Constants.BOUNDING_BOX_ENEMY_HEIGHT + Constants.FLOAT_TO_INT_OFFSET);
            }
        }

        /// <summary>
        /// Phases of move(): Moving and Stall alternate until squaresToMove squares are done, then
        /// Firing leads back to Moving. A successful water scan inserts StallBeforeJump and then
        /// Jumping, which lands in Stall or Firing just like a walked step.
        /// </summary>
        public enum State
        {
            Moving, Stall, StallBeforeJump, Jumping, Firing
        };

    }
}
