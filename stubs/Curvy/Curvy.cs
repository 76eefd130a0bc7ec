// Stand-in for the Curvy spline package (FluffyUnderware.Curvy): the empty types that the game's
// Curvy files name, and a track follower that moves along one axis in world units.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
	public interface ICurvyMetadata
	{
	}
}

// A namespace is seen from another assembly only through a type in it.
namespace FluffyUnderware.Curvy.ThirdParty.LibTessDotNet
{
	internal class Placeholder
	{
	}
}

namespace FluffyUnderware.Curvy.Generator
{
	public interface IOnRequestProcessing
	{
	}

	public class CGModule
	{
	}
}

namespace FluffyUnderware.Curvy.Controllers
{
	// Follows its track: each frame Position moves on by Speed and its object stands at that z.
	public class SplineController : MonoBehaviour
	{
		public float Position;
		public float Speed;

		void Update()
		{
			Position += Speed * Time.deltaTime;
			transform.position = new Vector3(transform.position.x, transform.position.y, Position);
		}
	}
}

namespace FluffyUnderware.Curvy.Examples
{
	// Drives the SplineController on its object at MaxSpeed; disabled, the vehicle halts.
	public class MotorController : MonoBehaviour
	{
		public float MaxSpeed;

		void Update()
		{
			GetComponent<Controllers.SplineController>().Position += MaxSpeed * Time.deltaTime;
		}
	}
}
