using System;
using System.Drawing;
using System.Windows.Forms;
using ST3;

///	The SpritesForm can be used to modify trigger and go-to-area tile data.
///	Since they are related tasks, they are placed in the same window as tabs.
namespace ST3LE
{
	public partial class SpritesForm : Form
	{
		// Called when the trigger type is changed 
		private void triggerComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{	// identify what type of trigger will be set
			// Options are told apart by their text, so these labels must match the strings added
			// to the combo box elsewhere in this class.
			switch ((string)this.triggerComboBox.SelectedItem)
			{
				case "Tile":	// triggered by step tile
				{
					LevelEditorInfo.tempTrigger.triggerType = Trigger.TriggerType.Tile;
					this.messageLabel.Text = "Click on a Step Tile";
					this.triggerComboBox.Visible = false;
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.StepTile;
				}
				break;
				// Refills the same combo box that raised this event. The "Enemy" text is dropped,
				// and the next choice is the kind of enemy death.
				case "Enemy":	// triggered by Enemy Death
				{
					this.messageLabel.Text = "Killing...";
					this.triggerComboBox.Items.Clear();
					this.triggerComboBox.Items.Add("All Enemies");
					this.triggerComboBox.Items.Add("Random Enemy");
					this.triggerComboBox.Items.Add("All Enemies Of Type");
					this.triggerComboBox.Items.Add("Random Enemy Of Type");
					this.triggerComboBox.Items.Add("Specific Enemy");
				}
				break;
				
				case "Triggers A Tile":	// Activates another trigger tile
				{
					LevelEditorInfo.tempTrigger.triggerObject = Trigger.TriggerObject.TriggerTile;
					this.messageLabel.Text = "Click on a Trigger Tile";
					this.triggerComboBox.Visible = false;
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.TriggerTile;
				}
				break;
				// Only the selection mode changes here. The switch number is written when the
				// switch is clicked.
				case "Triggers A Switch":	// Presses another switch
				{
					this.messageLabel.Text = "Click on a Switch Tile";
					this.triggerComboBox.Visible = false;
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.SwitchTile;
				}
				break;
				case "Opens A Door":	// Opens a specified door
				{
					LevelEditorInfo.tempTrigger.triggerObject = Trigger.TriggerObject.Door;
					this.messageLabel.Text = "Click on the door to open";
					this.triggerComboBox.Visible = false;
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.Door;
				}
				break;
				// No object has to be clicked, so the trigger is added at once and the form
				// resets.
				case "Opens All Doors":	// Opens all the doors
				{
					LevelEditorInfo.tempTrigger.triggerObject = Trigger.TriggerObject.Door;
					LevelEditorInfo.tempTrigger.triggerObjectNumber = 4;	// "All Doors" object number
					AddTrigger();
				}
				break;
				case "Blows Up A Wall":	// Blows up a wall
				{
					LevelEditorInfo.tempTrigger.triggerObject = Trigger.TriggerObject.ExplodingWall;
					this.messageLabel.Text = "Click on the wall to blow up";
					this.triggerComboBox.Visible = false;
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.ExplodingWall;
				}
				break;
				case "Blows Up All Walls":	// Blows up all walls
				{
					LevelEditorInfo.tempTrigger.triggerObject = Trigger.TriggerObject.ExplodingWall;
					LevelEditorInfo.tempTrigger.triggerObjectNumber = 4;	// "All Blowable Walls" object number
					AddTrigger();
				}
				break;
				case "Opens A Treasure Chest":	// Opens a specified treasure chest
				{
					LevelEditorInfo.tempTrigger.triggerObject = Trigger.TriggerObject.TreasureChest;
					this.messageLabel.Text = "Click on the treasure chest to open";
					this.triggerComboBox.Visible = false;
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.TreasureChest;
				}
				break;
				case "Makes Item Appear":	// makes a specified item appear
				{
					this.messageLabel.Text = "Click on the item that should appear";
					this.triggerComboBox.Visible = false;
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.Item;
				}
				break;
				
				// Enemy deaths that need no click go straight to the question of what the death
				// causes.
				case "All Enemies":	// All enemies are killed
				{
					LevelEditorInfo.tempTrigger.triggerType = Trigger.TriggerType.AllEnemies;
					this.messageLabel.Text = "Killing All Enemies...";
					MakeEnemyTriggerBox();
				}
				break;
				case "Random Enemy":	// Any enemy is killed
				{
					LevelEditorInfo.tempTrigger.triggerType = Trigger.TriggerType.RandomEnemy;
					this.messageLabel.Text = "Killing A Random Enemy...";
					MakeEnemyTriggerBox();
				}
				break;
				case "All Enemies Of Type":	// All enemies of specified type are killed
				{
					this.triggerComboBox.Visible = false;
					LevelEditorInfo.tempTrigger.triggerType = Trigger.TriggerType.AllEnemiesOfType;
					this.messageLabel.Text = "Click on the type of enemy";
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.Enemy;
				}
				break;
				case "Random Enemy Of Type":	// Any enemy of specified is killed
				{
					this.triggerComboBox.Visible = false;
					LevelEditorInfo.tempTrigger.triggerType = Trigger.TriggerType.RandomEnemyOfType;
					this.messageLabel.Text = "Click on the type of enemy";
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.Enemy;
				}
				break;
				case "Specific Enemy":	// Specified enemy is killed
				{
					this.triggerComboBox.Visible = false;
					LevelEditorInfo.tempTrigger.triggerType = Trigger.TriggerType.SpecificEnemy;
					this.messageLabel.Text = "Click on the enemy";
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.Enemy;
				}
				break;
			}
		}



