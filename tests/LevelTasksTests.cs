/*
 * Checks how LevelsController.SetTasks turns a level object's children into the level's task list
 * and which children it hides. It then checks how the current task index drives the level's
 * completion and character flags. Tests run one at a time because they share scene objects and
 * static state such as PlayerPrefs and Time.timeScale.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTasksTests
{
	/// <summary>
	/// The children are parented in the given order before SetTasks reads them. A fresh Level is
	/// assigned first so that SetTasks has a Level to fill.
	/// </summary>
	static LevelsController SetTasks(GameObject levelObject, params string[] taskNames)
	{
		foreach (string taskName in taskNames) {
			new GameObject (taskName).transform.SetParent (levelObject.transform);
		}
		LevelsController levelsController = new GameObject ("LevelsController").AddComponent<LevelsController> ();
		levelsController.m_level = new Level ();
		levelsController.SetTasks (levelObject);
		return levelsController;
	}

	[Fact]
	public void SetTasksMatchesNamesAndEndsTheListWithAreAllTasks()
	{
		GameObject levelObject = new GameObject ("Level1");
		Level level = SetTasks (levelObject, "DrivingTask", "Bridge", "DrivingTask none").m_level;

		// Three children give four entries: each child maps by position and an areAllTasks entry
		// is added at the end. So "Bridge" and "DrivingTask none" both become none.
		Assert.Equal (new[] { Task.DrivingTask, Task.none, Task.none, Task.areAllTasks }, level.m_Tasks);
		// A matched task is hidden until its turn; an unmatched child is left as it is.
		Assert.False (levelObject.transform.GetChild (0).gameObject.activeSelf);
		Assert.True (levelObject.transform.GetChild (1).gameObject.activeSelf);
		Assert.False (levelObject.transform.GetChild (2).gameObject.activeSelf);
	}

	[Fact]
	public void OnlyTheEndSlotCompletesTheLevelAndAMarkerBeforeItIsACharacter()
	{
		// The list here holds DrivingTask, areAllTasks, DrivingTask and the added end slot,
		// indexed from 0 by currentTaskNo.
		Level level = SetTasks (new GameObject ("Level2"), "DrivingTask", "areAllTasks", "DrivingTask").m_level;

		Assert.False (level.areAllTasksComplete || level.isACharacter);
		level.currentTaskNo = 1;
		Assert.True (level.isACharacter);
		Assert.False (level.areAllTasksComplete);
		level.currentTaskNo = 2;
		Assert.False (level.areAllTasksComplete || level.isACharacter);
		level.currentTaskNo = 3;
		Assert.True (level.areAllTasksComplete);
		Assert.False (level.isACharacter);
	}
}
