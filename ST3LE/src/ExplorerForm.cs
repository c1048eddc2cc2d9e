using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using ST3;

namespace ST3LE
{
	public class ExplorerForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		public TreeViewExt explorerTree;
		public ContextMenuStrip roomNodeContextMenu;
		private ToolStripMenuItem roomNodeOpenToolStripMenuItem;
		private ToolStripMenuItem roomNodeDeleteToolStripMenuItem;
		private ToolStripMenuItem roomNodeRenameToolStripMenuItem;
		public ContextMenuStrip areaNodeContextMenu;
		public ToolStripMenuItem areaNodeAddRoomToolStripMenuItem;
		private ToolStripMenuItem areaNodeDeleteToolStripMenuItem;
		private ToolStripMenuItem areaNodeRenameToolStripMenuItem;
		public ContextMenuStrip projectNodeContextMenu;
		public ToolStripMenuItem projectNodeAddAreaToolStripMenuItem;
		private ToolStripMenuItem projectNodeDeleteToolStripMenuItem;
		private ToolStripMenuItem projectNodeRenameToolStripMenuItem;
		public ContextMenuStrip cutsceneContextMenu;
		private ToolStripMenuItem cutsceneNodeOpenToolStripMenuItem;
		private ToolStripMenuItem cutsceneNodeDeleteToolStripMenuItem;
		private ToolStripMenuItem cutsceneNodeRenameToolStripMenuItem;
		public ContextMenuStrip cutsceneNodeContextMenu;
		public ToolStripMenuItem cutsceneNodeAddCutsceneToolstripMenuItem;

		public ExplorerForm()
		{
			InitializeComponent();
		}

		private void explorerTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if(((TreeView)sender).SelectedNode == null)
				return;

