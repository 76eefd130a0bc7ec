/*
 * Raises or lowers the vehicle by playing paired body and stick animations. isUp prevents
 * replaying them and is set either way.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour {

	public float maxSpeed;
	public Animation BodyAnim;
	public Animation StickAnim;
	[HideInInspector]
	public bool isUp;

	public void MoveUp()
	{
		if (!isUp) {
			BodyAnim.Play ("BusUp");
			StickAnim.Play ("MoveUP");
		}
		isUp = true;
	}

	public void MoveDown()
	{
		if (isUp) {
			BodyAnim.Play ("BusDown");
			StickAnim.Play ("MoveDown");
		}
		isUp = false;
	}
}
