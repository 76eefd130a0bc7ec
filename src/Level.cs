/*
 * Serializable record of a level's tasks, their matching objects, and a cursor into the task list,
 * where -1 means no task has started.
 */
using UnityEngine;

[System.Serializable]
public class Level
{
	public Task[] m_Tasks;
	public GameObject[] m_TaskObjects;
	public int currentTaskNo=-1; 

	public bool areAllTasksComplete{
		get{ 
			if(m_Tasks==null || currentTaskNo<=-1){
				return false;
			}

			// With 3 tasks and the cursor at 2 holding areAllTasks, this is true; at cursor 1 it
			// is false and isACharacter is true.
			return (m_Tasks [currentTaskNo] == Task.areAllTasks) && (currentTaskNo == m_Tasks.Length - 1);
		}
	}

	public bool isACharacter{
		get{ 
			if(m_Tasks==null || currentTaskNo<=-1){
				return false;
			}

			return (m_Tasks [currentTaskNo] == Task.areAllTasks) && (currentTaskNo != m_Tasks.Length - 1);
		}
	}

	public void InitializeLevel(){
		currentTaskNo=-1;
	}
}
