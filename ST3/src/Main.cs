/*
 * Runs the per-frame game logic for the dungeon, overworld and village modes, sharing all state
 * through the static Game, InventoryManager and WeaponManager members. In a dungeon,
 * SetupTransitioning watches for an idle player on a room edge and either sets
 * Game.roomTransitioning or leaves the dungeon through PerformDungeonTrigger. RoomIsTransitioning
 * consumes that flag by scrolling both rooms and then swapping in the new room.
 * RoomIsNotTransitioning does nothing while that flag or a camera pan is active; otherwise it
 * handles drawing, input, collisions, attacks, jumps and death. ResetDungeon and ResetGameInfo
 * restore state after a room change or a death, and OverworldLogic hands control between subC and
 * mikeOW, falling back to VillageLogic for walking.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Tao.OpenAl;
using Tao.OpenGl;

namespace ST3
{
    public partial class Main : Form
    {
        /// <summary>
        /// Jump button state from the previous VillageLogic frame, so a jump fires only on the
        /// frame the button goes down.
        /// </summary>
        public bool lastJumpPressed;
        public Mike mike;
        public Mica mica;
        /// <summary>
        /// Driven by OverworldLogic while Game.inControl refers to it; its onDock flag and location
        /// decide when mikeOW is carried along or allowed to step off.
        /// </summary>
        public SubC subC;
        public MikeOW mikeOW;
        public Display display;
        public Font font;
        public int tick;
        public int oldTick;
        private Thread musicThread;
        private IContainer components;
         
        /// <summary>
        /// Starts a room scroll only when the active player stands still (not jumping, no moving
        /// direction) with its bounding box exactly on an edge coordinate: max.Y 455 gives Up,
        /// max.Y 135 gives Down, max.X 31 gives Left, and max.X of Width*32-1 gives Right. The
        /// comparisons use exact equality, so a box that ends a fraction off these values starts
        /// nothing.
        /// </summary>
        private void SetupTransitioning()
        {
          // No room change can begin while a spiked shoe attack is running.
          if (WeaponManager.SpikedShoeAttack)
            return;
          // In an area that uses both Mike and Mica, edges are ignored while Mica is the active
          // player.
          if (Game.ActivePlayer == Game.mica && Game.areas[Game.currentArea].areaProperties.PlayerCharacter == Area.PlayerCharacterType.MikeAndMica)
            return;
          if (!Game.roomTransitioning && !Game.ActivePlayer.isJumping && Game.ActivePlayer.movingDirection == Direction.None)
          {
            if (Game.ActivePlayer.boundingBox.max.Y == 455.0)
            {
              // The exit check runs only after an area trigger has been recorded. If the current
              // room is the area's starting room and its neighbour in this direction is the room
              // itself, leaving through this edge leaves the dungeon instead of scrolling.
              if (Game.lastAreaTriggered != null)
              {
                if (Game.areas[Game.currentArea].StartingRoomIndex == Game.currentRoom && Game.areas[Game.currentArea].StartingRoomIndex == Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up)
                {
                  // PerformDungeonTrigger sets Game.areaTriggerEntered, so this guard stops the
                  // trigger from firing again on later frames while the player still stands on the
                  // edge.
                  if (Game.areaTriggerEntered == null)
                    ST3.Main.PerformDungeonTrigger(true);
                  // Returns even when a trigger is already pending, so no scroll starts into the
                  // self-referencing neighbour.
                  return;
                }
                // Same test for the ending room; passing false makes PerformDungeonTrigger mark
                // the area completed.
                if (Game.areas[Game.currentArea].EndingRoomIndex == Game.currentRoom && Game.areas[Game.currentArea].EndingRoomIndex == Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up)
                {
                  if (Game.areaTriggerEntered == null)
                    ST3.Main.PerformDungeonTrigger(false);
                  return;
                }
              }
              // These two values are all RoomIsTransitioning needs to begin scrolling on the next
              // call.
              Game.roomTransitioning = true;
              Game.roomTransitioningDirection = Direction.Up;
            }
            else if (Game.ActivePlayer.boundingBox.max.Y == 135.0)
            {
              if (Game.lastAreaTriggered != null)
              {
                if (Game.areas[Game.currentArea].StartingRoomIndex == Game.currentRoom && Game.areas[Game.currentArea].StartingRoomIndex == Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down)
                {
                  if (Game.areaTriggerEntered == null)
                    ST3.Main.PerformDungeonTrigger(true);
                  return;
                }
                if (Game.areas[Game.currentArea].EndingRoomIndex == Game.currentRoom && Game.areas[Game.currentArea].EndingRoomIndex == Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down)
                {
                  if (Game.areaTriggerEntered == null)
                    ST3.Main.PerformDungeonTrigger(false);
                  return;
                }
              }
              Game.roomTransitioning = true;
              Game.roomTransitioningDirection = Direction.Down;
            }
            else if (Game.ActivePlayer.boundingBox.max.X == 31.0)
            {
              if (Game.lastAreaTriggered != null)
              {
                if (Game.areas[Game.currentArea].StartingRoomIndex == Game.currentRoom && Game.areas[Game.currentArea].StartingRoomIndex == Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left)
                {
                  if (Game.areaTriggerEntered == null)
                    ST3.Main.PerformDungeonTrigger(true);
                  return;
                }
                if (Game.areas[Game.currentArea].EndingRoomIndex == Game.currentRoom && Game.areas[Game.currentArea].EndingRoomIndex == Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left)
                {
                  if (Game.areaTriggerEntered == null)
                    ST3.Main.PerformDungeonTrigger(false);
                  return;
                }
              }
              Game.roomTransitioning = true;
              Game.roomTransitioningDirection = Direction.Left;
            }
            else
            {
              // The right edge depends on room width: if Width converts to 16 the player must sit
              // at max.X 511; any other X leaves the method without a transition.
              if (Game.ActivePlayer.boundingBox.max.X != ((int) Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width * 32 - 1))
                return;
              if (Game.lastAreaTriggered != null)
              {
                if (Game.areas[Game.currentArea].StartingRoomIndex == Game.currentRoom && Game.areas[Game.currentArea].StartingRoomIndex == Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right)
                {
                  if (Game.areaTriggerEntered == null)
                    ST3.Main.PerformDungeonTrigger(true);
                  return;
                }
                if (Game.areas[Game.currentArea].EndingRoomIndex == Game.currentRoom && Game.areas[Game.currentArea].EndingRoomIndex == Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right)
                {
                  if (Game.areaTriggerEntered == null)
                    ST3.Main.PerformDungeonTrigger(false);
                  return;
                }
              }
              Game.roomTransitioning = true;
              Game.roomTransitioningDirection = Direction.Right;
            }
          }
        }
 
        /// <summary>
        /// Advances a scroll started by SetupTransitioning. Each frame adds
        /// transitionLength*elapsedTime/5 to roomTransitionDistance, so every direction finishes
        /// after elapsedTime has summed to 5. For example, with elapsedTime 0.05 a horizontal
        /// scroll gains 5.12 per frame and ends after 100 frames. Over the same span the player is
        /// shifted by transitionLength minus 96 (or minus 128 for Down). Once the distance reaches
        /// the length, the new room is made current.
        /// </summary>
        private void RoomIsTransitioning()
        {
          if (!Game.roomTransitioning)
            return;
          // Any direction other than the four cardinal ones leaves the length at 0, so the
          // distance test fails at once and the completion branch runs on the first call.
          int transitionLength = 0;
          switch (Game.roomTransitioningDirection)
          {
            case Direction.Up:
            case Direction.Down:
              transitionLength = 384;
              break;
            case Direction.Left:
            case Direction.Right:
              transitionLength = 512;
              break;
          }
          if (Game.roomTransitionDistance < transitionLength)
          {
            switch (Game.roomTransitioningDirection)
            {
              case Direction.Up:
                // In each case the two offsets passed to RenderTransition stay exactly
                // transitionLength apart, so the current room and the adjacent room scroll
                // together.
                Game.roomTransitionDistance += (float) transitionLength * Game.elapsedTime / 5f;
                // Vertical scrolls always show fixed frames 24 or 25; horizontal scrolls set 26 or
                // 27 only outside stencil mode, where the walk cycle below is used instead.
                Game.ActivePlayer.textureOffset = 24;
                Game.ActivePlayer.Location.Y -= (float) (transitionLength - 96) * Game.elapsedTime / 5f;
                RenderTransition(0.0f, -Game.roomTransitionDistance, 0.0f, (float) transitionLength - Game.roomTransitionDistance, Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up);
                break;
              case Direction.Down:
                Game.roomTransitionDistance += (float) transitionLength * Game.elapsedTime / 5f;
                Game.ActivePlayer.textureOffset = 25;
                Game.ActivePlayer.Location.Y += (float) (transitionLength - 128) * Game.elapsedTime / 5f;
                RenderTransition(0.0f, Game.roomTransitionDistance, 0.0f, Game.roomTransitionDistance - (float) transitionLength, Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down);
                break;
              case Direction.Left:
                Game.roomTransitionDistance += (float) transitionLength * Game.elapsedTime / 5f;
                if (!Game.stencilMode)
                  Game.ActivePlayer.textureOffset = 26;
                Game.ActivePlayer.Location.X += (float) (transitionLength - 96) * Game.elapsedTime / 5f;
                // Only horizontal scrolls add to this total, which the stencil-mode walk cycle
                // reads, so vertical scrolls never advance that cycle.
                Game.roomTransitionDistanceMoved += Math.Abs((float) (transitionLength - 96) * Game.elapsedTime / 5f);
                // A wide left neighbour is drawn a further 512 to the left than a normal-width
                // one.
                if (Game.areas[Game.currentArea].rooms[Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Normal)
                {
                  RenderTransition(Game.roomTransitionDistance, 0.0f, Game.roomTransitionDistance - (float) transitionLength, 0.0f, Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left);
                  break;
                }
                RenderTransition(Game.roomTransitionDistance, 0.0f, Game.roomTransitionDistance - (float) transitionLength - 512f, 0.0f, Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left);
                break;
              case Direction.Right:
                // roomTransitionDistance is 0 only before the first increment, so leaving a wide
                // room to the right pulls the player back by 512 exactly once per scroll.
                if (Game.roomTransitionDistance == 0.0 && Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide)
                  Game.ActivePlayer.Location.X -= 512f;
                Game.roomTransitionDistance += (float) transitionLength * Game.elapsedTime / 5f;
                if (!Game.stencilMode)
                  Game.ActivePlayer.textureOffset = 27;
                Game.ActivePlayer.Location.X -= (float) (transitionLength - 96) * Game.elapsedTime / 5f;
                Game.roomTransitionDistanceMoved += Math.Abs((float) (transitionLength - 96) * Game.elapsedTime / 5f);
                if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Normal)
                {
                  RenderTransition(-Game.roomTransitionDistance, 0.0f, (float) transitionLength - Game.roomTransitionDistance, 0.0f, Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right);
                  break;
                }
                RenderTransition(-Game.roomTransitionDistance - 512f, 0.0f, (float) transitionLength - Game.roomTransitionDistance, 0.0f, Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right);
                break;
            }
            if (Game.stencilMode)
            {
              // Picks the walk frame from the distance walked: up to 24 uses the base frame
              // FacingDirection*3, up to 48 uses +1, up to 72 uses +2, and beyond that +1 again.
              // The counter wraps to 0 after 96. For example, a FacingDirection value of 2 at 30
              // units walked gives frame 7.
              if (Game.roomTransitionDistanceMoved <= 24.0)
                Game.ActivePlayer.textureOffset = ((int) Game.ActivePlayer.FacingDirection) * 3;
              else if (Game.roomTransitionDistanceMoved > 24.0 && Game.roomTransitionDistanceMoved <= 48.0)
                Game.ActivePlayer.textureOffset = ((int) Game.ActivePlayer.FacingDirection) * 3 + 1;
              else if (Game.roomTransitionDistanceMoved > 48.0 && Game.roomTransitionDistanceMoved <= 72.0)
                Game.ActivePlayer.textureOffset = ((int) Game.ActivePlayer.FacingDirection) * 3 + 2;
              else
                Game.ActivePlayer.textureOffset = ((int) Game.ActivePlayer.FacingDirection) * 3 + 1;
              if (Game.roomTransitionDistanceMoved > 96.0)
                Game.roomTransitionDistanceMoved = 0.0f;
            }
          }
          else
          {
            // Lights are switched back on for the room being left, while Game.currentRoom still
            // points at it.
            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Dark || Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count > 0)
              LightSwitch.turnOnLights();
            // Runs before currentRoom changes, so with health left it resets the room being left
            // rather than the one being entered.
            ST3.Main.ResetDungeon();
            switch (Game.roomTransitioningDirection)
            {
              case Direction.Up:
                Game.ActivePlayer.textureOffset = 0;
                // Fixed entry coordinates put the player just inside the opposite edge of the new
                // room, clear of the edge values that SetupTransitioning tests.
                Game.ActivePlayer.Location.Y = 136f;
                Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up;
                break;
              case Direction.Down:
                Game.ActivePlayer.textureOffset = 3;
                Game.ActivePlayer.Location.Y = 360f;
                Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down;
                break;
              case Direction.Left:
                Game.ActivePlayer.textureOffset = 6;
                // currentRoom is switched before X is computed so the width comes from the entered
                // room. For example, a width converting to 16 places the player at X 416.
                Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left;
                Game.ActivePlayer.Location.X = (float) ((int) Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width * 32 - 96);
                break;
              case Direction.Right:
                Game.ActivePlayer.textureOffset = 9;
                Game.ActivePlayer.Location.X = 64f;
                Game.currentRoom = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right;
                break;
            }
            Game.ActivePlayer.updateBoundingBox();
            // Every room change removes the anklet state from the active player.
            Game.ActivePlayer.isWearingAnklet = false;
            Game.ActivePlayer.UpdateTexture();
            // Entering a checkpoint room makes it the place ResetDungeon returns to after a death.
            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Checkpoint)
              Game.lastCheckpoint = Game.currentRoom;
            Game.changeMusic = Game.ChangeMusic.RoomChange;
            // Clearing the flag and both distances lets SetupTransitioning start the next scroll
            // and makes the next scroll begin at 0.
            Game.roomTransitioning = false;
            Game.roomTransitionDistance = 0.0f;
            Game.roomTransitionDistanceMoved = 0.0f;
            Game.currentTexture = (uint) Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.TileSet;
            // Darkness is applied for the entered room after the lights of the old room were
            // restored above.
            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Dark || Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count > 0)
              LightSwitch.triggerDark();
            // The door sound plays only when the entered room contains at least one door.
            if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.doorList.Count <= 0)
              return;
            Game.audioPlayer.playSFX(AudioPlayer.sfx.door_sound);
          }
        }
        
        /// <summary>
        /// Normal dungeon frame. If a camera pan is running it draws the pan and skips everything
        /// else. Otherwise it draws the room, turns directional input into facing and movement, and
        /// runs collisions, attacks, jumps and item pickup in a fixed order. Death handling
        /// replaces all of this once health reaches zero.
        /// </summary>
        private void RoomIsNotTransitioning()
        {
          if (Game.IsCameraTransitioning)
          {
            Game.CameraTransitionElapsedTime += Game.elapsedTimeMilliseconds;
            // Pan position grows linearly with time. For example, with an initial X of 0, a
            // distance of 512, a total time of 1000 and 250 elapsed, progress is 0.25, X is 128
            // and the scene is translated by -128.
            float progress = Game.CameraTransitionElapsedTime / Game.CameraTransitionTime;
            if (progress < 1.0)
            {
              Gl.glPushMatrix();
              float x = progress * Game.CameraTransitionDistance + Game.CameraInitialXLocation;
              Gl.glTranslatef(x * -1f, 0.0f, 0.0f);
              Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.draw(Game.currentRoom);
              Game.areas[Game.currentArea].rooms[Game.currentRoom].items.draw();
              Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.nextFrame();
            }
            else
            {
              // On the frame the pan ends nothing is drawn here; normal logic resumes on the
              // following frame.
              Game.IsCameraTransitioning = false;
              Game.CameraTransitionElapsedTime = 0.0f;
            }
          }
          // While either a pan or a room scroll is active, no input, collision or combat logic
          // runs.
          if (Game.IsCameraTransitioning || Game.roomTransitioning)
            return;
          // In a wide room the view follows the player between X 224 and 736 and is clamped
          // outside that range. For example, X 500 translates by -276, X below 224 leaves the view
          // unshifted, and X above 736 holds it at -512.
          if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide)
          {
            Gl.glPushMatrix();
            if (Game.ActivePlayer.Location.X >= 224.0 && Game.ActivePlayer.Location.X <= 736.0)
            {
              float x = Game.ActivePlayer.Location.X - 224f;
              Gl.glTranslatef(x * -1f, 0.0f, 0.0f);
            }
            else if (Game.ActivePlayer.Location.X > 736.0)
              Gl.glTranslatef(-512f, 0.0f, 0.0f);
          }
          Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.draw(Game.currentRoom);
          Game.areas[Game.currentArea].rooms[Game.currentRoom].items.draw();
          // The shadow is drawn only while airborne in the middle of a jump or during a spiked
          // shoe attack.
          if (Game.ActivePlayer.midjump || WeaponManager.SpikedShoeAttack)
            Game.ActivePlayer.shadow.draw();
          Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.nextFrame();
          if (Game.explodingWalls.Count > 0)
            TriggerActions.wallExplosionTriggerAction();
          if (InventoryManager.Health > 0.0)
          {
            if (!Game.ActivePlayer.isAttacking && !Game.ActivePlayer.isFrozen)
            {
              // Only exact single-mask matches change facing; any other combination of directions
              // keeps the previous facing.
              if (ST3.Main.controls.directionsPressed == Controller.Masks.Up)
                Game.ActivePlayer.FacingDirection = Direction.Up;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Down)
                Game.ActivePlayer.FacingDirection = Direction.Down;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Left)
                Game.ActivePlayer.FacingDirection = Direction.Left;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Right)
                Game.ActivePlayer.FacingDirection = Direction.Right;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.UpperLeft)
                Game.ActivePlayer.FacingDirection = Direction.UpperLeft;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.UpperRight)
                Game.ActivePlayer.FacingDirection = Direction.UpperRight;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.LowerLeft)
                Game.ActivePlayer.FacingDirection = Direction.LowerLeft;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.LowerRight)
                Game.ActivePlayer.FacingDirection = Direction.LowerRight;
            }
            // A new movement starts only when no movement flag is set. Each player first stands in
            // its base frame while stallTime climbs to 0.4 of elapsed time. Only when the active
            // player's stall is complete does flags.moving become true, so a tap shorter than the
            // stall turns the player without moving it.
            if (Game.ActivePlayer.isMoving && !Game.flags.moving && (!Game.ActivePlayer.isAttacking && !Game.ActivePlayer.isFrozen))
            {
              if (ST3.Main.controls.directionsPressed == Controller.Masks.Up)
                Game.ActivePlayer.movingDirection = Direction.Up;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Down)
                Game.ActivePlayer.movingDirection = Direction.Down;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Left)
                Game.ActivePlayer.movingDirection = Direction.Left;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Right)
                Game.ActivePlayer.movingDirection = Direction.Right;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.UpperLeft)
                Game.ActivePlayer.movingDirection = Direction.UpperLeft;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.UpperRight)
                Game.ActivePlayer.movingDirection = Direction.UpperRight;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.LowerLeft)
                Game.ActivePlayer.movingDirection = Direction.LowerLeft;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.LowerRight)
                Game.ActivePlayer.movingDirection = Direction.LowerRight;
              foreach (Player player in Game.AllPlayers)
              {
                if (player.stallTime < 0.4f)
                {
                  player.stallTime += Game.elapsedTime;
                  if (!player.isFrozen)
                    player.textureOffset = ((int) player.FacingDirection) * 3;
                }
                else if (player == Game.ActivePlayer)
                  Game.flags.moving = true;
              }
            }
            // Jump and attack directions are latched from the facing at the moment the action
            // starts and do not follow later input.
            if (Game.ActivePlayer.isJumping && !Game.flags.jumping && !Game.ActivePlayer.isAttacking)
            {
              Game.ActivePlayer.jumpingDirection = Game.ActivePlayer.FacingDirection;
              Game.flags.jumping = true;
            }
            if (Game.ActivePlayer.isAttacking && !Game.flags.attacking)
            {
              Game.ActivePlayer.attackingDirection = Game.ActivePlayer.FacingDirection;
              Game.flags.attacking = true;
            }
            InventoryManager.UpdateLowHealthTimer();
            if (!Game.isPaused && !WeaponManager.SpikedShoeAttack)
            {
              // InventoryManager.Update can change the active player. When it does, the rest of
              // this frame is skipped so the logic below never runs for a player that just became
              // active.
              Player activePlayer = Game.ActivePlayer;
              InventoryManager.Update();
              foreach (Player player in Game.AllPlayers)
                player.updateFrozenAndFlashTimes();
              if (activePlayer != Game.ActivePlayer)
                return;
              // Object collisions are checked when the player is between steps or on the frame
              // after a jump ends; previousFrameJumping is recorded below, before jump() may clear
              // the jumping flag.
              if (Game.ActivePlayer.distanceMoved == 0.0 || Game.flags.previousFrameJumping && !Game.flags.jumping)
                Game.ActivePlayer.checkForObjectCollisions();
              bool toggleTriggered = false;
              // Queued character toggles fire only while the player is stationary and the matching
              // toggle weapon is selected, by simulating an attack press. Both queues are cleared
              // on any stationary frame, so a toggle whose weapon is not selected is dropped.
              if (Game.ActivePlayer.distanceMoved == 0.0)
              {
                if (Game.MicaToggleQueued && InventoryManager.Weapons[InventoryManager.WeaponSelected] == WeaponType.MicaToggle)
                {
                  Game.ActivePlayer.isAttacking = true;
                  ST3.Main.controls.attackPressed = true;
                  toggleTriggered = true;
                }
                else if (Game.MikeToggleQueued && InventoryManager.Weapons[InventoryManager.WeaponSelected] == WeaponType.MikeToggle)
                {
                  Game.ActivePlayer.isAttacking = true;
                  ST3.Main.controls.attackPressed = true;
                  toggleTriggered = true;
                }
                Game.MicaToggleQueued = false;
                Game.MikeToggleQueued = false;
              }
              // Standing on water or quicksand runs only the drowning logic for this frame.
              if (Game.ActivePlayer.onWater || Game.ActivePlayer.onQuicksand)
              {
                Game.ActivePlayer.drown();
              }
              else
              {
                // Gameplay waits until the fade timer reaches 6; PerformDungeonTrigger resets the
                // timer to 0, which holds this block back during the fade.
                if (Game.fadeTime >= 6.0)
                {
                  if (!Game.flags.jumping)
                    Game.ActivePlayer.checkForEnemyCollisions();
                  // In an area that uses both characters, Mike still takes enemy hits while Mica
                  // is being played.
                  if (Game.ActivePlayer == Game.mica && Game.areas[Game.currentArea].areaProperties.PlayerCharacter == Area.PlayerCharacterType.MikeAndMica)
                    Game.mike.checkForEnemyCollisions();
                  if (Game.flags.attacking)
                    Game.ActivePlayer.attack();
                  WeaponManager.Update();
                  // Because of operator precedence, stencil mode calls move() regardless of the
                  // jump, attack, freeze, fade and toggle conditions.
                  if (Game.flags.moving && !Game.flags.jumping && (!Game.flags.attacking && !Game.ActivePlayer.isFrozen) && Game.fadeTime >= Game.fadeLength && !toggleTriggered || Game.stencilMode)
                    Game.ActivePlayer.move();
                  Game.flags.previousFrameJumping = Game.flags.jumping;
                  if (Game.flags.jumping && !Game.stencilMode)
                  {
                    // With no direction held the jump is made in place with collision cleared;
                    // otherwise it goes toward the facing. The saved direction is restored while
                    // the jump continues or for a standing jump.
                    Direction movingDirection = Game.ActivePlayer.movingDirection;
                    if ((int) ST3.Main.controls.directionsPressed == 0)
                    {
                      Game.ActivePlayer.movingDirection = Direction.None;
                      Game.ActivePlayer.collision = Collision.None;
                    }
                    else
                      Game.ActivePlayer.movingDirection = Game.ActivePlayer.FacingDirection;
                    Game.ActivePlayer.jump();
                    if (Game.flags.jumping || Game.ActivePlayer.jumpType == JumpType.Standing)
                      Game.ActivePlayer.movingDirection = movingDirection;
                  }
                  // The bounding box is refreshed after moving and jumping so item collisions use
                  // this frame's position.
                  Game.ActivePlayer.updateLostWeapons();
                  Game.ActivePlayer.updateBoundingBox();
                  Game.ActivePlayer.checkForItemCollisions();
                }
              }
            }
            else
            {
              // When paused, nothing runs unless a spiked shoe attack is active, and in that case
              // only attack() runs.
              if (!WeaponManager.SpikedShoeAttack)
                return;
              Game.ActivePlayer.attack();
            }
          }
          else
          {
            // Death music is requested only if it is not already playing, so repeated death frames
            // do not keep restarting it.
            if (Game.currentMusicPlaying != AudioPlayer.music.death)
              Game.changeMusic = Game.ChangeMusic.DeathMusic;
            foreach (Player player in Game.AllPlayers)
              player.death();
          }
        }

        /// <summary>
        /// With health left it only re-selects the area's active player and resets the current
        /// room. After a death it takes a life (never below zero) and resets every room in the
        /// area. It then returns to the last checkpoint room, resets all players and reloads game
        /// info with music.
        /// </summary>
        private static void ResetDungeon()
        {
          if (InventoryManager.Health > 0.0)
          {
            Game.areas[Game.currentArea].SetActivePlayer();
            Game.areas[Game.currentArea].rooms[Game.currentRoom].reset();
          }
          else
          {
            if (InventoryManager.LivesRemaining > 0)
              --InventoryManager.LivesRemaining;
            Game.currentRoom = 0;
            // currentRoom is used as the loop counter, so it briefly holds every room index and
            // ends one past the last. It must be reassigned before any room lookup.
            while (Game.currentRoom < Game.areas[Game.currentArea].rooms.Count)
            {
              Game.areas[Game.currentArea].rooms[Game.currentRoom].reset();
              ++Game.currentRoom;
            }
            Game.currentRoom = Game.lastCheckpoint;
            foreach (Player player in Game.AllPlayers)
              player.reset();
            ST3.Main.ResetGameInfo(false);
          }
        }

        /// <summary>
        /// Clears the per-frame action flags, elapsed time and stencil mode, resets the inventory
        /// and weapons, and reloads the tileset and darkness for the current room. Unless
        /// ignoreMusic is set it then picks a track: the room's music in a dungeon, the subC track
        /// on the overworld, and the room's village music for any other state.
        /// </summary>
        private static void ResetGameInfo(bool ignoreMusic)
        {
          Game.areas[Game.currentArea].SetActivePlayer();
          Game.elapsedTime = 0.0f;
          Game.flags.attacking = false;
          Game.flags.jumping = false;
          Game.flags.moving = false;
          Game.flags.previousFrameJumping = false;
          Game.stencilMode = false;
          InventoryManager.Reset();
          WeaponManager.Reset();
          Game.currentTexture = (uint) Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.TileSet;
          if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Dark || Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count > 0)
            LightSwitch.triggerDark();
          if (ignoreMusic)
            return;
          if (Game.gameState == GameState.Dungeon)
            Game.currentMusicPlaying = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Music;
          else if (Game.gameState == GameState.Overworld)
            Game.currentMusicPlaying = AudioPlayer.music.subC;
          else
            Game.currentMusicPlaying = Game.areas[Game.currentArea].rooms[Game.currentRoom].villageProperties.Music;
          Game.audioPlayer.playMusic(Game.currentMusicPlaying);
        }
                
        /// <summary>
        /// While subC sits on a dock at exactly mikeOW's location, control goes to subC and, after
        /// 0.75 of elapsed time, each frame tests whether directional input would carry mikeOW onto
        /// ground. If it would, mikeOW takes control; otherwise subC keeps it. The controlled
        /// character is then updated by the subC branch below or by VillageLogic.
        /// </summary>
        public void OverworldLogic()
        {
          if (subC.onDock && subC.Location.Equals(mikeOW.Location, 0.0f, 0.0f))
          {
            // mikeOW is held still while the 0.75 delay accumulates.
            if (changeCounter < 0.75)
            {
              changeCounter += Game.elapsedTime;
              mikeOW.movingDirection = Direction.None;
            }
            // Reaching the docked sub hands control to it and restarts the delay, so the player
            // cannot step straight back off.
            if (Game.inControl == mikeOW)
            {
              changeCounter = 0.0f;
              Game.inControl = subC;
              Game.changeMusic = Game.ChangeMusic.SubCMusic;
            }
            if (changeCounter >= 0.75)
            {
              if (ST3.Main.controls.directionsPressed == Controller.Masks.Up)
                subC.facingDirection = Direction.Up;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Down)
                subC.facingDirection = Direction.Down;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Left)
                subC.facingDirection = Direction.Left;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Right)
                subC.facingDirection = Direction.Right;
              if (ST3.Main.controls.directionsPressed == Controller.Masks.Up)
                mikeOW.movingDirection = Direction.Up;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Down)
                mikeOW.movingDirection = Direction.Down;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Left)
                mikeOW.movingDirection = Direction.Left;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Right)
                mikeOW.movingDirection = Direction.Right;
              // The step is only a probe. distanceMoved is cleared around move() and currentRoom
              // is restored so the probe leaves no step progress or room change behind, and mikeOW
              // is snapped back onto the sub.
              mikeOW.distanceMoved = 0.0f;
              int currentRoom = Game.currentRoom;
              mikeOW.move();
              mikeOW.distanceMoved = 0.0f;
              Game.currentRoom = currentRoom;
              mikeOW.Location.Set(Game.subC.Location.X, Game.subC.Location.Y);
              mikeOW.updateBoundingBox();
              // Only a Ground collision from the probe lets mikeOW leave; music changes only when
              // control actually switches.
              if (mikeOW.collision == Collision.Ground)
              {
                if (Game.inControl == subC)
                  Game.changeMusic = Game.ChangeMusic.OverworldMusic;
                Game.inControl = mikeOW;
              }
              else
              {
                if (Game.inControl == mikeOW)
                {
                  changeCounter = 0.0f;
                  Game.changeMusic = Game.ChangeMusic.SubCMusic;
                }
                Game.inControl = subC;
              }
            }
          }
          if (Game.inControl == subC)
          {
            if (ST3.Main.controls.directionsPressed == Controller.Masks.Up)
              subC.facingDirection = Direction.Up;
            else if (ST3.Main.controls.directionsPressed == Controller.Masks.Down)
              subC.facingDirection = Direction.Down;
            else if (ST3.Main.controls.directionsPressed == Controller.Masks.Left)
              subC.facingDirection = Direction.Left;
            else if (ST3.Main.controls.directionsPressed == Controller.Masks.Right)
              subC.facingDirection = Direction.Right;
            // A direction is latched only when no movement is in progress and the sub is not
            // diving.
            if (!subC.isDiving && subC.isMoving && !Game.flags.moving)
            {
              if (ST3.Main.controls.directionsPressed == Controller.Masks.Up)
                subC.movingDirection = Direction.Up;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Down)
                subC.movingDirection = Direction.Down;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Left)
                subC.movingDirection = Direction.Left;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Right)
                subC.movingDirection = Direction.Right;
              Game.flags.moving = true;
            }
            // Object collisions are checked only when subC is between steps.
            if (subC.distanceMoved == 0.0)
              subC.checkForObjectCollisions();
            if (Game.flags.moving || Game.stencilMode)
            {
              if (!subC.isDiving)
                subC.move();
            }
            subC.dive();
            // While docked, mikeOW is carried along so the exact location match above keeps
            // holding.
            if (subC.onDock)
            {
              mikeOW.Location.Set(subC.Location.X, subC.Location.Y);
              mikeOW.updateBoundingBox();
            }
            subC.updateBoundingBox();
          }
          else
            VillageLogic();
          subC.updateTexture();
        }

        /// <summary>
        /// Handles mikeOW on foot after the fade timer reaches 6. When the chat window is open,
        /// directional input goes to the window and does not change facing or movement. The
        /// bounding box and texture are refreshed every frame, even during the fade.
        /// </summary>
        public void VillageLogic()
        {
          if (Game.fadeTime >= 6.0)
          {
            if (!Game.chatWindow.chatWindowActive)
            {
              if (ST3.Main.controls.directionsPressed == Controller.Masks.Up)
                mikeOW.facingDirection = Direction.Up;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Down)
                mikeOW.facingDirection = Direction.Down;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Left)
                mikeOW.facingDirection = Direction.Left;
              else if (ST3.Main.controls.directionsPressed == Controller.Masks.Right)
                mikeOW.facingDirection = Direction.Right;
              if (!mikeOW.isDiving && mikeOW.isMoving && !Game.flags.moving)
              {
                if (ST3.Main.controls.directionsPressed == Controller.Masks.Up)
                  mikeOW.movingDirection = Direction.Up;
                else if (ST3.Main.controls.directionsPressed == Controller.Masks.Down)
                  mikeOW.movingDirection = Direction.Down;
                else if (ST3.Main.controls.directionsPressed == Controller.Masks.Left)
                  mikeOW.movingDirection = Direction.Left;
                else if (ST3.Main.controls.directionsPressed == Controller.Masks.Right)
                  mikeOW.movingDirection = Direction.Right;
                Game.flags.moving = true;
              }
            }
            else
              this.ChatWindowDirectionPressed();
            // Fires only on the frame the jump button changes from released to pressed; holding it
            // does not repeat the jump.
            if (ST3.Main.controls.jumpPressed && !this.lastJumpPressed)
              this.mikeOW.jumpPressed();
            this.lastJumpPressed = ST3.Main.controls.jumpPressed;
            if (Game.flags.moving || Game.stencilMode)
            {
              if (!this.mikeOW.isDiving)
                this.mikeOW.move();
            }
            this.mikeOW.dive();
          }
          this.mikeOW.updateBoundingBox();
          this.mikeOW.updateTexture();
        }

        /// <summary>
        /// Builds a trigger that leaves the dungeon through one of the area's two dungeon triggers.
        /// From the starting room it uses index 0 unless the last trigger matches index 1. From the
        /// ending room it uses the opposite of the trigger matching the last one and marks the area
        /// completed. Setting areaTriggerEntered, restarting the fade and ignoring triggers hands
        /// the actual area change to other code.
        /// </summary>
        public static void PerformDungeonTrigger(bool startingRoom)
        {
            int index = 0;
            if (startingRoom)
            {
                if (Game.areas[Game.currentArea].dungeonAreaTriggers[1] == Game.lastAreaTriggered)
                    index = 1;
            }
            else
            {
                // Without a second trigger the ending room has no way out, so the application
                // shows a message and exits.
                if (Game.areas[Game.currentArea].dungeonAreaTriggers[1] == null)
                {
                    MessageBox.Show("There is no exit trigger for dungeon '" + Game.areas[Game.currentArea].areaName + "'", "StarTropics III", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Application.Exit();
                    return;
                }
                if (Game.areas[Game.currentArea].dungeonAreaTriggers[0] == Game.lastAreaTriggered)
                    index = 1;
                Game.areas[Game.currentArea].areaCompleted = true;
            }
            // The new trigger sits at the origin with no texture; only its destination fields are
            // read.
            AreaTrigger areaTrigger = new AreaTrigger(new PointF(0f, 0f), TextureValue.none, SpriteValue.area_trigger);
            int originatingAreaIndex = Game.FindAreaIndexByName(Game.areas[Game.currentArea].dungeonAreaTriggers[index].originatingAreaName);
            // An originating area that cannot be found leaves all game state unchanged apart from
            // the message, and SetupTransitioning's areaTriggerEntered guard stays clear.
            if (originatingAreaIndex == -1)
            {
                MessageBox.Show("A trigger that leads in or out of this dungeon is corrupt.  Please remove it and remake it.");
                return;
            }
            areaTrigger.destinationAreaName = Game.areas[originatingAreaIndex].areaName;
            areaTrigger.destinationTrigger = Game.areas[Game.currentArea].dungeonAreaTriggers[index].triggerName;
            Game.areaTriggerEntered = areaTrigger;
            Game.fadeTime = 0f;
            Game.ignoreAreaTriggers = true;
            // From here on lastAreaTriggered holds this newly built trigger rather than either of
            // the dungeon's stored triggers.
            Game.lastAreaTriggered = areaTrigger;
        }
    }
}