		/// <summary>
		/// Shared list of effects for every enemy-death trigger. Step tiles and switches get
		/// shorter lists in CorrectObjectHasBeenClicked.
		/// </summary>
		private void MakeEnemyTriggerBox()
		{	// make the combobox (wat comes after an enemy dies)
			this.triggerComboBox.Items.Clear();
			this.triggerComboBox.Items.Add("Opens A Door");
			this.triggerComboBox.Items.Add("Opens All Doors");
			this.triggerComboBox.Items.Add("Blows Up A Wall");
			this.triggerComboBox.Items.Add("Blows Up All Walls");
			this.triggerComboBox.Items.Add("Opens A Treasure Chest");
			this.triggerComboBox.Items.Add("Triggers A Switch");
			this.triggerComboBox.Items.Add("Triggers A Tile");
			this.triggerComboBox.Items.Add("Makes Item Appear");
			this.triggerComboBox.Visible = true;
		}

		// called when the user clicks on the correct type of object that he/she wants to make a trigger for (i.e. a switch, a door, etc.)
		private void CorrectObjectHasBeenClicked()
		{	// see what type of object we are making a trigger for
			// Runs after a valid click. Either asks the next question by refilling the combo box,
			// or adds the trigger when nothing is left to choose.
			switch (LevelEditorInfo.objectSelectionMode)
			{
				case ObjectSelectionMode.StepTile:	// User clicked on a Step Tile
				{
					this.messageLabel.Text = "What do you want this Step Tile to trigger?";
					this.triggerComboBox.Items.Clear();
					this.triggerComboBox.Items.Add("Triggers A Switch");
					this.triggerComboBox.Items.Add("Triggers A Tile");
					this.triggerComboBox.Items.Add("Makes Item Appear");
					this.triggerComboBox.Visible = true;
				}
				break;
				case ObjectSelectionMode.SwitchTile:	// User clicked on a Switch Tile
				{
					this.messageLabel.Text = "What occurs when this switch is pressed?";
					this.triggerComboBox.Items.Clear();
					this.triggerComboBox.Items.Add("Opens A Door");
					this.triggerComboBox.Items.Add("Opens All Doors");
					this.triggerComboBox.Items.Add("Blows Up A Wall");
					this.triggerComboBox.Items.Add("Blows Up All Walls");
					this.triggerComboBox.Items.Add("Opens A Treasure Chest");
					this.triggerComboBox.Visible = true;
				}
				break;
				case ObjectSelectionMode.TriggerTile:
				case ObjectSelectionMode.TreasureChest:
				case ObjectSelectionMode.Door:
				case ObjectSelectionMode.ExplodingWall:
				case ObjectSelectionMode.Item:
				{	// Automatically add the trigger since there are no more questions to ask
					AddTrigger();
				}
				break;
				case ObjectSelectionMode.Enemy:
				{	// prepare combobox if this is the end of asking questions
					// Only the label differs between these types. Any other type falls through to
					// the same combo box.
					if (LevelEditorInfo.tempTrigger.triggerType == Trigger.TriggerType.RandomEnemyOfType)
					{	// enemy of specified type will be killed
						this.messageLabel.Text = "Killing A Random Enemy Of Type...";
					}
					else if (LevelEditorInfo.tempTrigger.triggerType == Trigger.TriggerType.AllEnemiesOfType)
					{	// all enemies of specified type will be killed
						this.messageLabel.Text = "Killing All Enemies Of Type...";
					}
					else if (LevelEditorInfo.tempTrigger.triggerType == Trigger.TriggerType.SpecificEnemy)
					{	// specified enemy will be killed
						this.messageLabel.Text = "Killing A Specific Enemy...";
					}
					MakeEnemyTriggerBox();
				}
				break;
			}

			// Clears the mode after every branch, so later clicks in the world are ignored until a
			// combo choice sets a new mode. AddTrigger has already reset the form by this point in
			// the auto-add branches.
			LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.None;
		}


