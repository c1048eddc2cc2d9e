/*
 * Renders each game state with OpenGL: dungeon, title screen, overworld, village and cutscene. It
 * also runs a black fade overlay, and the end of that fade performs state changes. Those changes
 * are loading the project, resetting the dungeon when health is 0, warping, and following area or
 * cutscene triggers. Overworld and village views centre the camera on the controlled character and
 * draw the current room with its eight neighbours in a 3x3 grid of 512x448 cells. Static Game
 * fields carry the current area, room, texture and timers between these methods.
 */
using System;
using System.Windows.Forms;
using Tao.OpenGl;

namespace ST3
{
	public partial class Main : Form
	{
		/// <summary>
		/// The static controller that RenderCutscene reads for jump presses.
		/// </summary>
		public static Controller controls = new Controller();

		/// <summary>
		/// Players are drawn after the room passes. In stencil mode with the room steady,
		/// stencilList objects first write 1 into the stencil buffer with colour writes off.
		/// Players then show only where the stencil is 1. During a transition that pass is skipped,
		/// so players are tested against whatever the stencil buffer already holds.
		/// </summary>
		private void RenderDungeon()
		{
			SetupTransitioning();

			RoomIsTransitioning();
			RoomIsNotTransitioning();

			if (Game.stencilMode)
			{
				Gl.glEnable(Gl.GL_STENCIL_TEST);
				if (!Game.roomTransitioning)
				{
					Gl.glColorMask(false, false, false, false);
					Gl.glStencilFunc(Gl.GL_ALWAYS, 1, 1);
					Gl.glStencilOp(Gl.GL_KEEP, Gl.GL_KEEP, Gl.GL_REPLACE);
					for (int e = 0; e < Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.stencilList.Count; e++)
					{
						Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.stencilList[e].draw();
					}
				}

				Gl.glColorMask(true, true, true, true);
				Gl.glStencilFunc(Gl.GL_EQUAL, 1, 1);
				Gl.glStencilOp(Gl.GL_KEEP, Gl.GL_KEEP, Gl.GL_KEEP);
				foreach (Player player in Game.AllPlayers)
				{
					player.draw();
				}

				Gl.glDisable(Gl.GL_STENCIL_TEST);
			}
			else
			{
				// Sorts a copy so Game.AllPlayers keeps its own order, and draws between the
				// weapon pre- and post-player hooks.
				WeaponManager.PrePlayerDraw();
				System.Collections.Generic.List<Player> allPlayers = new System.Collections.Generic.List<Player>(Game.AllPlayers);
				allPlayers.Sort(ComparePlayersByYLocation);
				foreach (Player player in allPlayers)
				{
					player.draw();
				}
				WeaponManager.PostPlayerDraw();
			}

			// Any change to this condition has to match the condition under which the matching
			// glPushMatrix is issued, or the modelview stack goes out of balance.
			if ((Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Width == Room.DungeonProperties.RoomWidth_.Wide && !Game.roomTransitioning) || Game.IsCameraTransitioning)
			{
				Gl.glPopMatrix();
			}

			// Drawn after the pop so the display and fade use untranslated screen coordinates.
			display.draw();
			drawFadeOut();

			// The active magic item's useItem runs every frame until it returns true, and then
			// ItemBeingUsed is cleared.
			if (InventoryManager.IsUsingMagicItem)
			{
				for (int e = 0; e < InventoryManager.MagicItems.magicItemList.Count; e++)
				{
					if (InventoryManager.ItemBeingUsed == InventoryManager.MagicItems.magicItemList[e].itemType)
					{
						if (InventoryManager.MagicItems.magicItemList[e].useItem())
						{
							InventoryManager.ItemBeingUsed = ItemType.Nothing;
						}
					}
				}
			}
		}

		/// <summary>
		/// Orders players by descending bounding-box max.Y, so 100 comes before 80. Equal values
		/// return 0, and List.Sort is unstable, so tied players may swap between frames.
		/// </summary>
		private static int ComparePlayersByYLocation(Player x, Player y)
		{
			if (x.boundingBox.max.Y > y.boundingBox.max.Y)
			{
				return -1;
			}
			else if (x.boundingBox.max.Y < y.boundingBox.max.Y)
			{
				return 1;
			}

			return 0;
		}

