public enum Task
{
	/// <summary>
	/// Default value, meaning no task is set.
	/// </summary>
	none,
	DrivingTask,
	/// <summary>
	/// Marks the end of a level's task list; earlier in the list it marks a character.
	/// </summary>
	areAllTasks
}