		/// <summary> Initializes the cutscene tab (changes the current cutscene index if the tab was selected). </summary>
		private void InitializeCutsceneTriggers()
		{
			// Marks that the controls are being filled in code rather than by the user.
			InitializingTab							= true;
			this.areaComboBox.Items.Clear();
			this.destinationTriggerComboBox.Items.Clear();
			// With no cutscene in the tab, the area and destination lists stay empty and
			// InitializingTab stays true.
			if (LevelEditorInfo.currentCutsceneInTab == null)
			{
				return;
			}

			AreaTrigger activeTrigger = GetActiveAreaTrigger();

			// populate the combobox and set the current area to the destination area of the current trigger
			for (int a = 0; a < Game.areas.Count; a++)
			{
				// Cutscene areas are left out, so a combo box index is not a Game.areas index.
				// Items.Count - 1 is the position of the area just added.
				if (Game.areas[a].areaProperties.AreaType.ToString() != GameState.Cutscene.ToString())
				{
					this.areaComboBox.Items.Add(Game.areas[a].areaName);
					if (Game.areas[a].areaName == activeTrigger.destinationAreaName)
					{	// this is the current area for this trigger
						this.areaComboBox.SelectedIndex = this.areaComboBox.Items.Count - 1;
						this.destinationLabel.Enabled = true;
						this.destinationTriggerComboBox.Enabled = true;
						// Counts trigger names across all rooms of the area, so the selected index
						// is a position in that flat list, not a per-room index.
						int c = 0;
						for (int r = 0; r < Game.areas[a].rooms.Count; r++)
						{	// add the trigger names to the combobox and select the correct one
							for (int j = 0; j < Game.areas[a].rooms[r].areaTriggers.Count; j++)
							{
								this.destinationTriggerComboBox.Items.Add(Game.areas[a].rooms[r].areaTriggers[j].triggerName);
								if (Game.areas[a].rooms[r].areaTriggers[j].triggerName == activeTrigger.destinationTrigger)
								{
									this.destinationTriggerComboBox.SelectedIndex = c;
								}
								c++;
							}
						}
					}
				}
			} 	// end filling up areas and destination triggers

			// fill up the cutscene combobox with cutscenes if any exist
			this.cutsceneComboBox.Items.Clear();
			for (int c = 0; c < Game.cutscenes.Count; c++)
			{	// add cutscenes to the combobox
				this.cutsceneComboBox.Items.Add(Game.cutscenes[c].CutsceneName);
			}
			// IndexOf returns -1 when the name is not listed, and SelectedIndex = -1 leaves
			// nothing selected.
			this.cutsceneComboBox.SelectedIndex = this.cutsceneComboBox.Items.IndexOf(activeTrigger.cutsceneName);
			
			// determine the state of the radio buttons
			if (activeTrigger.areaTriggerType == AreaTrigger.AreaTriggerType.Area)
			{
				this.areaRadioButton.Checked = true;
				// Called directly because setting Checked to a value it already has raises no
				// event, and the other controls still need showing or hiding.
				areaTriggerTypeRadioButton_CheckedChanged(this.areaRadioButton, null);
			}
			else if (activeTrigger.areaTriggerType == AreaTrigger.AreaTriggerType.Cutscene)
			{
				this.cutsceneRadioButton.Checked = true;
				areaTriggerTypeRadioButton_CheckedChanged(this.cutsceneRadioButton, null);
			}				
			else if (activeTrigger.areaTriggerType == AreaTrigger.AreaTriggerType.Continue)
			{
				this.continueRadioButton.Checked = true;
				areaTriggerTypeRadioButton_CheckedChanged(this.continueRadioButton, null);
			}

			// Reached only when a cutscene is in the tab.
			InitializingTab							= false;
		}



