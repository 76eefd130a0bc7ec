/*
 * Inspector-held references to six camera GameObjects around a vehicle; nothing here reads or
 * switches them.
 */
using UnityEngine;

[System.Serializable]
public class CameraAngles{
	public GameObject LeftCamera;
	public GameObject RightCamera;
	public GameObject FrontCameraReverse;
	public GameObject TopCamera;
	public GameObject FrontCameraForward;
	public GameObject BackCamera;
}
	
public class VehicleCameraAngles : MonoBehaviour {
	public CameraAngles m_cameraAngles;
}
