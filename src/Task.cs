public enum Task
{
	/// <summary>
	/// Default value, meaning no task is set.
	/// </summary>
	none,
	DrivingTask
}
