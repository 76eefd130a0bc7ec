/*
 * A scene switcher that persists across scene loads and moves between scenes by build index, with
 * index 0 as the main menu. Each navigation method records its target in SceneNumber and then
 * loads it through SceneManager. Unlike GameController, a later duplicate destroys itself, so the
 * first instance stays registered.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour {	//Scene Number 0 = Main Menu

	public static SceneController instance = null;

	public int SceneNumber;
	private int MainMenuSceneNo=0;
	public int vehicleNumber;
	public int opponentNumber;
	public int currentLevel=2;

	private bool shouldDestroyOnLoad = true;

	// Use this for initialization
	void Awake(){
		// False here calls DontDestroyOnLoad, so this object and its fields carry over from one
		// scene to the next.
		MakeSingleton (false);
	}

	public int getSceneNumber(){
		return SceneManager.GetActiveScene ().buildIndex;
	}
	
	public void ReloadScene(){
		SceneNumber = getSceneNumber ();
		LoadScene (SceneNumber);
	}

	/// <summary>
	/// Relative moves start from the active scene's build index, so from index 3 NextScene loads 4
	/// and PreviousScene loads 2.
	/// </summary>
	public void NextScene(){
		SceneNumber = getSceneNumber ();
		LoadScene (SceneNumber+=1);
	}

	public void PreviousScene(){
		SceneNumber = getSceneNumber ();
		Debug.Log ("Here I am again"+SceneNumber);
		LoadScene (SceneNumber-=1);
	}

	public void GotoMainMenu(){
		SceneNumber = MainMenuSceneNo;
		LoadScene (SceneNumber);
	}

	public void GotoScene(int _SceneNumber){
		SceneNumber = _SceneNumber;
		LoadScene (SceneNumber);
	}

	void LoadScene(int _SceneNumber){
		SceneManager.LoadScene (_SceneNumber);
	}

	public void MakeSingleton(bool _shouldDestroyOnLoad)
	{
		if (instance == null) {
			instance = this;
		} else {
			if (instance != this) {
				// Only this duplicate's GameObject is destroyed; instance keeps pointing at the
				// first controller.
				Destroy (gameObject);
			}
		}

		ShouldDestroyOnLoad = _shouldDestroyOnLoad;
	}

	public bool ShouldDestroyOnLoad
	{
		get { return shouldDestroyOnLoad; }
		set{
			shouldDestroyOnLoad = value;
			if (!shouldDestroyOnLoad) {
				DontDestroyOnLoad (gameObject);
			}
		}
	}
}
