/*
 * Refreshes a child Text with the stored PlayerCash each time this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetUICash : MonoBehaviour {

    void OnEnable()
    {
        this.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("PlayerCash").ToString();
    }

   

}
