/*
 * Holds every vehicle under this object and, at Start, activates only the one numbered by the
 * scene controller, records it as currentPlayer and switches to the back camera view.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    [HideInInspector]
    public GameObject currentPlayer;
    [HideInInspector]
    GameObject[] players;

    SceneController SC_Instance;

    /// <summary>
    /// Collected in Awake so the list exists before LockPlayers runs from Start.
    /// </summary>
    void Awake()
    {
      
            players = new GameObject[this.transform.childCount];

            for (int i = 0; i < players.Length; i++)
            {
                players[i] = this.transform.GetChild(i).gameObject;
            }

    }

    void Start()
    {
        SC_Instance = SceneController.instance;
        LockPlayers();
    }

    public void LockPlayers()
    {
        int vehicleNumber;


            vehicleNumber = SC_Instance.vehicleNumber;

            for (int i = 0; i < players.Length; i++)
            {
                // vehicleNumber is 0-based; a number with no matching child leaves every vehicle
                // off and currentPlayer unchanged.
                if (i == vehicleNumber)
                {
                    players[i].SetActive(true);
                    currentPlayer = players[i];

                    LevelsUIManager.instance.SetBackCamera();
                }
                else
                {
                    players[i].SetActive(false);
                }
            }
        


    }

}
