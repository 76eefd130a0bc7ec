/*
 * Holds scene-wide references to the player, opponents, chain locking, levels and vehicle camera,
 * and exposes the latest awakened instance through a static field. When a second instance awakes,
 * the older instance's whole GameObject is destroyed and the newer one takes its place.
 */
using UnityEngine;
using EVP;
public class GameController : MonoBehaviour {
	public PlayerController m_playerController;
	public OpponentsController m_opponentController;
	public LockChains m_ChainLocking;

	[HideInInspector]
	public LevelsController m_levelController;
	public VehicleCameraController m_VehicleCameraController;

	public static GameController instance = null;

	private bool shouldDestroyOnLoad = true;

	void Awake()
	{
		MakeSingleton ();
		// Passing true also searches inactive children, so the level controller is found even if
		// its object starts disabled.
		m_levelController=GetComponentInChildren<LevelsController>(true);
	}

	public void MakeSingleton()
	{
		if (instance == null) {
			instance = this;
		} else {
			if (instance != this) {
				Destroy (instance.gameObject);
				instance = this;
			}
		}
	}

	public void MakeSingleton(bool _shouldDestroyOnLoad)
	{
		if (instance == null) {
			instance = this;
		} else {
			if (instance != this) {
				Destroy (instance.gameObject);
				instance = this;
			}
		}

		ShouldDestroyOnLoad = _shouldDestroyOnLoad;
	}

	public bool ShouldDestroyOnLoad
	{
		get { return shouldDestroyOnLoad; }
		set{
			shouldDestroyOnLoad = value;
			// Only the false case acts, and setting true later does not undo an earlier
			// DontDestroyOnLoad.
			if (!shouldDestroyOnLoad) {
				DontDestroyOnLoad (gameObject);
			}
		}
	}
}
