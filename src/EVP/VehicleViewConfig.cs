/*
 * Serializable settings holders for vehicle cameras: two nested inspector groups of orbit and
 * smooth-follow parameters, and a per-vehicle component that holds view transforms, a camera mode,
 * and distance, height and damping values. None of these types runs any logic; other code reads
 * their public fields.
 */
using UnityEngine;

namespace EVP
{
	/// <summary>
	/// Being serializable lets Unity show and save this group inside the inspector of whatever
	/// component holds it.
	/// </summary>
	[System.Serializable]
	public class CameraOrbitSettings
	{
		public float distance = 10.0f;

		[Space(5f)]
		public float horizontalSpeed = 5.0f;
		public float verticalSpeed = 2.5f;
		public float distanceSpeed = 10.0f;

		[Space(5f)]
		public float minVerticalAngle = -20.0f;
		public float maxVerticalAngle = 80.0f;
		public float minDistance = 5.0f;
		public float maxDistance = 50.0f;

		[Space(5f)]
		public float orbitDamping = 4.0f;
		public float distanceDamping = 4.0f;
	}

	[System.Serializable]
	public class CameraSmoothFollowSettings
	{
		public float distance = 10.0f;
		public float height = 5.0f;
		public float viewHeightRatio = 0.5f;

		[Space(5f)]
		public float heightDamping = 2.0f;
		public float rotationDamping = 3.0f;

		[Space(5f)]
		public bool followVelocity = true;
		public float velocityDamping = 5.0f;
	}

	public class VehicleViewConfig : MonoBehaviour {

		public Transform lookAtPoint;

		[Space(15f)]
		public Transform orbitView;
		public Transform driverView;
		public float viewMinHeight=0;

		/// <summary>
		/// Defaults to smooth-follow, so a vehicle uses that camera mode unless it is changed in
		/// the inspector.
		/// </summary>
		public VehicleCameraController.Mode mode = VehicleCameraController.Mode.SmoothFollow;
		public float viewDistance = 10;
		public float viewHeight = 3.5f;
		public float viewDamping = 3;
		public float viewMinDistance = 3.8f;
	}
}
