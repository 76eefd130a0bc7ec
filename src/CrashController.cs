/*
 * A crash only asks the level UI manager's shared instance to show its health rewarded-video
 * screen.
 */
using UnityEngine;

public class CrashController : MonoBehaviour {

	public void Crash()
	{
		LevelsUIManager.instance.ShowHealthRewardedVideoScreen ();
	}
}
