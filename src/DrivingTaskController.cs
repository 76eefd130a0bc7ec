/*
 * An empty component with no fields or behaviour; it only marks the GameObject it is attached to.
 */
using UnityEngine;

public class DrivingTaskController : MonoBehaviour {
}
