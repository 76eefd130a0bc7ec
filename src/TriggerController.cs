/*
 * Reacts to trigger volumes that the vehicle passes through. Obstacle tags stop the parent's
 * spline movement and crash it. Detector tags show or hide the move-up or move-down prompt on the
 * level UI, depending on whether the parent vehicle is raised. The finish point stops the player's
 * spline movement and the opponent's motor, then advances the level task. Start caches the UI
 * manager singleton that these handlers use.
 */
using UnityEngine;
using FluffyUnderware.Curvy.Controllers;
using FluffyUnderware.Curvy.Examples;
public class TriggerController : MonoBehaviour {

	TrainInputController m_TrainInputController;
	LevelsUIManager m_levelsUIManager;

	void Start()
	{
		m_TrainInputController = GetComponentInParent<TrainInputController>();
		m_levelsUIManager = LevelsUIManager.instance;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Bridge") || other.CompareTag ("Lamp") || other.CompareTag("Light"))
		{
			Debug.Log ("other collider:" + other.gameObject.tag);
			GetComponentInParent<SplineController> ().enabled = false;
			GetComponentInParent<CrashController> ().Crash ();
		
		}
		// BridgeIndicator shows the move-down prompt unconditionally, while LightDetector shows it
		// only when the vehicle is raised.
		if (other.CompareTag("BridgeIndicator") || (other.CompareTag("LightDetector") && GetComponentInParent<VehicleController>().isUp == true))
		{
			m_levelsUIManager.MoveDownUI.SetActive (true);
		}
		// The move-up prompt appears only while the vehicle is lowered.
		if(other.CompareTag("LampDetector") && GetComponentInParent<VehicleController>().isUp == false)
		{
			m_levelsUIManager.MoveUpUI.SetActive (true);
		}

		// Finish acts on the GameController's current player and opponent, not on this object's
		// parent.
		if (other.tag == "FinishPoint") {
			GameObject player = GameController.instance.m_playerController.currentPlayer;
			GameObject opponent = GameController.instance.m_opponentController.currentOpponent;
			player.GetComponent<SplineController>().enabled = false;
			opponent.GetComponent<MotorController>().enabled = false;
			GameController.instance.m_levelController.ChangeTask ();
		}

	}

	/// <summary>
	/// Exit hides prompts without checking isUp, so hiding a prompt that was never shown just sets
	/// it inactive again.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag ("BridgeIndicator")) {
			m_levelsUIManager.MoveDownUI.SetActive (false);
		}
		if(other.CompareTag("LampDetector"))
		{
			m_levelsUIManager.MoveUpUI.SetActive (false);
		}

		if(other.CompareTag("LightDetector"))
		{
			m_levelsUIManager.MoveDownUI.SetActive (false);
		}
	}
}
