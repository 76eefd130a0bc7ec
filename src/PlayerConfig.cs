/*
 * Each time it is enabled, it fetches the player and opponent components from the GameController
 * singleton and locks the chains. It then publishes trainPosition as the static start position and
 * starts coroutines that place the opponents and the player's input. It does nothing if no
 * GameController exists yet.
 */
using UnityEngine;
using EVP;

public class PlayerConfig : MonoBehaviour {
	public float trainPosition;
	public float gyroPosition;

	GameController _gameController;
	TrainInputController _trainInputController;
	OpponentsAI m_opponentsAI;

	void OnEnable(){
		_gameController = GameController.instance;
		if (_gameController == null) {
			return;
		}

		_trainInputController = _gameController.m_playerController.GetComponent<TrainInputController> ();
		m_opponentsAI = _gameController.m_opponentController.GetComponent<OpponentsAI> ();

		_gameController.m_ChainLocking.lockChains ();

		TrainInputController.startingPosition = trainPosition;

		StartCoroutine (m_opponentsAI.SetPosition (trainPosition));
		StartCoroutine (_trainInputController.SetPosition (gyroPosition));
	}
}