			LevelEditorInfo.mainForm.addTab(((TreeView)sender).SelectedNode.Text);
		}

		private void explorerTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			TreeView tree = (TreeView)sender;

			// If it's a right mouse click, make that node selected
			if(e.Button == MouseButtons.Right)
			{
				TreeNode selectedNode = tree.GetNodeAt(e.X, e.Y);
				tree.SelectedNode = selectedNode;
			}
		}

		private void explorerTree_KeyUp(object sender, KeyEventArgs e)
		{
			TreeView tree = (TreeView)sender;

			// If user pressed delete, delete the selected node
			if (e.KeyCode == Keys.Delete && tree.SelectedNode != null)
			{
				if (tree.SelectedNode.Level == 0)
				{
					this.projectNodeDeleteToolStripMenuItem_Click(sender, null);
				}
				else if (tree.SelectedNode.Level == 1)
				{
					if (tree.SelectedNode.Index == 0)
					{			
						MessageBox.Show("The " + tree.SelectedNode.Text + " cannot be deleted!", "StarTropics III Level Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						this.areaNodeDeleteToolStripMenuItem_Click(sender, null);
					}
				}
				else
				{
					if (tree.SelectedNode.Parent.Index == 0)
					{
						this.cutsceneNodeDeleteToolStripMenuItem_Click(sender, null);
					}
					else
					{
						this.roomNodeDeleteToolStripMenuItem_Click(sender, null);
					}
				}
			}

		}

		private void explorerTree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			string oldLabel = e.Node.Text;
			string newLabel = e.Label;

			if (newLabel == null || newLabel == "")
			{
				e.CancelEdit = true;
				return;
			}

			try
			{
				// Project
				if (((TreeView)sender).SelectedNode == ((TreeView)sender).Nodes[0])
				{
					string newPath = Game.DocumentsPath + "\\dungeons\\" + newLabel + ".st3";

					FileInfo oldFile = new FileInfo(Game.DocumentsPath + "\\dungeons\\" + oldLabel + ".st3");
					oldFile.MoveTo(newPath);

					Game.customGameName = newLabel;
				}
				// Area
				else if (((TreeView)sender).SelectedNode.Level == 1)
				{
					// Make sure an area with this name does not already exist
					for (int i = 0; i < Game.areas.Count; i++)
					{
						if (Game.areas[i].areaName == newLabel)
						{
							MessageBox.Show("An area with this name already exists!", "StarTropics III Level Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.CancelEdit = true;
							return;
						}
					}

					// Save the current area and set the current area to the area being edited
					int lastArea = Game.currentArea;
					Game.currentArea = LevelEditorInfo.FindAreaIndex(oldLabel);

					// Update the area itself
					Game.areas[Game.currentArea].areaName = newLabel;
					
					// Update all of the area's rooms
					for (int i = 0; i < Game.areas[Game.currentArea].rooms.Count; i++)
					{
						Game.areas[Game.currentArea].rooms[i].areaName = newLabel;
					}

					// Update XML
					XmlNode areaNode = Project.GetAreaXmlNode(oldLabel);
					areaNode.Attributes["name"].Value = newLabel;
					
					// Restore the current area
					Game.currentArea = lastArea;

					// Update any tabs on the main form
					foreach (TabPage tab in LevelEditorInfo.mainForm.roomsTabControl.TabPages)
					{
						if (tab.ToolTipText == oldLabel + "\\" + tab.Text)
						{
							tab.ToolTipText = newLabel + "\\" + tab.Text;
						}
					}

					// Save to file
					Project.Save();
				}
				// Cutscene
				else if (((TreeView)sender).SelectedNode.Parent.Index == 0)
				{
					// Make sure a cutscene with this name does not already exist
					for (int i = 0; i < Game.cutscenes.Count; i++)
					{
						if (Game.cutscenes[i].CutsceneName == newLabel)
						{
							MessageBox.Show("A cutscene with this name already exists!", "StarTropics III Level Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.CancelEdit = true;
							return;
						}
					}

					// Update the cutscene
					int cutsceneIndex = LevelEditorInfo.FindCutsceneIndex(oldLabel);
					Game.cutscenes[cutsceneIndex].CutsceneName = newLabel;

					// Update the XML
					XmlNode cutsceneNode = Project.GetCutsceneXmlNode(oldLabel);
					cutsceneNode.Attributes["name"].Value = newLabel;

					// Update any tabs on the main form
					foreach (TabPage tab in LevelEditorInfo.mainForm.roomsTabControl.TabPages)
					{
						if (tab.ToolTipText == "Cutscenes" + "\\" + oldLabel)
						{
							tab.Text = newLabel;
							tab.ToolTipText = "Cutscenes" + "\\" + newLabel;
							((EditorTab)tab.Controls[0]).name = newLabel;
							break;
						}
					}
					
					// Save to file
					Project.Save();
				}
				// Room
				else
				{
					//Save the current area and room and set the current area to the area being edited
					int lastArea = Game.currentArea;
					string lastAreaName = Game.customAreaName;

					// Make sure a room with this name does not already exist in the room's own area
					int roomAreaIndex = LevelEditorInfo.FindAreaIndex(e.Node.Parent.Text);
					for (int i = 0; i < Game.areas[roomAreaIndex].rooms.Count; i++)
					{
						if (Game.areas[roomAreaIndex].rooms[i].roomName == newLabel)
						{
							MessageBox.Show("A room with this name already exists in this area!", "StarTropics III Level Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
							e.CancelEdit = true;
							return;
						}
					}

					// Load the area again just in case
					Game.customAreaName = this.explorerTree.SelectedNode.Parent.Text;
					Game.currentArea = LevelEditorInfo.FindAreaIndex(Game.customAreaName);

					// Set area's starting/ending room
					if (Game.areas[Game.currentArea].areaProperties.StartingRoom == oldLabel)
						Game.areas[Game.currentArea].areaProperties.StartingRoom = newLabel;
					if (Game.areas[Game.currentArea].areaProperties.EndingRoom == oldLabel)
						Game.areas[Game.currentArea].areaProperties.EndingRoom = newLabel;
					XmlNode areaNode = Project.GetAreaXmlNode(Game.customAreaName);
					XmlNode startingRoomNode = ST3.Xml.FindNodeByName(areaNode, "StartingRoom");
					if (startingRoomNode.Attributes["value"].Value == oldLabel)
						startingRoomNode.Attributes["value"].Value = newLabel;
					XmlNode endingRoomNode = ST3.Xml.FindNodeByName(areaNode, "EndingRoom");
					if (endingRoomNode.Attributes["value"].Value == oldLabel)
						endingRoomNode.Attributes["value"].Value = newLabel;

					// Update any tabs on the main form
					foreach (TabPage tab in LevelEditorInfo.mainForm.roomsTabControl.TabPages)
					{
						if (tab.ToolTipText == Game.customAreaName + "\\" + oldLabel)
						{
							tab.Text = newLabel;
							tab.ToolTipText = Game.customAreaName + "\\" + newLabel;
							((RoomTab)tab.Controls[0]).name = newLabel;
							break;
						}
					}

					// Replace roomName in the area object
					for (int i = 0; i < Game.areas[Game.currentArea].rooms.Count; i++)
					{
						if (Game.areas[Game.currentArea].rooms[i].roomName == oldLabel)
						{
							Game.areas[Game.currentArea].rooms[i].roomName = newLabel;
							break;
						}
					}

					// Replace roomName in the XML
					XmlNode roomNode = Project.GetRoomXmlNode(Game.customAreaName, oldLabel);
					roomNode.Attributes["name"].Value = newLabel;

					// Replace any instances of this room being named as a warp room in the same area
					for (int i = 0; i < Game.areas[Game.currentArea].rooms.Count; i++)
					{
						if (Game.areas[Game.currentArea].rooms[i].dungeonProperties.WarpRoom == oldLabel)
						{
							Game.areas[Game.currentArea].rooms[i].dungeonProperties.WarpRoom = newLabel;
						}
					}
					XmlNode roomsNode = Project.GetRoomsXmlNode(Game.customAreaName);
					foreach (XmlNode aRoomNode in roomsNode.ChildNodes)
					{
						XmlNode warpRoomNode = ST3.Xml.FindNodeByName(aRoomNode, "WarpRoom");
						if (warpRoomNode != null)
						{
							if (warpRoomNode.Attributes["value"].Value == oldLabel)
							{
								warpRoomNode.Attributes["value"].Value = newLabel;
							}
						}
					}
					
					// Reload Property/ObjectPlacement/RoomExits lists as PropertyForm sets their visibility to false
					LevelEditorInfo.mainForm.RefreshPropertyGrids();

					// Save to file
					Project.Save();

					// Restore the current area and room			
					Game.currentArea = lastArea;
					Game.customAreaName = lastAreaName;
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "StarTropics III Level Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);				
				e.CancelEdit = true;
			}
		}

		private void projectNodeAddAreaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Use functions on mainForm to do this
			LevelEditorInfo.mainForm.addNewAreaToolStripMenuItem_Click(null, null);
		}

		private void projectNodeDeleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeView treeView = new TreeView();

			// Get the selected TreeView
			if (sender is ToolStripMenuItem)
			{
				ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
				ContextMenuStrip menuStrip = (ContextMenuStrip)menuItem.Owner;
				treeView = (TreeView)menuStrip.SourceControl ?? explorerTree; // Mono shows a node's menu with no SourceControl
			}
			else if (sender is TreeView)
			{
				treeView = (TreeView)sender;
			}

			TreeNode node = treeView.SelectedNode;

			DialogResult result = MessageBox.Show("'" + node.Text + "' will be deleted permanently along with ALL of the areas and ALL of the rooms associated with them.", "StarTropics III Level Editor", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

			if (result == DialogResult.OK)
			{
				FileInfo file = new FileInfo(Game.DocumentsPath + "\\dungeons\\" + Game.customGameName + ".st3");
				
				try
				{
					file.Delete();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "StarTropics III Level Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				LevelEditorInfo.mainForm.resetEverything();
			}
		}

		private void areaNodeAddRoomToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Use functions on mainForm to do this
			LevelEditorInfo.mainForm.addNewRoomToolStripMenuItem_Click(null, null);
		}

		private void areaNodeDeleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeView treeView = new TreeView();

			// Get the selected TreeView
			if (sender is ToolStripMenuItem)
			{
				ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
				ContextMenuStrip menuStrip = (ContextMenuStrip)menuItem.Owner;
				treeView = (TreeView)menuStrip.SourceControl ?? explorerTree;
			}
			else if (sender is TreeView)
			{
				treeView = (TreeView)sender;
			}

			TreeNode node = treeView.SelectedNode;
			
			DialogResult result = MessageBox.Show("'" + node.Text + "' will be deleted permanently along with ALL of the rooms associated with it.", "StarTropics III Level Editor", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

			if (result == DialogResult.OK)
			{
				node.Remove();

				// Remove the area from areasNode on the XML doc
				XmlNode areaNode = Project.GetAreaXmlNode(node.Text);
				areaNode.ParentNode.RemoveChild(areaNode);
			}
			else
			{
				return;
			}

			int areaIndex = -1;

			// Find the index for the area node that's about to get removed
			for (int i = 0; i < Game.areas.Count; i++)
			{
				if (Game.areas[i].areaName == node.Text)
				{
					areaIndex = i;

					// Remove the area from the Game
					Game.areas.RemoveAt(areaIndex);

					break;
				}
			}

			// Close/Reorder any tabs
			for (int i = LevelEditorInfo.mainForm.roomsTabControl.TabPages.Count - 1; i >= 0; i--)
			{
				RoomTab roomTabPage = LevelEditorInfo.mainForm.roomsTabControl.TabPages[i].Controls[0] as RoomTab;
				
				// If the tab is a RoomTabPage
				if (roomTabPage != null)
				{
					// If this tab is from the area about to be deleted, set it's index to -1 so it gets removed
					if (roomTabPage.areaIndex == areaIndex)
					{
						roomTabPage.areaIndex = -1;
					}
					// If this areaIndex is higher than the one being deleted, decrement it by 1
					else if (roomTabPage.areaIndex > areaIndex)
					{
						roomTabPage.areaIndex --;
					}
				}
			}

			// Remove the page from the tabControl (must be seperate from the statement above)
			for (int i = LevelEditorInfo.mainForm.roomsTabControl.TabPages.Count - 1; i >= 0; i--)
			{
				RoomTab roomTabPage = LevelEditorInfo.mainForm.roomsTabControl.TabPages[i].Controls[0] as RoomTab;
				
				// If the tab is a RoomTabPage
				if (roomTabPage != null)
				{
					// If this area index is -1, it means it's a room from an area that was just deleted!
					if (roomTabPage.areaIndex == -1)
					{
						LevelEditorInfo.mainForm.roomsTabControl.TabPages[i].Dispose();
					}

					// Stop the loop if we're out of tabs
					if (LevelEditorInfo.mainForm.roomsTabControl.TabPages.Count == 0)
					{
						break;
					}
				}

			}
			LevelEditorInfo.mainForm.roomsTabControl.ShowSelectedTab();

			Project.Save();
			LevelEditorInfo.mainForm.updateMenuItems();
		}

		private void roomNodeDeleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeView treeView = new TreeView();

			// Get the selected TreeView
			if (sender is ToolStripMenuItem)
			{
				ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
				ContextMenuStrip menuStrip = (ContextMenuStrip)menuItem.Owner;
				treeView = (TreeView)menuStrip.SourceControl ?? explorerTree;
			}
			else if (sender is TreeView)
			{
				treeView = (TreeView)sender;
			}

			// Set the current area to the area item being edited
			Game.currentArea = LevelEditorInfo.FindAreaIndex(LevelEditorInfo.explorerForm.explorerTree.SelectedNode.Parent.Text);
			Game.customAreaName = LevelEditorInfo.explorerForm.explorerTree.SelectedNode.Parent.Text;

			TreeNode node = treeView.SelectedNode;
			
			DialogResult result = MessageBox.Show("'" + node.Text + "' will be deleted permanently.", "StarTropics III Level Editor", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

			if (result == DialogResult.OK)
			{
				node.Remove();

				// Remove the room from the proper areaNode on the XML doc
				XmlNode roomNode = Project.GetRoomXmlNode(Game.customAreaName, node.Text);
				roomNode.ParentNode.RemoveChild(roomNode);
			}
			else
			{
				return;
			}

			int roomIndex = -1;

			for (int i = 0; i < Game.areas[Game.currentArea].rooms.Count; i++)
			{
				if (Game.areas[Game.currentArea].rooms[i].roomName == node.Text)
				{
					roomIndex = i;

					// Remove the room from the Game
					Game.areas[Game.currentArea].rooms.RemoveAt(roomIndex);

					break;
				}
			}

			// Updates rooms that connect to this one
			Game.areas[Game.currentArea].updateAdjacentRooms();

			// Close/Reorder any tabs (a copy of the list: closing one must not skip the next, and
			// closing one can make another current, which sets Game.currentArea to its area)
			int areaIndex = Game.currentArea;
			foreach (TabPage tabPage in new System.Collections.ArrayList(LevelEditorInfo.mainForm.roomsTabControl.TabPages))
			{
				RoomTab roomTabPage = tabPage.Controls[0] as RoomTab;

				if (roomTabPage != null && roomTabPage.areaIndex == areaIndex)
				{
					if (roomTabPage.roomIndex == roomIndex)
					{
						tabPage.Dispose();
					}
					else if (roomTabPage.roomIndex > roomIndex)
					{
						roomTabPage.roomIndex --;
						roomTabPage.roomOpenGL.Text = Convert.ToString(roomTabPage.roomIndex);
					}

				}
			}
			LevelEditorInfo.mainForm.roomsTabControl.ShowSelectedTab();

			Project.Save();
			LevelEditorInfo.mainForm.updateMenuItems();
		}

		private void cutsceneNodeAddCutsceneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Use functions on mainForm to do this
			LevelEditorInfo.mainForm.addNewCutsceneToolStripMenuItem_Click(null, null);
		}

		private void cutsceneNodeDeleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeView treeView = new TreeView();

			// Get the selected TreeView
			if (sender is ToolStripMenuItem)
			{
				ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
				ContextMenuStrip menuStrip = (ContextMenuStrip)menuItem.Owner;
				treeView = (TreeView)menuStrip.SourceControl ?? explorerTree;
			}
			else if (sender is TreeView)
			{
				treeView = (TreeView)sender;
			}

			LevelEditorInfo.FindCutsceneIndex(LevelEditorInfo.explorerForm.explorerTree.SelectedNode.Text);

			TreeNode node = treeView.SelectedNode;
			
			DialogResult result = MessageBox.Show("'" + node.Text + "' will be deleted permanently.", "StarTropics III Level Editor", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

			if (result == DialogResult.OK)
			{
				node.Remove();

				// Remove the cutscene from the cutscenesNode on the XML doc
				XmlNode cutsceneNode = Project.GetCutsceneXmlNode(node.Text);
				cutsceneNode.ParentNode.RemoveChild(cutsceneNode);
			}
			else
			{
				return;
			}

			int cutsceneIndex = -1;

			// Find the index for the cutscene node that's about to get removed
			for (int i = 0; i < Game.cutscenes.Count; i++)
			{
				if (Game.cutscenes[i].CutsceneName == node.Text)
				{
					cutsceneIndex = i;

					// Remove the cutscene from the Game
					Game.cutscenes.RemoveAt(cutsceneIndex);
					break;
				}
			}

			// Close/Reorder any tabs (a copy of the list: closing one must not skip the next)
			foreach (TabPage tabPage in new System.Collections.ArrayList(LevelEditorInfo.mainForm.roomsTabControl.TabPages))
			{
				CutsceneTab cutsceneTabPage = tabPage.Controls[0] as CutsceneTab;
				
				// If the tab is a CutsceneTab
				if (cutsceneTabPage != null)
				{
					// If this tab is for the cutscene being deleted, remove it
					if (cutsceneTabPage.CutsceneIndex == cutsceneIndex)
					{
						tabPage.Dispose();
					}
					// If this item being deleted has an index less than this one, decrement it by 1
					else if (cutsceneTabPage.CutsceneIndex > cutsceneIndex)
					{
						cutsceneTabPage.CutsceneIndex --;
					}


				}
			}
			LevelEditorInfo.mainForm.roomsTabControl.ShowSelectedTab();

			Project.Save();
			LevelEditorInfo.mainForm.updateMenuItems();
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Get the selected TreeNode
			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
			ContextMenuStrip menuStrip = (ContextMenuStrip)menuItem.Owner;
			TreeView treeView = (TreeView)menuStrip.SourceControl ?? explorerTree;
			TreeNode node = treeView.SelectedNode;

			LevelEditorInfo.mainForm.addTab(node.Text);
		}

		private void renameToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Get the selected TreeNode
			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
			ContextMenuStrip menuStrip = (ContextMenuStrip)menuItem.Owner;
			TreeView treeView = (TreeView)menuStrip.SourceControl ?? explorerTree;
			TreeNode node = treeView.SelectedNode;

			node.BeginEdit();
		}

		private void explorerTree_DragDrop(object sender, DragEventArgs e)
		{
			// Save/Remove the node that was just dragged
			TreeNode draggedNode = explorerTree.SelectedNode;
			int draggedLevel = draggedNode.Level;
			int draggedIndex = draggedNode.Index;
			int draggedParentIndex = explorerTree.SelectedNode.Parent.Index;
			draggedNode.Parent.Nodes.Remove(draggedNode);

			// Insert the dragged node right after the destination
			int newIndex = explorerTree.DragDropNode.Index + 1;
			// If the destination node is the parent, insert it at the 0 index (or index 1 if the drag dest node is in the project node)
			if (explorerTree.DragDropNode.Level == draggedLevel - 1)
			{
				newIndex = 0;
				
				if (draggedLevel == 1)
					newIndex = 1;

				explorerTree.DragDropNode.Nodes.Insert(newIndex, draggedNode);
			}
			else
			{
				explorerTree.DragDropNode.Parent.Nodes.Insert(newIndex, draggedNode);
			}

			RoomTab currentTab = null;
			
			if(LevelEditorInfo.mainForm.roomsTabControl.SelectedTab != null)
			{
				currentTab = LevelEditorInfo.mainForm.roomsTabControl.SelectedTab.Controls[0] as RoomTab;
			}

			if (draggedLevel == 1)
			{

				/////////////////////////////////
				// MOVE THE AREA IN GAME OBJECT//
				/////////////////////////////////

				draggedIndex --;
				newIndex --;

				Area draggedArea = Game.areas[draggedIndex];

				Game.areas.RemoveAt(draggedIndex);
				Game.areas.Insert(newIndex, draggedArea);

				// Reorder any tabs in which the areas indexes have changed
				for (int i = LevelEditorInfo.mainForm.roomsTabControl.TabPages.Count - 1; i >= 0; i--)
				{
					RoomTab roomTab = LevelEditorInfo.mainForm.roomsTabControl.TabPages[i].Controls[0] as RoomTab;
					if (roomTab != null)
					{
						if (roomTab.areaIndex == draggedIndex)
						{
							roomTab.areaIndex = newIndex;
						}

						// Areas are dragged downwards
						else if (draggedIndex < newIndex)
						{
							// If the areaIndex was between the old and new index move it down one
							if (roomTab.areaIndex > draggedIndex && roomTab.areaIndex <= newIndex)
							{
								roomTab.areaIndex --;
							}
							// Getting here means the areaIndex isn't affected and should be left alone
							else continue;
						}

						// Areas are dragged upwards
						else
						{
							// If the areaIndex was between the old and new index move it up one
							if (roomTab.areaIndex >= newIndex && roomTab.areaIndex < draggedIndex)
							{
								roomTab.areaIndex ++;
							}
							// Getting here means the areaIndex isn't affected and should be left alone
							else continue;
						}
					}
				}

				// Alter the XML
				XmlNode areasNodes = Project.GetAreasXmlNode();

				XmlNode draggedAreaNode = areasNodes.ChildNodes[draggedIndex];
				if (draggedIndex > newIndex)
				{		
					areasNodes.InsertBefore(draggedAreaNode, areasNodes.ChildNodes[newIndex]);
				}
				else
				{
					areasNodes.InsertAfter(draggedAreaNode, areasNodes.ChildNodes[newIndex]);
				}

				Project.Save();

				// Restore the previously selected area
				if (currentTab != null)
				{
					Game.currentArea = currentTab.areaIndex;
					Game.customAreaName = Game.areas[Game.currentArea].areaName;
				}
			}

			if (draggedLevel == 2)
			{
				/////////////////////////////////
				// MOVE THE ROOM IN GAME OBJECT//
				/////////////////////////////////

				// Cutscene
				if (draggedParentIndex == 0)
				{
					Cutscene draggedCutscene = Game.cutscenes[draggedIndex];

					Game.cutscenes.RemoveAt(draggedIndex);
					Game.cutscenes.Insert(newIndex, draggedCutscene);

					// Reorder any tabs in which the cutscenes indexes have changed
					for (int i = LevelEditorInfo.mainForm.roomsTabControl.TabPages.Count - 1; i >= 0; i--)
					{
						CutsceneTab cutsceneTab = LevelEditorInfo.mainForm.roomsTabControl.TabPages[i].Controls[0] as CutsceneTab;
						if (cutsceneTab != null)
						{
							if (cutsceneTab.CutsceneIndex == draggedIndex)
							{
								cutsceneTab.CutsceneIndex = newIndex;
							}

							// Rooms are dragged downwards
							else if (draggedIndex < newIndex)
							{
								// If the CutsceneIndex was between the old and new index move it down one
								if (cutsceneTab.CutsceneIndex > draggedIndex && cutsceneTab.CutsceneIndex <= newIndex)
								{
									cutsceneTab.CutsceneIndex --;
								}
								// Getting here means the CutsceneIndex isn't affected and should be left alone
								else continue;
							}

							// Rooms are dragged upwards
							else
							{
								// If the CutsceneIndex was between the old and new index move it up one
								if (cutsceneTab.CutsceneIndex >= newIndex && cutsceneTab.CutsceneIndex < draggedIndex)
								{
									cutsceneTab.CutsceneIndex ++;
								}
								// Getting here means the CutsceneIndex isn't affected and should be left alone
								else continue;
							}
						}
					}

					// Alter the XML
					XmlNode cutsceneNodes = Project.GetCutscenesXmlNode();

					XmlNode draggedCutsceneNode = cutsceneNodes.ChildNodes[draggedIndex];
					if (draggedIndex > newIndex)
					{		
						cutsceneNodes.InsertBefore(draggedCutsceneNode, cutsceneNodes.ChildNodes[newIndex]);
					}
					else
					{
						cutsceneNodes.InsertAfter(draggedCutsceneNode, cutsceneNodes.ChildNodes[newIndex]);
					}

					Project.Save();

					return;
				}

				draggedParentIndex--;

				Room draggedRoom = Game.areas[draggedParentIndex].rooms[draggedIndex];

				Game.areas[draggedParentIndex].rooms.RemoveAt(draggedIndex);
				Game.areas[draggedParentIndex].rooms.Insert(newIndex, draggedRoom);

				// Reorder any tabs in which the rooms indexes have changed
				for (int i = LevelEditorInfo.mainForm.roomsTabControl.TabPages.Count - 1; i >= 0; i--)
				{
					RoomTab roomTab = LevelEditorInfo.mainForm.roomsTabControl.TabPages[i].Controls[0] as RoomTab;
					if (roomTab != null && roomTab.areaIndex == draggedParentIndex)
					{
						if (roomTab.roomIndex == draggedIndex)
						{
							roomTab.roomIndex = newIndex;
						}

						// Rooms are dragged downwards
						else if (draggedIndex < newIndex)
						{
							// If the roomIndex was between the old and new index move it down one
							if (roomTab.roomIndex > draggedIndex && roomTab.roomIndex <= newIndex)
							{
								roomTab.roomIndex --;
							}
						}

						// Rooms are dragged upwards
						else
						{
							// If the roomIndex was between the old and new index move it up one
							if (roomTab.roomIndex >= newIndex && roomTab.roomIndex < draggedIndex)
							{
								roomTab.roomIndex ++;
							}
						}

						roomTab.roomOpenGL.Text = Convert.ToString(roomTab.roomIndex);
					}
				}

				// Alter the XML
				XmlNode roomsNodes = Project.GetRoomsXmlNode(Game.areas[draggedParentIndex].areaName);

				XmlNode draggedRoomNode = roomsNodes.ChildNodes[draggedIndex];
				if (draggedIndex > newIndex)
				{		
					roomsNodes.InsertBefore(draggedRoomNode, roomsNodes.ChildNodes[newIndex]);
				}
				else
				{
					roomsNodes.InsertAfter(draggedRoomNode, roomsNodes.ChildNodes[newIndex]);
				}

				// Updates rooms that connect to this one
				Game.areas[draggedParentIndex].updateAdjacentRooms();

				Project.Save();

				// Restore the previously selected room
				if (currentTab != null)
				{
					Game.currentRoom = currentTab.roomIndex;
				}
			}

		}

		private void explorerTree_DragOver(object sender, DragEventArgs e)
		{
			// Save the parent node based on dragged node type
			TreeNode parentNode = explorerTree.SelectedNode.Parent;
			if (explorerTree.DragDropNode != parentNode && explorerTree.DragDropNode.Parent != parentNode)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			if (explorerTree.SelectedNode == explorerTree.DragDropNode)
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void explorerTree_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			// Do not drag project node or cutscenes node
			if (explorerTree.SelectedNode == explorerTree.Nodes[0] || explorerTree.SelectedNode == explorerTree.Nodes[0].Nodes[0])
			{
				e.Action = DragAction.Cancel;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.roomNodeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.roomNodeOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.roomNodeDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.roomNodeRenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.areaNodeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.areaNodeAddRoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.areaNodeDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.areaNodeRenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.projectNodeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.projectNodeAddAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.projectNodeDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.projectNodeRenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cutsceneContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cutsceneNodeOpenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cutsceneNodeDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cutsceneNodeRenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.explorerTree = new TreeViewExt();
			this.cutsceneNodeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cutsceneNodeAddCutsceneToolstripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.roomNodeContextMenu.SuspendLayout();
			this.areaNodeContextMenu.SuspendLayout();
			this.projectNodeContextMenu.SuspendLayout();
			this.cutsceneContextMenu.SuspendLayout();
			this.cutsceneNodeContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// roomNodeContextMenu
			// 
			this.roomNodeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.roomNodeOpenToolStripMenuItem,
			this.roomNodeDeleteToolStripMenuItem,
			this.roomNodeRenameToolStripMenuItem});
			this.roomNodeContextMenu.Name = "contextMenuStrip1";
			this.roomNodeContextMenu.Size = new System.Drawing.Size(125, 70);
			// 
			// roomNodeOpenToolStripMenuItem
			// 
			this.roomNodeOpenToolStripMenuItem.Image = global::ST3LE.Properties.Resources.menuOpenDocument;
			this.roomNodeOpenToolStripMenuItem.Name = "roomNodeOpenToolStripMenuItem";
			this.roomNodeOpenToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.roomNodeOpenToolStripMenuItem.Text = "Open";
			this.roomNodeOpenToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// roomNodeDeleteToolStripMenuItem
			// 
			this.roomNodeDeleteToolStripMenuItem.Image = global::ST3LE.Properties.Resources.menuDelete;
			this.roomNodeDeleteToolStripMenuItem.Name = "roomNodeDeleteToolStripMenuItem";
			this.roomNodeDeleteToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.roomNodeDeleteToolStripMenuItem.Text = "Delete";
			this.roomNodeDeleteToolStripMenuItem.Click += new System.EventHandler(this.roomNodeDeleteToolStripMenuItem_Click);
			// 
			// roomNodeRenameToolStripMenuItem
			// 
			this.roomNodeRenameToolStripMenuItem.Name = "roomNodeRenameToolStripMenuItem";
			this.roomNodeRenameToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.roomNodeRenameToolStripMenuItem.Text = "Rename";
			this.roomNodeRenameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
			// 
			// areaNodeContextMenu
			// 
			this.areaNodeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.areaNodeAddRoomToolStripMenuItem,
			this.areaNodeDeleteToolStripMenuItem,
			this.areaNodeRenameToolStripMenuItem});
			this.areaNodeContextMenu.Name = "contextMenuStrip1";
			this.areaNodeContextMenu.Size = new System.Drawing.Size(159, 70);
			// 
			// areaNodeAddRoomToolStripMenuItem
			// 
			this.areaNodeAddRoomToolStripMenuItem.Image = global::ST3LE.Properties.Resources.menuNewDocument;
			this.areaNodeAddRoomToolStripMenuItem.Name = "areaNodeAddRoomToolStripMenuItem";
			this.areaNodeAddRoomToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.areaNodeAddRoomToolStripMenuItem.Text = "Add New Room";
			this.areaNodeAddRoomToolStripMenuItem.Click += new System.EventHandler(this.areaNodeAddRoomToolStripMenuItem_Click);
			// 
			// areaNodeDeleteToolStripMenuItem
			// 
			this.areaNodeDeleteToolStripMenuItem.Image = global::ST3LE.Properties.Resources.menuDelete;
			this.areaNodeDeleteToolStripMenuItem.Name = "areaNodeDeleteToolStripMenuItem";
			this.areaNodeDeleteToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.areaNodeDeleteToolStripMenuItem.Text = "Delete";
			this.areaNodeDeleteToolStripMenuItem.Click += new System.EventHandler(this.areaNodeDeleteToolStripMenuItem_Click);
			// 
			// areaNodeRenameToolStripMenuItem
			// 
			this.areaNodeRenameToolStripMenuItem.Name = "areaNodeRenameToolStripMenuItem";
			this.areaNodeRenameToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
			this.areaNodeRenameToolStripMenuItem.Text = "Rename";
			this.areaNodeRenameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
			// 
			// projectNodeContextMenu
			// 
			this.projectNodeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.projectNodeAddAreaToolStripMenuItem,
			this.projectNodeDeleteToolStripMenuItem,
			this.projectNodeRenameToolStripMenuItem});
			this.projectNodeContextMenu.Name = "contextMenuStrip1";
			this.projectNodeContextMenu.Size = new System.Drawing.Size(155, 70);
			// 
			// projectNodeAddAreaToolStripMenuItem
			// 
			this.projectNodeAddAreaToolStripMenuItem.Image = global::ST3LE.Properties.Resources.menuNewDocument;
			this.projectNodeAddAreaToolStripMenuItem.Name = "projectNodeAddAreaToolStripMenuItem";
			this.projectNodeAddAreaToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.projectNodeAddAreaToolStripMenuItem.Text = "Add New Area";
			this.projectNodeAddAreaToolStripMenuItem.Click += new System.EventHandler(this.projectNodeAddAreaToolStripMenuItem_Click);
			// 
			// projectNodeDeleteToolStripMenuItem
			// 
			this.projectNodeDeleteToolStripMenuItem.Image = global::ST3LE.Properties.Resources.menuDelete;
			this.projectNodeDeleteToolStripMenuItem.Name = "projectNodeDeleteToolStripMenuItem";
			this.projectNodeDeleteToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.projectNodeDeleteToolStripMenuItem.Text = "Delete";
			this.projectNodeDeleteToolStripMenuItem.Click += new System.EventHandler(this.projectNodeDeleteToolStripMenuItem_Click);
			// 
			// projectNodeRenameToolStripMenuItem
			// 
			this.projectNodeRenameToolStripMenuItem.Name = "projectNodeRenameToolStripMenuItem";
			this.projectNodeRenameToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.projectNodeRenameToolStripMenuItem.Text = "Rename";
			this.projectNodeRenameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
			// 
			// cutsceneContextMenu
			// 
			this.cutsceneContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cutsceneNodeOpenToolStripMenuItem,
			this.cutsceneNodeDeleteToolStripMenuItem,
			this.cutsceneNodeRenameToolStripMenuItem});
			this.cutsceneContextMenu.Name = "contextMenuStrip1";
			this.cutsceneContextMenu.Size = new System.Drawing.Size(125, 70);
			// 
			// cutsceneNodeOpenToolStripMenuItem
			// 
			this.cutsceneNodeOpenToolStripMenuItem.Image = global::ST3LE.Properties.Resources.menuOpenDocument;
			this.cutsceneNodeOpenToolStripMenuItem.Name = "cutsceneNodeOpenToolStripMenuItem";
			this.cutsceneNodeOpenToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.cutsceneNodeOpenToolStripMenuItem.Text = "Open";
			this.cutsceneNodeOpenToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// cutsceneNodeDeleteToolStripMenuItem
			// 
			this.cutsceneNodeDeleteToolStripMenuItem.Image = global::ST3LE.Properties.Resources.menuDelete;
			this.cutsceneNodeDeleteToolStripMenuItem.Name = "cutsceneNodeDeleteToolStripMenuItem";
			this.cutsceneNodeDeleteToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.cutsceneNodeDeleteToolStripMenuItem.Text = "Delete";
			this.cutsceneNodeDeleteToolStripMenuItem.Click += new System.EventHandler(this.cutsceneNodeDeleteToolStripMenuItem_Click);
			// 
			// cutsceneNodeRenameToolStripMenuItem
			// 
			this.cutsceneNodeRenameToolStripMenuItem.Name = "cutsceneNodeRenameToolStripMenuItem";
			this.cutsceneNodeRenameToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.cutsceneNodeRenameToolStripMenuItem.Text = "Rename";
			this.cutsceneNodeRenameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
			// 
			// explorerTree
			// 
			this.explorerTree.AllowDrop = true;
			this.explorerTree.AllowNodeDragging = true;
			this.explorerTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.explorerTree.LabelEdit = true;
			this.explorerTree.Location = new System.Drawing.Point(0, 0);
			this.explorerTree.Name = "explorerTree";
			this.explorerTree.Size = new System.Drawing.Size(292, 266);
			this.explorerTree.TabIndex = 2;
			this.explorerTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.explorerTree_NodeMouseDoubleClick);
			this.explorerTree.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.explorerTree_QueryContinueDrag);
			this.explorerTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.explorerTree_AfterLabelEdit);
			this.explorerTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.explorerTree_DragDrop);
			this.explorerTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.explorerTree_KeyUp);
			this.explorerTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.explorerTree_NodeMouseClick);
			this.explorerTree.DragOver += new System.Windows.Forms.DragEventHandler(this.explorerTree_DragOver);
			// 
			// cutsceneNodeContextMenu
			// 
			this.cutsceneNodeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cutsceneNodeAddCutsceneToolstripMenuItem});
			this.cutsceneNodeContextMenu.Name = "contextMenuStrip1";
			this.cutsceneNodeContextMenu.Size = new System.Drawing.Size(177, 48);
			// 
			// cutsceneNodeAddCutsceneToolstripMenuItem
			// 
			this.cutsceneNodeAddCutsceneToolstripMenuItem.Image = global::ST3LE.Properties.Resources.menuNewCutscene;
			this.cutsceneNodeAddCutsceneToolstripMenuItem.Name = "cutsceneNodeAddCutsceneToolstripMenuItem";
			this.cutsceneNodeAddCutsceneToolstripMenuItem.Size = new System.Drawing.Size(176, 22);
			this.cutsceneNodeAddCutsceneToolstripMenuItem.Text = "Add New Cutscene";
			this.cutsceneNodeAddCutsceneToolstripMenuItem.Click += new System.EventHandler(this.cutsceneNodeAddCutsceneToolStripMenuItem_Click);
			// 
			// ExplorerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.explorerTree);
			this.Name = "ExplorerForm";
			this.Text = "ExplorerForm";
			this.roomNodeContextMenu.ResumeLayout(false);
			this.areaNodeContextMenu.ResumeLayout(false);
			this.projectNodeContextMenu.ResumeLayout(false);
			this.cutsceneContextMenu.ResumeLayout(false);
			this.cutsceneNodeContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