		/// <summary> Action to take when an area trigger tile has been clicked (action happens for area and cutscene triggers).
		/// <param name="roomIndex"> The index to the room </param>
		/// <param name="triggerIndex">	The location of the trigger tile in the list </param> </summary>
		private void AreaTriggerHasBeenClicked(int roomIndex, int triggerIndex)
		{
			// Same filling as the cutscene tab, but every area is listed, including cutscene
			// areas, so here the combo index equals the Game.areas index.
			InitializingTab								= true;
			this.messageLabel.Text = "Modify the area trigger data or click on a different area trigger";
			this.triggerNameValueLabel.Text = Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers[triggerIndex].triggerName;

			// Read by GetActiveAreaTrigger, which the change handlers use to find the trigger to
			// edit.
			LevelEditorInfo.areaTriggerIndex			= triggerIndex;
			// populate the combobox and set the current area to the destination area of the current trigger
			this.areaComboBox.Items.Clear();
			this.destinationTriggerComboBox.Items.Clear();
			for (int a = 0; a < Game.areas.Count; a++)
			{
				this.areaComboBox.Items.Add(Game.areas[a].areaName);
				if (Game.areas[a].areaName == Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers[triggerIndex].destinationAreaName)
				{	// this is the current area for this trigger
					this.areaComboBox.SelectedIndex = a;
					// A cutscene area takes no destination trigger, so those controls are disabled
					// but still filled.
					this.destinationLabel.Enabled = (Game.areas[a].areaProperties.AreaType.ToString() != GameState.Cutscene.ToString());
					this.destinationTriggerComboBox.Enabled = (Game.areas[a].areaProperties.AreaType.ToString() != GameState.Cutscene.ToString());
					int b = 0;
					for (int c = 0; c < Game.areas[a].rooms.Count; c++)
					{	// add the trigger names to the combobox and select the correct one
						for (int d = 0; d < Game.areas[a].rooms[c].areaTriggers.Count; d++)
						{
							this.destinationTriggerComboBox.Items.Add(Game.areas[a].rooms[c].areaTriggers[d].triggerName);
							if (Game.areas[a].rooms[c].areaTriggers[d].triggerName == Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers[triggerIndex].destinationTrigger)
							{
								this.destinationTriggerComboBox.SelectedIndex = b;
							}
							b++;
						}
					}
				}
			} 	// end filling up areas and destination triggers

			// fill up the cutscene combobox with cutscenes if any exist
			this.cutsceneComboBox.Items.Clear();
			for (int a = 0; a < Game.cutscenes.Count; a++)
			{	// add cutscenes to the combobox
				this.cutsceneComboBox.Items.Add(Game.cutscenes[a].CutsceneName);
			}
			this.cutsceneComboBox.SelectedIndex = this.cutsceneComboBox.Items.IndexOf(Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers[triggerIndex].cutsceneName);
			
			// determine the state of the radio buttons
			if (Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers[triggerIndex].areaTriggerType == AreaTrigger.AreaTriggerType.Area)
			{
				this.areaRadioButton.Checked = true;
				areaTriggerTypeRadioButton_CheckedChanged(this.areaRadioButton, null);
			}
			else if (Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers[triggerIndex].areaTriggerType == AreaTrigger.AreaTriggerType.Cutscene)
			{
				this.cutsceneRadioButton.Checked = true;
				areaTriggerTypeRadioButton_CheckedChanged(this.cutsceneRadioButton, null);
			}

			this.areaTriggerPanel.Visible				= true;
			InitializingTab								= false;
		}

		/// <summary> adds a trigger to the current room </summary>
		public void AddTrigger()
		{
			// Stores a clone rather than the working trigger, because ResetTrigger below replaces
			// LevelEditorInfo.tempTrigger with a new instance.
			Trigger trigger = (Trigger)LevelEditorInfo.tempTrigger.Clone();

			object[] data = new object[6];
			data[0] = trigger.triggerType;
			data[1] = trigger.triggerStepNumber;
			data[2] = trigger.triggerSwitchNumber;
			data[3] = trigger.triggerObject;
			data[4] = trigger.triggerObjectNumber;
			data[5] = trigger.triggerEnemyNumber;
			
			// Grid rows and the room's trigger list are added in the same order, so a row index
			// equals its trigger index. Row deletion relies on this.
			this.dataGridView1.Rows.Add(data);
			Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers.Add(trigger);
			LevelEditorInfo.currentRoomInTab.modified = true;

			// Reset comes last, after the clone has been stored.
			ResetTrigger();
		}

		/// <summary> Updates the display </summary>
		public void UpdateTriggers()
		{
			this.dataGridView1.Rows.Clear();
			// Rebuilds the grid in list order, keeping the row index equal to the trigger index.
			for (int a = 0; a < Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers.Count; a++)
			{
				// Points the working trigger at each stored trigger in turn. The assignment after
				// the loop leaves a fresh one, so later edits do not touch a stored trigger.
				LevelEditorInfo.tempTrigger = Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[a];
				
				object[] data = new object[6];
				data[0] = Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[a].triggerType;
				data[1] = Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[a].triggerStepNumber;
				data[2] = Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[a].triggerSwitchNumber;
				data[3] = Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[a].triggerObject;
				data[4] = Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[a].triggerObjectNumber;
				data[5] = Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers[a].triggerEnemyNumber;
				
				this.dataGridView1.Rows.Add(data);
			}
			LevelEditorInfo.tempTrigger = new Trigger();
		}

