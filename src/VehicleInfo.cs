/*
 * Serializable data for one vehicle in a selection menu: a stat block and a showcase object that
 * drives in along one waypoint path and out along another. Initialize must run first. It caches
 * each path's children in order and takes the showcase object's first child as the transform to
 * move. The two coroutines share currentWaypointIndex and each waits on the other's busy flag, so
 * an exit finishes before an entry on the same vehicle begins, and the reverse.
 */
using UnityEngine;
using System.Collections;
using FluffyUnderware.Curvy.Controllers;
using FluffyUnderware.Curvy.Examples;
[System.Serializable]
public class VehicleSpecification
{
	public float suspension;
	public float braking;
	public float acceleration;
	public float power;
}
[System.Serializable]
public class VehicleInfo 
{
	public GameObject vehicles3d;
	[HideInInspector]
	public int currentWaypointIndex;
	public Transform WaypointEnterParent;
	public Transform WaypointLeaveParent;
	Transform[] WaypointsEnter;
	Transform[] WaypointsLeave;
	bool isEntering = false;
	bool isLeaving = false;
	Transform m_transform;
	float speed = 7.0f;

	public void Initialize()
	{
		WaypointsEnter = new Transform[WaypointEnterParent.childCount];
		for(int a=0;a<WaypointsEnter.Length;a++)
		{
			WaypointsEnter [a] = WaypointEnterParent.GetChild (a);
		}
		WaypointsLeave = new Transform[WaypointLeaveParent.childCount];
		for(int a=0;a<WaypointsLeave.Length;a++)
		{
			WaypointsLeave [a] = WaypointLeaveParent.GetChild (a);
		}
		m_transform = vehicles3d.transform.GetChild (0);
		ResetVehicle ();
	}

	/// <summary>
	/// On an empty path the index stays at 0, so the calling loop's test 0 &lt; 0 fails at once.
	/// </summary>
	void GotoNextPoint(Transform[] points) {
		// Returns if no points have been set up
		if (points.Length == 0)
			return;
		currentWaypointIndex++;
	}

	public IEnumerator MoveOnEnterWaypoints(float _speed)
	{
		Transform[] waypoints = WaypointsEnter;
		// isLeaving and isEntering stop the enter and leave paths from moving the same transform at
		// once.
		while (isLeaving) {
			yield return 0;
		}
		isEntering = true;
		ResetVehicle ();
		// The reset sets the index to 0 and this call moves it to 1, so motion starts toward the
		// second waypoint. The first waypoint is never a target.
		GotoNextPoint (waypoints);
		while(currentWaypointIndex<waypoints.Length)
		{
			// Each frame moves at most speed * deltaTime, using the field value 7. For example, at
			// 60 fps that is about 0.117 units per frame.
			m_transform.position = Vector3.MoveTowards (m_transform.position, waypoints [currentWaypointIndex].position, speed * Time.deltaTime);
			// Being within 0.5 units counts as arrival. When the index passes the last waypoint,
			// the loop ends with the transform near, but not exactly on, the final point.
			if(Vector3.Distance(waypoints[currentWaypointIndex].position,m_transform.position)<0.5f)
			{
				GotoNextPoint (waypoints);
			}
			yield return 0;
		}
		isEntering = false;
	}
	public IEnumerator MoveOnLeaveWaypoints(float _speed)
	{
		Transform[] waypoints = WaypointsLeave;

		while (isEntering) {
			yield return 0;
		}
		isLeaving = true;
		ResetVehicle ();
		GotoNextPoint (waypoints);
		while(currentWaypointIndex<waypoints.Length)
		{
			m_transform.position = Vector3.MoveTowards (m_transform.position, waypoints [currentWaypointIndex].position, speed * Time.deltaTime);
			if(Vector3.Distance(waypoints[currentWaypointIndex].position,m_transform.position)<0.5f)
			{
				GotoNextPoint (waypoints);
			}
			yield return 0;
		}
		isLeaving = false;
	}
	void ResetVehicle()
	{
		currentWaypointIndex = 0;
	}
}
