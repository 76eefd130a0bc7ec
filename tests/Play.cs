using System;
using System.IO;
using UnityEngine;

// Starts the game afresh through the host, with the saved settings given, and types commands.
static class Play
{
	public static void Start(params string[] prefs)
	{
		PlayerPrefs.DeleteAll ();
		for (int i = 0; i < prefs.Length; i += 2) {
			PlayerPrefs.SetInt (prefs [i], int.Parse (prefs [i + 1]));
		}
		TrainInputController.currentPosition = -1;
		Host.quit = false;
		Host.Start ();
	}

	// Runs the commands and returns what they printed.
	public static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			foreach (string command in commands) {
				Host.Run (command);
			}
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static bool Shown(string objectName)
	{
		return Host.Find (objectName) != null;
	}

	public static string Text(string objectName)
	{
		return Host.Find (objectName).GetComponent<UnityEngine.UI.Text> ().text;
	}

	public static int Scene
	{
		get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex; }
	}
}