		/// <summary> Resets the triggers form to its initial state. </summary>
		public void ResetTrigger()
		{
			// Builds one of three layouts: trigger building in dungeons, end-of-scene routing in
			// cutscenes, and area trigger picking otherwise.
			this.triggerComboBox.Items.Clear();
			bool active = false;
			switch (Game.gameState)
			{
				case GameState.Dungeon:
				{
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.None;
					this.messageLabel.Text = "Which type of trigger do you want?";
					this.triggerComboBox.Items.Add("Tile");
					this.triggerComboBox.Items.Add("Enemy");
					this.triggerComboBox.Visible = true;
					this.startOverButton.Visible = true;
					this.triggerGridPanel.Visible = true;
					this.areaTriggerPanel.Visible = false;
					this.triggerTypePanel.Location = new Point(-60, this.triggerTypePanel.Location.Y);
					this.continueRadioButton.Visible = false;
					this.triggerNameLabel.Visible = true;
					this.triggerNameValueLabel.Visible = true;
					// The panel is shown only when there is a room or cutscene for the tab to act
					// on.
					active = (LevelEditorInfo.currentRoomInTab != null);
				}
				break;
				case GameState.Cutscene:
				{
					this.messageLabel.Text = "What should happen when the scene ends?";
					this.triggerComboBox.Visible = false;
					this.triggerGridPanel.Visible = false;
					this.startOverButton.Visible = false;
					this.areaTriggerPanel.Visible = true;
					this.triggerTypePanel.Location = new Point(12, this.triggerTypePanel.Location.Y);
					this.continueRadioButton.Visible = true;
					this.triggerNameLabel.Visible = false;
					this.triggerNameValueLabel.Visible = false;
					active = (LevelEditorInfo.currentCutsceneInTab != null);
					// Runs after the cutscene panel is shown, so the controls it fills are
					// visible.
					InitializeCutsceneTriggers();
				}
				break;
				default:
				{
					LevelEditorInfo.objectSelectionMode = ObjectSelectionMode.AreaTrigger;
					this.messageLabel.Text = "Click on the area trigger that you want to modify";
					this.triggerComboBox.Visible = false;
					this.triggerGridPanel.Visible = false;
					this.startOverButton.Visible = false;
					this.areaTriggerPanel.Visible = false;
					this.triggerTypePanel.Location = new Point(-60, this.triggerTypePanel.Location.Y);
					this.continueRadioButton.Visible = false;
					this.triggerNameLabel.Visible = true;
					this.triggerNameValueLabel.Visible = true;
					active = (LevelEditorInfo.currentRoomInTab != null);
				}
				break;
			}
			this.triggersPanel.Visible = active;

			// Every reset starts a new trigger, which discards any half-built choices.
			LevelEditorInfo.tempTrigger = new Trigger();
		}

		// called when the startOver button is clicked to reset the process of making a trigger
		private void startOver_Click(object sender, EventArgs e)
		{
			ResetTrigger();
		}


		/// <summary> gets the currently active area trigger (either from the current cutscene or dungeon room). </summary>
		private AreaTrigger GetActiveAreaTrigger()
		{
			// A room in the tab takes precedence over a cutscene. This returns null when the tab
			// has neither.
			if (LevelEditorInfo.currentRoomInTab != null)
			{
				int			areaIndex				= LevelEditorInfo.currentRoomInTab.areaIndex;
				int			roomIndex				= LevelEditorInfo.currentRoomInTab.roomIndex;
				int			triggerIndex			= LevelEditorInfo.areaTriggerIndex;
				return Game.areas[areaIndex].rooms[roomIndex].areaTriggers[triggerIndex];
			}
			else if (LevelEditorInfo.currentCutsceneInTab != null)
			{
				return Game.cutscenes[LevelEditorInfo.currentCutsceneInTab.CutsceneIndex].areaTrigger;
			}
			return null;
		}

		// called when one of the radio buttons is clicked
		private void areaTriggerTypeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking a button also raises this event, so only the newly checked button acts,
			// and the type is set once.
			if (((RadioButton)sender).Checked == true)
			{
				// Defaults to AREA when neither of the other two buttons is checked.
				AreaTrigger.AreaTriggerType	areaTriggerType = AreaTrigger.AreaTriggerType.Area;
				if (this.cutsceneRadioButton.Checked == true)
				{
					areaTriggerType = AreaTrigger.AreaTriggerType.Cutscene;
				}
				else if (this.continueRadioButton.Checked == true)
				{
					areaTriggerType = AreaTrigger.AreaTriggerType.Continue;
				}

				AreaTrigger	activeTrigger = GetActiveAreaTrigger();
				activeTrigger.areaTriggerType = areaTriggerType;
				
				this.areaNameLabel.Visible		= this.areaRadioButton.Checked;
				this.areaComboBox.Visible		= this.areaRadioButton.Checked;
				this.destinationLabel.Visible	= this.areaRadioButton.Checked;
				this.destinationTriggerComboBox.Visible = this.areaRadioButton.Checked;
				this.cutsceneNameLabel.Visible = this.cutsceneRadioButton.Checked;
				this.cutsceneComboBox.Visible = this.cutsceneRadioButton.Checked;

				SetCurrentTabModified(true);
			}
		}