		/// <summary>
		/// Draws the current room at (x1, y1) and the destination room at (x2, y2). Each room has
		/// its own push/pop so the offsets do not add up. A room's TileSet is cast straight to a
		/// texture id only while currentTexture is below objectTextureDark1. Otherwise the dark set
		/// comes from tile-set ranges, so any tile set up to Tunnel_GreenAndYellow gets Dark1.
		/// </summary>
		private void RenderTransition(float x1, float y1, float x2, float y2, int roomNumber)
		{
			//draw current room first
			if (Game.currentTexture < Game.textures.objectTextureDark1)
			{
				// A tile set value is used directly as a texture id, so the TileSet_ enum and the
				// texture ids have to stay in step.
				Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.TileSet;
			}
			else if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.TileSet <= Room.DungeonProperties.TileSet_.Tunnel_GreenAndYellow)
			{
				Game.currentTexture = Game.textures.objectTextureDark1;
			}
			else if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.TileSet <= Room.DungeonProperties.TileSet_.Cave_Gray)
			{
				Game.currentTexture = Game.textures.objectTextureDark2;
			}
			else if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.TileSet <= Room.DungeonProperties.TileSet_.Ruins_RedLava)
			{
				Game.currentTexture = Game.textures.objectTextureDark3;
			}
			else
			{
				Game.currentTexture = Game.textures.objectTextureDark4;
			}

			Gl.glPushMatrix();
			Gl.glTranslatef(x1, y1, 0);
			Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.draw(Game.currentRoom);
			Game.areas[Game.currentArea].rooms[Game.currentRoom].items.draw();
			Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonEnemies.nextFrame();
			Gl.glPopMatrix();

			//draw next room
			if (Game.currentTexture < Game.textures.objectTextureDark1)
			{
				// This test reads currentTexture as the block above left it, so the next room
				// follows the current room's light or dark choice.
				Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[roomNumber].dungeonProperties.TileSet;
			}
			else if (Game.areas[Game.currentArea].rooms[roomNumber].dungeonProperties.TileSet <= Room.DungeonProperties.TileSet_.Tunnel_GreenAndYellow)
			{
				Game.currentTexture = Game.textures.objectTextureDark1;
			}
			else if (Game.areas[Game.currentArea].rooms[roomNumber].dungeonProperties.TileSet <= Room.DungeonProperties.TileSet_.Cave_Gray)
			{
				Game.currentTexture = Game.textures.objectTextureDark2;
			}
			else if (Game.areas[Game.currentArea].rooms[roomNumber].dungeonProperties.TileSet <= Room.DungeonProperties.TileSet_.Ruins_RedLava)
			{
				Game.currentTexture = Game.textures.objectTextureDark3;
			}
			else
			{
				Game.currentTexture = Game.textures.objectTextureDark4;
			}

			Gl.glPushMatrix();
			Gl.glTranslatef(x2, y2, 0);
			Game.areas[Game.currentArea].rooms[roomNumber].dungeonObjects.draw(roomNumber);
			Game.areas[Game.currentArea].rooms[roomNumber].items.draw();
			Game.areas[Game.currentArea].rooms[roomNumber].dungeonEnemies.nextFrame();
			// Only the destination room writes its stencil objects, under the (x2, y2)
			// translation.
			drawStencils(roomNumber);
			Gl.glPopMatrix();
		}

		/// <summary>
		/// Marks stencil value 1 wherever a stencil object is drawn. Colour writes stay off on
		/// return, so a later glColorMask(true, ...), such as RenderDungeon's, is needed before
		/// anything visible appears.
		/// </summary>
		private void drawStencils(int roomNumber)
		{
			if (Game.stencilMode)
			{
				Gl.glEnable(Gl.GL_STENCIL_TEST);
				Gl.glColorMask(false, false, false, false);
				Gl.glStencilFunc(Gl.GL_ALWAYS, 1, 1);
				Gl.glStencilOp(Gl.GL_KEEP, Gl.GL_KEEP, Gl.GL_REPLACE);
				for (int e = 0; e < Game.areas[Game.currentArea].rooms[roomNumber].dungeonObjects.stencilList.Count; e++)
				{
					Game.areas[Game.currentArea].rooms[roomNumber].dungeonObjects.stencilList[e].draw();
				}
				Gl.glDisable(Gl.GL_STENCIL_TEST);
			}
		}

		/// <summary>
		/// Handles two overlays. The fade-out runs while fadeTime &lt; fadeLength, and its end
		/// triggers a state change. The fade-in runs while fadeInTime &lt; 1.
		/// </summary>
		public static void drawFadeOut()
		{
			if (Game.fadeTime < Game.fadeLength)
			{
				Game.fadeTime += Game.elapsedTime;

				// With blend (SRC_ALPHA, SRC_ALPHA) and black source, the result is the scene
				// times alpha. Alpha falls from 1 to 0 over the first two thirds of fadeLength.
				// With fadeLength 1.5, fadeTime 0.5 gives 0.5 and 1.0 gives 0. Negative alpha is
				// clamped, so the last third stays black.
				float alpha = 1.0f - Game.fadeTime / (0.6666667f * Game.fadeLength);
				Gl.glDisable(Gl.GL_LIGHTING);
				Gl.glDisable(Gl.GL_TEXTURE_2D);
				Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_SRC_ALPHA);
				Gl.glColor4f(0f, 0f, 0f, alpha);
				Gl.glPushMatrix();
				{
					Gl.glBegin(Gl.GL_POLYGON);
					Gl.glVertex2f(0, 0);
					Gl.glVertex2f(0, 464);
					Gl.glVertex2f(512, 464);
					Gl.glVertex2f(512, 0);
					Gl.glEnd();
				}
				Gl.glPopMatrix();
				Gl.glEnable(Gl.GL_LIGHTING);
				Gl.glEnable(Gl.GL_TEXTURE_2D);
				// Restores ordinary alpha blending for the rest of the frame.
				Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);

				// Setting both timers to 6 keeps the fade-out idle until a new fade is started,
				// then the action chosen by game state runs once.
				if (Game.fadeTime >= Game.fadeLength)
				{
					Game.fadeLength = 6f;
					Game.fadeTime = 6f;
					if (Game.gameState == GameState.TitleScreen)
					{
						Project.Load(Game.customGameName + ".st3", true);
						if (Game.areas.Count == 0)
						{
							// Customer did something wrong, there needs to be at least one area...
							MessageBox.Show("This project is invalid since it does not contain an area.", "StarTropics III", MessageBoxButtons.OK, MessageBoxIcon.Error);
							Environment.Exit(0);
							return;
						}
						// Starts in area 0 with that area's starting room index and starting heart
						// count.
						Game.currentArea = 0;
						Game.startingRoom = Game.areas[Game.currentArea].StartingRoomIndex;

						InventoryManager.TotalHearts = Game.areas[Game.currentArea].areaProperties.StartingHeartAmount;

						LoadLevel(-1);
					}
					else if (Game.gameState == GameState.Dungeon && InventoryManager.Health == 0)
					{
						ResetDungeon();
					}
					else if (Game.gameState == GameState.Dungeon && Game.ActivePlayer.onWarp)
					{
						// Warp: finds the first room whose roomName equals the current room's
						// WarpRoom and switches to it. It restores the tile-set texture and sets
						// the player frame to facing direction * 3, so direction 2 gives 6. It
						// turns on darkness for dark rooms or rooms with light switches. If no
						// room matches, the room is unchanged.
						string warp = Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.WarpRoom;
						for (int j = 0; j < Game.areas[Game.currentArea].rooms.Count; j++)
						{
							if (warp == Game.areas[Game.currentArea].rooms[j].roomName)
							{
								Game.currentRoom = j;
								Game.changeMusic = Game.ChangeMusic.RoomChange;

								Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.TileSet;
								Game.ActivePlayer.textureOffset = ((int)Game.ActivePlayer.FacingDirection) * 3;
								if (Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonProperties.Dark || Game.areas[Game.currentArea].rooms[Game.currentRoom].dungeonObjects.lightSwitchList.Count > 0)
								{
									LightSwitch.triggerDark();
								}
								break;
							}
						}
					}
					else
					{
						// During a cutscene the cutscene's own trigger is used and marked friendly
						// so it is not cleared. Otherwise the trigger the player entered is used.
						AreaTrigger areaTrigger = null;
						bool friendlyTrigger = false;
						if (Game.gameState == GameState.Cutscene)
						{
							areaTrigger = Game.cutscenes[Game.currentCutscene].areaTrigger;
							friendlyTrigger = true;
						}
						else
						{
							areaTrigger = Game.areaTriggerEntered;
						}

						bool shouldGoBack = false;

						if (areaTrigger != null)
						{
							if (areaTrigger.areaTriggerType == AreaTrigger.AreaTriggerType.Area)
							{
								// FindAreaIndexByName returns -1 when no area matches, and then
								// nothing changes here.
								int areaIndex = Game.FindAreaIndexByName(areaTrigger.destinationAreaName);
								if (areaIndex > -1)
								{
									Game.currentArea = areaIndex;
									if (Game.areas[areaIndex].areaProperties.AreaType == Area.AreaType.Dungeon)
									{
										int roomIndex = Game.FindRoomIndexByName(areaIndex, Game.areas[areaIndex].areaProperties.StartingRoom);
										// Falls back to room 0 when the starting room name is not
										// found.
										Game.currentRoom = Math.Max(0, roomIndex);
										Game.gameState = GameState.Dungeon;
										Game.changeMusic = Game.ChangeMusic.RoomChange;
										foreach (Player player in Game.AllPlayers)
										{
											player.reset();
										}
										ResetGameInfo(true);
										shouldGoBack = true;
									}
									else
									{
										// Finds the room holding the trigger named
										// destinationTrigger and places mikeOW at it, 8 less in Y.
										for (int j = 0; j < Game.areas[areaIndex].rooms.Count; j++)
										{
											for (int k = 0; k < Game.areas[areaIndex].rooms[j].areaTriggers.Count; k++)
											{
												if (Game.areas[areaIndex].rooms[j].areaTriggers[k].triggerName == areaTrigger.destinationTrigger)
												{
													Game.currentRoom = j;
													ResetGameInfo(true);
													Game.mikeOW.reset();
													Game.mikeOW.Location.X = Game.areas[areaIndex].rooms[j].areaTriggers[k].Location.X;
													Game.mikeOW.Location.Y = Game.areas[areaIndex].rooms[j].areaTriggers[k].Location.Y - 8;
													Game.mikeOW.updateBoundingBox();
													GameState oldState = Game.gameState;
													// AreaType names must match GameState names, or
													// Enum.Parse throws ArgumentException.
													Game.gameState = (GameState)Enum.Parse(typeof(GameState), Game.areas[areaIndex].areaProperties.AreaType.ToString());
													if (oldState == Game.gameState)
													{
														//reset the fade in timer
														Game.fadeInTime = 0;
													}
													Game.changeMusic = Game.ChangeMusic.RoomChange;
													Game.ignoreAreaTriggers = true;

													shouldGoBack = true;
													break;
												}
											}
											if (shouldGoBack)
											{
												break;
											}
										}
									}
								}
							}
							else if (areaTrigger.areaTriggerType == AreaTrigger.AreaTriggerType.Cutscene)
							{
								// The pre-cutscene state is saved only when not already in a
								// cutscene, so chained cutscenes return to the state before the
								// first one.
								if (Game.gameState != GameState.Cutscene)
								{
									Game.gameStateBeforeCutscene = Game.gameState;
								}
								for (int j = 0; j < Game.cutscenes.Count; j++)
								{
									if (Game.cutscenes[j].CutsceneName == areaTrigger.cutsceneName)
									{
										Game.currentCutscene = j;
										//reset the fade in timer.
										Game.fadeInTime = 0;
										Game.gameState = GameState.Cutscene;
										Game.cutscenes[j].start();
										shouldGoBack = true;
										break;
									}
								}
							}
							// Only an entered trigger is cleared, because a cutscene keeps its
							// own.
							if (!friendlyTrigger)
							{
								Game.areaTriggerEntered = null;
							}
						}

						// Runs when nothing was switched to, such as a null trigger or no matching
						// area, room, trigger or cutscene. It returns to the state saved before
						// the cutscene and stops mikeOW's movement.
						if (!shouldGoBack)
						{
							Game.gameState = Game.gameStateBeforeCutscene;
							Game.changeMusic = Game.ChangeMusic.RoomChange;
							Game.flags.moving = false;
							Game.mikeOW.collision = Collision.None;
							Game.mikeOW.distanceMoved = 0;
							Game.mikeOW.isMoving = false;
							Game.mikeOW.movingDirection = Direction.None;
						}
					}
				}
			}

			if (Game.fadeInTime < 1)
			{
				Game.fadeInTime += Game.elapsedTime;

				// Alpha rises from 0 (black) to 1 (unchanged scene) over about 0.667 time units.
				// For example, fadeInTime 0.333 gives 0.5.
				float alpha = Game.fadeInTime / 0.6666667f;
				Gl.glDisable(Gl.GL_LIGHTING);
				Gl.glDisable(Gl.GL_TEXTURE_2D);
				Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_SRC_ALPHA);
				Gl.glColor4f(0f, 0f, 0f, alpha);
				Gl.glPushMatrix();
				{
					Gl.glBegin(Gl.GL_POLYGON);
					Gl.glVertex2f(0, 0);
					Gl.glVertex2f(0, 464);
					Gl.glVertex2f(512, 464);
					Gl.glVertex2f(512, 0);
					Gl.glEnd();
				}
				Gl.glPopMatrix();
				Gl.glEnable(Gl.GL_LIGHTING);
				Gl.glEnable(Gl.GL_TEXTURE_2D);
				Gl.glBlendFunc(Gl.GL_SRC_ALPHA, Gl.GL_ONE_MINUS_SRC_ALPHA);
			}
		}

		private void RenderTitleScreen()
		{
			Game.titleScreen.draw();
		}

		/// <summary>
		/// Runs overworld logic, then centres on subC when it is in control, otherwise on mikeOW.
		/// For example, X 300 gives translationX -44, and Y 100 gives 224 - 108 = 116.
		/// </summary>
		private void RenderOverworld()
		{
			OverworldLogic();

			Gl.glPushMatrix();
			float translationX = 0.0f;
			float translationY = 0.0f;
			if (Game.inControl == subC)
			{
				if (subC.Location.X < 256)
				{
					translationX = (256 - subC.Location.X);
				}
				else if (subC.Location.X > 256)
				{
					translationX = -(subC.Location.X - 256);
				}

				if (subC.Location.Y < 224)
				{
					translationY = ((224) - (subC.Location.Y + 8));
				}
				else if (subC.Location.Y > 224)
				{
					translationY = -((subC.Location.Y + 8) - 224);
				}
			}
			else
			{
				if (mikeOW.Location.X < 256)
				{
					translationX = (256 - mikeOW.Location.X);
				}
				else if (mikeOW.Location.X > 256)
				{
					translationX = -(mikeOW.Location.X - 256);
				}

				if (mikeOW.Location.Y < 224)
				{
					translationY = ((224) - (mikeOW.Location.Y + 8));
				}
				else if (mikeOW.Location.Y > 224)
				{
					translationY = -((mikeOW.Location.Y + 8) - 224);
				}
			}
			Gl.glTranslatef(translationX, translationY, 0);

			//Pushing X,Y back to the beginning of the grid.
			Gl.glTranslatef(-512, 448, 0);
			if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.upperLeft != -1)
			{
				Game.areas[Game.currentArea].rooms[Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.upperLeft].overworldObjects.draw();
				// A neighbour index of -1 means no room. subC is drawn with the cell of the room
				// it is docked at.
				if (Game.subC.onDock && Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.upperLeft == Game.subC.roomDockedAt)
				{
					subC.draw();
				}
			}

			Gl.glTranslatef(512, 0, 0);
			if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up != -1)
			{
				Game.areas[Game.currentArea].rooms[Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up].overworldObjects.draw();
				if (Game.subC.onDock && Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up == Game.subC.roomDockedAt)
				{
					subC.draw();
				}
			}
			Gl.glTranslatef(512, 0, 0);
			if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.upperRight != -1)
			{
				Game.areas[Game.currentArea].rooms[Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.upperRight].overworldObjects.draw();
				if (Game.subC.onDock && Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.upperRight == Game.subC.roomDockedAt)
				{
					subC.draw();
				}
			}

			Gl.glTranslatef(-1024, -448, 0);
			if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left != -1)
			{
				Game.areas[Game.currentArea].rooms[Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left].overworldObjects.draw();
				if (Game.subC.onDock && Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left == Game.subC.roomDockedAt)
				{
					subC.draw();
				}
			}
			Gl.glTranslatef(512, 0, 0);
			Game.areas[Game.currentArea].rooms[Game.currentRoom].overworldObjects.draw();
			if (Game.subC.onDock && Game.currentRoom == Game.subC.roomDockedAt)
			{
				subC.draw();
			}

			Gl.glTranslatef(512, 0, 0);
			if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right != -1)
			{
				Game.areas[Game.currentArea].rooms[Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right].overworldObjects.draw();
				if (Game.subC.onDock && Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right == Game.subC.roomDockedAt)
				{
					subC.draw();
				}
			}

			Gl.glTranslatef(-1024, -448, 0);
			if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.lowerLeft != -1)
			{
				Game.areas[Game.currentArea].rooms[Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.lowerLeft].overworldObjects.draw();
				if (Game.subC.onDock && Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.lowerLeft == Game.subC.roomDockedAt)
				{
					subC.draw();
				}
			}
			Gl.glTranslatef(512, 0, 0);
			if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down != -1)
			{
				Game.areas[Game.currentArea].rooms[Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down].overworldObjects.draw();
				if (Game.subC.onDock && Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down == Game.subC.roomDockedAt)
				{
					subC.draw();
				}
			}
			Gl.glTranslatef(512, 0, 0);
			if (Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.lowerRight != -1)
			{
				Game.areas[Game.currentArea].rooms[Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.lowerRight].overworldObjects.draw();
				if (Game.subC.onDock && Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.lowerRight == Game.subC.roomDockedAt)
				{
					subC.draw();
				}
			}

			Gl.glTranslatef(-512, 448, 0);

			// While not docked, subC is drawn once at the current room's origin.
			if (!subC.onDock)
			{
				subC.draw();
			}

			// mikeOW is drawn only while it is the one in control.
			if (Game.inControl == mikeOW)
			{
				mikeOW.draw();
			}

			Gl.glPopMatrix();
			drawFadeOut();
		}

		/// <summary>
		/// Uses the same camera and grid as RenderOverworld but always centres on mikeOW. Each room
		/// sets currentTexture from its own tile set before drawing. Neighbours equal to the
		/// current room are skipped, so that room appears only in the centre cell.
		/// </summary>
		private void RenderVillage()
		{
			VillageLogic();

			Gl.glPushMatrix();
			float translationX = 0.0f;
			if (mikeOW.Location.X < 256)
			{
				translationX = (256 - mikeOW.Location.X);
			}
			else if (mikeOW.Location.X > 256)
			{
				translationX = -(mikeOW.Location.X - 256);
			}

			float translationY = 0.0f;
			if (mikeOW.Location.Y < 224)
			{
				translationY = ((224) - (mikeOW.Location.Y + 8));
			}
			else if (mikeOW.Location.Y > 224)
			{
				translationY = -((mikeOW.Location.Y + 8) - 224);
			}
			Gl.glTranslatef(translationX, translationY, 0);

			//Pushing X,Y back to the beginning of the grid.
			Gl.glTranslatef(-512, 448, 0);
			int i = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.upperLeft;
			if (i != -1 && i != Game.currentRoom)
			{
				Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[i].villageProperties.TileSet;
				Game.areas[Game.currentArea].rooms[i].villageObjects.draw(i);

			}

			Gl.glTranslatef(512, 0, 0);
			i = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.up;
			if (i != -1 && i != Game.currentRoom)
			{
				Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[i].villageProperties.TileSet;
				Game.areas[Game.currentArea].rooms[i].villageObjects.draw(i);
			}

			Gl.glTranslatef(512, 0, 0);
			i = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.upperRight;
			if (i != -1 && i != Game.currentRoom)
			{
				Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[i].villageProperties.TileSet;
				Game.areas[Game.currentArea].rooms[i].villageObjects.draw(i);
			}

			Gl.glTranslatef(-1024, -448, 0);
			i = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.left;
			if (i != -1 && i != Game.currentRoom)
			{
				Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[i].villageProperties.TileSet;
				Game.areas[Game.currentArea].rooms[i].villageObjects.draw(i);
			}

			i = Game.currentRoom;
			Gl.glTranslatef(512, 0, 0);
			Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[i].villageProperties.TileSet;
			Game.areas[Game.currentArea].rooms[i].villageObjects.draw(i);

			i = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.right;
			Gl.glTranslatef(512, 0, 0);
			if (i != -1 && i != Game.currentRoom)
			{
				Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[i].villageProperties.TileSet;
				Game.areas[Game.currentArea].rooms[i].villageObjects.draw(i);
			}

			Gl.glTranslatef(-1024, -448, 0);
			i = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.lowerLeft;
			if (i != -1 && i != Game.currentRoom)
			{
				Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[i].villageProperties.TileSet;
				Game.areas[Game.currentArea].rooms[i].villageObjects.draw(i);
			}

			i = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.down;
			Gl.glTranslatef(512, 0, 0);
			if (i != -1 && i != Game.currentRoom)
			{
				Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[i].villageProperties.TileSet;
				Game.areas[Game.currentArea].rooms[i].villageObjects.draw(i);
			}

			i = Game.areas[Game.currentArea].rooms[Game.currentRoom].adjacentRooms.lowerRight;
			Gl.glTranslatef(512, 0, 0);
			if (i != -1 && i != Game.currentRoom)
			{
				Game.currentTexture = (uint)Game.areas[Game.currentArea].rooms[i].villageProperties.TileSet;
				Game.areas[Game.currentArea].rooms[i].villageObjects.draw(i);
			}

			Gl.glTranslatef(-512, 448, 0);

			mikeOW.draw();

			Gl.glPopMatrix();

			// The chat window is updated and drawn after the pop, in screen coordinates.
			chatWindow.update();
			chatWindow.draw();

			drawFadeOut();
		}

		private void RenderCutscene()
		{
			// The cutscene and chat window advance only once the fade-in has finished.
			if (Game.fadeInTime >= 1)
			{
				chatWindow.update();
				Game.cutscenes[Game.currentCutscene].update();
			}
			if (Game.chatWindow.chatWindowActive)
			{
				ChatWindowDirectionPressed();
			}

			// A jump counts only on the frame it goes down. lastJumpPressed is updated every frame
			// even when the window is not ready, so a held button advances the dialog at most
			// once.
			if (controls.jumpPressed && !lastJumpPressed)
			{
				if (Game.chatWindow.chatWindowActive && Game.chatWindow.windowReady)
				{
					Game.chatWindow.nextDialog();
				}
			}

			lastJumpPressed = controls.jumpPressed;

			Game.cutscenes[Game.currentCutscene].draw();
			chatWindow.draw();

			drawFadeOut();
		}
	}
}
