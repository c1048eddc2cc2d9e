namespace ST3
{
	/// <summary>
	/// The number a door answers to when a trigger opens doors; its members are named after the
	/// first door texture of each pair. TriggerActions.openDoor takes 4 to mean every door.
	/// </summary>
	public enum DoorNumber
	{
		wall_empty,
		wall_up,
		wall_right,
		wall_upper_right
	}
}
