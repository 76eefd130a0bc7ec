// Stand-in for the camera package's VehicleCameraController (EVP): it only keeps the view it is
// configured with. Compiled into src/Game.csproj, beside the game's VehicleViewConfig that it takes.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public enum Mode
		{
			SmoothFollow
		}

		public Mode mode;
		public VehicleViewConfig viewConfig;

		public void ConfigureCamera(VehicleViewConfig config)
		{
			viewConfig = config;
			mode = config.mode;
		}
	}
}