		// called when an area is selected from the AreaComboBox
		private void areaComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			AreaTrigger	activeTrigger						= GetActiveAreaTrigger();

			// Returns early when the name is unchanged, so setting the same area again does not
			// wipe its destination trigger or cutscene name.
			if (activeTrigger.destinationAreaName == this.areaComboBox.Text)
			{	// area hasn't changed
				return;
			}

			if (LevelEditorInfo.currentRoomInTab != null)
			{
				activeTrigger.originatingAreaName				= Game.areas[LevelEditorInfo.currentRoomInTab.areaIndex].areaName;
			}
			else
			{
				// A cutscene has no originating area, so the name is stored empty.
				activeTrigger.originatingAreaName				= "";
			}
			// A new destination area makes the old destination trigger and cutscene name
			// meaningless, so both are cleared.
			activeTrigger.destinationTrigger				= "";
			activeTrigger.cutsceneName					= "";
			this.SetCurrentTabModified(true);

			for (int a = 0; a < Game.areas.Count; a++)
			{
				if (Game.areas[a].areaName == this.areaComboBox.Text)
				{
					activeTrigger.destinationAreaName = this.areaComboBox.Text;
					this.destinationTriggerComboBox.Items.Clear();
					bool isCutsceneArea = (Game.areas[a].areaProperties.AreaType.ToString() == GameState.Cutscene.ToString());
					this.destinationLabel.Enabled = !isCutsceneArea;
					this.destinationTriggerComboBox.Enabled = !isCutsceneArea;
					if (isCutsceneArea)
					{	// no destination trigger for cutscenes
						// For a cutscene area the destination list is left empty.
						break;
					}
					for (int b = 0; b < Game.areas[a].rooms.Count; b++)
					{
						for (int c = 0; c < Game.areas[a].rooms[b].areaTriggers.Count; c++)
						{	// add the trigger names to the combobox and select the correct one
							this.destinationTriggerComboBox.Items.Add(Game.areas[a].rooms[b].areaTriggers[c].triggerName);
						}
					}
					break;
				}
			}
		}

		// called when the destination trigger combobox index is changed after making sure this is not the initialization
		private void destinationTriggerComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{	// set the currently active area trigger's destination trigger
			this.SetCurrentTabModified(true);
			AreaTrigger	activeTrigger					= GetActiveAreaTrigger();
			activeTrigger.destinationTrigger			= this.destinationTriggerComboBox.Text;
		}

		// called when the destination cutscene combobox index is changed after making sure this is not the initialization
		private void cutsceneComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{	// set the currently active area trigger's cutscene name
			AreaTrigger	activeTrigger				= GetActiveAreaTrigger();
			if (LevelEditorInfo.currentRoomInTab != null)
			{
				activeTrigger.originatingAreaName		= Game.areas[LevelEditorInfo.currentRoomInTab.areaIndex].areaName;
			}
			else
			{
				activeTrigger.originatingAreaName		= "";
			}
			// Choosing a cutscene clears the area destination, so a trigger holds either an area
			// route or a cutscene name.
			activeTrigger.destinationAreaName		= "";
			activeTrigger.destinationTrigger		= "";
			this.SetCurrentTabModified(true);

			activeTrigger.cutsceneName			= this.cutsceneComboBox.Text;
		}

		// called when a row is deleted - removes the trigger in the list
		private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			// deletedRowIndex has been recorded by RowsRemoved, which Windows Forms raises before
			// UserDeletedRow. The index is valid because rows and triggers share one order.
			Game.areas[Game.currentArea].rooms[LevelEditorInfo.currentRoomInTab.roomIndex].triggers.RemoveAt(this.deletedRowIndex);
			LevelEditorInfo.currentRoomInTab.modified = true;
		}

		// called when a row is removed from the datagridview - sets the index of the trigger it was removed from
		private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			// Records the index only. The list is changed in UserDeletedRow, so rows cleared in
			// code do not remove triggers.
			this.deletedRowIndex = e.RowIndex;
		}

		// The Delete key removes the current row as the user's deletion: Mono's grid removes rows on
		// that key without raising UserDeletedRow, so the grid's own deletion is off (designer).
		private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && this.dataGridView1.CurrentRow != null)
			{
				DataGridViewRow row = this.dataGridView1.CurrentRow;
				this.dataGridView1.Rows.Remove(row);
				dataGridView1_UserDeletedRow(this.dataGridView1, new DataGridViewRowEventArgs(row));
			}
		}

		/// <summary> This function is called upon every left or right click in the game world with the index of the clicked object.
		/// <param> roomIndex			The index of the room where the click occured </param>
		/// <param> location				The screen location of the click </param> </summary> 
		public static void objectSelectionMade(int roomIndex, ST3.PointF location)
		{
			// Maps a click in the game world onto the trigger being built, according to the
			// current selection mode. Each branch writes a field of the working trigger only on a
			// match, so the "!= -1" test after each loop tells a hit from a miss only if that
			// field still held -1 before the click.
			int				objectIndex		= 0;

			switch (LevelEditorInfo.objectSelectionMode)
			{
				case ObjectSelectionMode.StepTile:
				{	// User is making a trigger based on step tile
					objectIndex = 0;
					// The stored number is a position among the counted step tiles, not the list
					// index. Only tiles with X below 32 * room width are counted. For example,
					// with Width 10 the limit is 320: a tile at X=350 earlier in the list is
					// skipped, so the next tile below 320 keeps the lower number.
					for (int a = 0; a < Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggerStepList.Count; a++)
					{	// step through step tiles to find the correct one
						// The match test comes before the counting test, so the clicked tile gets
						// the count of the tiles before it, whatever its own X.
						if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggerStepList[a].Location.Equals(location, 0, 0))
						{	// found correct step tile
							LevelEditorInfo.tempTrigger.triggerStepNumber = objectIndex;
							break;
						}
						else if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggerStepList[a].Location.X < 32*(int)Game.areas[Game.currentArea].rooms[roomIndex].dungeonProperties.Width)
						{	// increment object index (as opposed to upper level switches)
							objectIndex++;
						}
					}
					if (LevelEditorInfo.tempTrigger.triggerStepNumber != -1)
					{	// found a valid step tile at click location
						LevelEditorInfo.spritesForm.CorrectObjectHasBeenClicked();
					}
				}
				break;
				
				case ObjectSelectionMode.SwitchTile:
				{	// User is making a trigger based on switch tile
					objectIndex = 0;
					// Numbered the same way as step tiles: a position among switches with X below
					// 32 * room width.
					for (int a = 0; a < Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggerSwitchList.Count; a++)
					{	// step through switches to find the correct one
						if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggerSwitchList[a].Location.Equals(location, 0, 0))
						{	// found correct switch
							LevelEditorInfo.tempTrigger.triggerSwitchNumber = objectIndex;
							break;
						}
						else if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggerSwitchList[a].Location.X < 32*(int)Game.areas[Game.currentArea].rooms[roomIndex].dungeonProperties.Width)
						{	// increment object index (as opposed to upper level switches)
							objectIndex++;
						}
					}
					if (LevelEditorInfo.tempTrigger.triggerSwitchNumber != -1)
					{	// found a valid switch at click location
						LevelEditorInfo.spritesForm.CorrectObjectHasBeenClicked();
					}
				}
				break;
				
				case ObjectSelectionMode.Door:
				{	// User is making a trigger based on a door
					// Doors store their own doorNumber rather than a counted position, so list
					// order and X do not matter here.
					for (int a = 0; a < Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.doorList.Count; a++)
					{	// step through doors to find the correct one
						if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.doorList[a].Location.Equals(location, 0, 0))
						{	// found correct door
							LevelEditorInfo.tempTrigger.triggerObjectNumber = Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.doorList[a].doorNumber;
							break;
						}
					}
					if (LevelEditorInfo.tempTrigger.triggerObjectNumber != -1)
					{	// found a valid door at click location
						LevelEditorInfo.spritesForm.CorrectObjectHasBeenClicked();
					}
				}
				break;
				
				case ObjectSelectionMode.ExplodingWall:
				{	// User is making a trigger based on a breakable wall
					for (int a = 0; a < Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList.Count; a++)
					{	// step through breakable walls to find the correct one
						if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList[a].Location.Equals(location, 0, 0))
						{	// found correct breakable wall
							// Only a wall marked as starter gives a number. Clicking any other
							// wall leaves triggerObjectNumber unchanged, so the check below does
							// not pass on that click.
							if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList[a].starter == true)
							{
								LevelEditorInfo.tempTrigger.triggerObjectNumber = Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.wallList[a].doorNumber;
							}
							break;
						}
					}
					if (LevelEditorInfo.tempTrigger.triggerObjectNumber != -1)
					{	// found a valid wall at click location
						LevelEditorInfo.spritesForm.CorrectObjectHasBeenClicked();
					}
				}
				break;

				case ObjectSelectionMode.TreasureChest:
				{
					objectIndex = 0;
					// Chests, trigger tiles, items and enemies use the same counted numbering as
					// step tiles, limited to X below 32 * room width.
					for (int a = 0; a < Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.treasureChestList.Count; a++)
					{	// step through chests to find the correct one
						if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.treasureChestList[a].Location.Equals(location, 0, 0))
						{	// found correct chest
							LevelEditorInfo.tempTrigger.triggerObjectNumber = objectIndex;
							break;
						}
						else if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.treasureChestList[a].Location.X < 32*(int)Game.areas[Game.currentArea].rooms[roomIndex].dungeonProperties.Width)
						{	// increment object index (as opposed to upper level chests)
							objectIndex++;
						}
					}
					if (LevelEditorInfo.tempTrigger.triggerObjectNumber != -1)
					{	// found a valid chest at click location
						LevelEditorInfo.spritesForm.CorrectObjectHasBeenClicked();
					}
				}
				break;

				case ObjectSelectionMode.TriggerTile:
				{
					objectIndex = 0;
					for (int a = 0; a < Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggeredTileList.Count; a++)
					{	// step through tile triggers to find the correct one
						if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggeredTileList[a].Location.Equals(location, 0, 0))
						{	// found correct trigger tile
							LevelEditorInfo.tempTrigger.triggerObjectNumber = objectIndex;
							break;
						}
						else if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonObjects.triggeredTileList[a].Location.X < 32*(int)Game.areas[Game.currentArea].rooms[roomIndex].dungeonProperties.Width)
						{	// increment object index (as opposed to upper level switches)
							objectIndex++;
						}
					}
					if (LevelEditorInfo.tempTrigger.triggerObjectNumber != -1)
					{	// found a valid trigger tile at click location
						LevelEditorInfo.spritesForm.CorrectObjectHasBeenClicked();
					}
				}
				break;

				case ObjectSelectionMode.Item:
				{
					objectIndex = 0;
					for (int a = 0; a < Game.areas[Game.currentArea].rooms[roomIndex].items.itemList.Count; a++)
					{	// step through items to find the correct one
						// Items and enemies are matched with different extra arguments to Equals
						// than tiles, switches, doors and walls.
						if (Game.areas[Game.currentArea].rooms[roomIndex].items.itemList[a].Location.Equals(location, 0, 8))
						{	// found correct item						
							LevelEditorInfo.tempTrigger.triggerObjectNumber = objectIndex;
							break;
						}
						else if (Game.areas[Game.currentArea].rooms[roomIndex].items.itemList[a].Location.X < 32*(int)Game.areas[Game.currentArea].rooms[roomIndex].dungeonProperties.Width)
						{	// increment object index (as opposed to upper level switches)
							objectIndex++;
						}
					}
					if (LevelEditorInfo.tempTrigger.triggerObjectNumber != -1)
					{	// found a valid item at click location
						// Item is the only object type set here on a hit. The other object types
						// are set when their option is chosen in the combo box.
						LevelEditorInfo.tempTrigger.triggerObject = Trigger.TriggerObject.Item;
						LevelEditorInfo.spritesForm.CorrectObjectHasBeenClicked();
					}
				}
				break;
				
				case ObjectSelectionMode.Enemy:
				{
					objectIndex = 0;
					for (int a = 0; a < Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList.Count; a++)
					{	// step through enemies to find the correct one
						// Invincible enemies are neither matched nor counted, so an enemy's number
						// is its position among killable enemies only.
						if (!Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList[a].invincible)
						{	// only check enemies that can be killed
							if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList[a].Location.Equals(location, 0, 8))
							{	// found correct enemy						
								LevelEditorInfo.tempTrigger.triggerEnemyNumber = objectIndex;
								break;
							}
							else if (Game.areas[Game.currentArea].rooms[roomIndex].dungeonEnemies.enemyList[a].Location.X < 32*(int)Game.areas[Game.currentArea].rooms[roomIndex].dungeonProperties.Width)
							{	// increment object index (as opposed to upper level switches)
								objectIndex++;
							}
						}
					}
					if (LevelEditorInfo.tempTrigger.triggerEnemyNumber != -1)
					{	// found a valid enemy at click location
						LevelEditorInfo.spritesForm.CorrectObjectHasBeenClicked();
					}
				}
				break;
				
				case ObjectSelectionMode.AreaTrigger:
				{
					// The first area trigger at the click location wins. Returning skips the
					// shared exit of the switch.
					for (int a = 0; a < Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers.Count; a++)
					{	// step through area triggers (only select the top level)
						if (Game.areas[Game.currentArea].rooms[roomIndex].areaTriggers[a].Location.Equals(location, 0, 0))
						{	// found correct trigger tile
							// Selection mode is left as AreaTrigger, so the designer can click
							// another area trigger right away.
							LevelEditorInfo.spritesForm.AreaTriggerHasBeenClicked(roomIndex, a);
							return;		// return - no further processing required
						}
					}
				}
				break;
			}
		}
	}
}
