using UnityEngine;
using System.Collections;
using FluffyUnderware.Curvy.Controllers;

public class OpponentsAI : MonoBehaviour {

	/// <summary>
	/// Waits a frame so that the opponents controller has chosen currentOpponent, then places it
	/// on its track.
	/// </summary>
	public IEnumerator SetPosition(float position)
	{
		yield return 0;
		GetComponent<OpponentsController> ().currentOpponent.GetComponent<SplineController> ().Position = position;
	}
}
