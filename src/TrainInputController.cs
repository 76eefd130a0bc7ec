using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using FluffyUnderware.Curvy.Controllers;

public class TrainInputController : MonoBehaviour {

	/// <summary>
	/// The track position kept across Restart2 for the health reward; -1 means none is kept.
	/// </summary>
	public static float currentPosition = -1;
	/// <summary>
	/// The race's starting line, set by the level's PlayerConfig.
	/// </summary>
	public static float startingPosition;

	SplineController m_playerSpline
	{
		get{ return GetComponent<PlayerController> ().currentPlayer.GetComponent<SplineController> (); }
	}

	/// <summary>
	/// Waits a frame so that the player controller has chosen currentPlayer, then places it at the
	/// kept position, or at the given one when none is kept.
	/// </summary>
	public IEnumerator SetPosition(float position)
	{
		yield return 0;
		m_playerSpline.Position = currentPosition != -1 ? currentPosition : position;
	}

	public void Reset()
	{
		currentPosition = m_playerSpline.Position;
	}

	public void SetFinalDistances()
	{
		int distance = (int)(m_playerSpline.Position - startingPosition);
		foreach (GameObject finalDistance in LevelsUIManager.instance.finalDistances) {
			finalDistance.GetComponentInChildren<Text> ().text = distance.ToString ();
		}
	}
}
