using UnityEngine;

/// <summary>
/// Children are the opponents; the one at SceneController.opponentNumber is activated and becomes
/// currentOpponent.
/// </summary>
public class OpponentsController : MonoBehaviour {

	[HideInInspector]
	public GameObject currentOpponent;
	GameObject[] opponents;

	void Awake()
	{
		opponents = new GameObject[transform.childCount];
		for (int i = 0; i < opponents.Length; i++) {
			opponents [i] = transform.GetChild (i).gameObject;
		}
	}

	void Start()
	{
		int opponentNumber = SceneController.instance.opponentNumber;
		for (int i = 0; i < opponents.Length; i++) {
			opponents [i].SetActive (i == opponentNumber);
			if (i == opponentNumber) {
				currentOpponent = opponents [i];
			}
		}
	}
}
