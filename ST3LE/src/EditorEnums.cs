namespace ST3LE
{
	/// <summary>
	/// Used to tell treeViewObject and the current Mode what we're selecting
	/// </summary>
	public enum ObjectSelectionMode
	{
		/// <summary>
		/// As the first member, this has value zero and is the enum's default.
		/// </summary>
		None,
		AreaTrigger,
		StepTile,
		SwitchTile,
		TriggerTile,
		TreasureChest,
		Door,
		ExplodingWall,
		Item,
		Enemy
	}
	
	/// <summary>
	/// Used to determine which panels we are displaying
	/// in the 'right' side of the level editor.
	/// </summary>
	public enum Panels
	{
		Objects,
		Items,
		Enemies,
		Triggers,
		Dialog
	}
}
