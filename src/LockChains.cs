using UnityEngine;

/// <summary>
/// Children are the chain links.
/// </summary>
public class LockChains : MonoBehaviour {

	public void lockChains()
	{
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).GetComponent<Rigidbody> ().isKinematic = true;
		}
	}
}
