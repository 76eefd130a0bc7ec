/*
 * Runs a vehicle selection menu whose ownership flags, cash and chosen vehicle are stored in
 * PlayerPrefs. Start grants vehicles from the unlocked-level count, caches child objects, marks
 * vehicle 0 as owned and shows the saved vehicle. vehicleBtnAction is the central step: it swaps
 * the showcase vehicles through their waypoint coroutines and refreshes the indicators, stat bars
 * and lock state. Purchases go through unlockVehicle, either after the confirm dialog or after a
 * rewarded video whose outcome calls back a method by name. Play saves the selection and loads the
 * next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleMenuController : MonoBehaviour {

	public Transform VehiclePositionParent;
	GameObject[] VehiclePositions;
	int current_selected_vehicle;

	public Text your_cash;
	public Text vehicle_cash;
	public Image acceleration;
	public Image power;
	public Image braking;
	public Image suspension;
	public GameObject main_camera;
	int lock_index = 1;
	public GameObject unlock_previous_panel;
	public GameObject LockedPanel;
	public GameObject UnlockedPanel;
	public GameObject RewardedVideoPanel;
	public Transform IndicatorParent;

	public int[] set_vehicle_cash; 
	public float[] slider_position;
	int current_vehicle;
	public Text unlockText;
	public VehicleSpecification[] vehicle_specification;
	public GameObject NextLevelButton;
	private GameObject[] vehicles_images;
	public Transform Content;
	public VehicleInfo[] vehicleObjects;
	private Vector3 target_position;
	[Space(10)]
	public GameObject VideoNotAvailableScreen;
	public GameObject NotEnoughCashScreen;
	public GameObject SureYouWantToBuyDialog;
	public GameObject UnlockAllVehiclesButton;
	public GameObject[] Screens;
	public GameObject LockImage;
	public GameObject buyButton;


	float speed = 7.0f;

	void Start () {
		// GetInt returns 0 for a missing key, so a fresh install gets no vehicles from these
		// checks. A count of 4 or more grants vehicle 1, and 7 or more grants vehicle 2 and sets
		// UnlockVehicles.
		if (PlayerPrefs.GetInt ("LevelsUnlocked") >= 4) {
			PlayerPrefs.SetInt ("Vehicle1",1);
		}
		if (PlayerPrefs.GetInt ("LevelsUnlocked")>=7) {
			PlayerPrefs.SetInt ("Vehicle2",1);
			PlayerPrefs.SetInt ("UnlockVehicles",1);
		}
		VehiclePositions = new GameObject[VehiclePositionParent.childCount];
		for(int a=0;a<VehiclePositions.Length;a++)
		{
			VehiclePositions [a] = VehiclePositionParent.GetChild (a).gameObject;
		}
		current_vehicle = PlayerPrefs.GetInt ("currentVehicle");
		vehicles_images  = new GameObject[Content.childCount];
		for (int i = 0; i < vehicles_images.Length; i++) {
			vehicles_images[i] = Content.GetChild (i).gameObject;
		}
		if (!PlayerPrefs.HasKey ("PlayerCash")) {
			PlayerPrefs.SetInt ("PlayerCash",0);
		}
		// Vehicle 0 is saved as owned on every start, so at least one vehicle is always
		// selectable.
		PlayerPrefs.SetInt ("Vehicle" + 0, 1);
		settingPlayerCash ();
		foreach (VehicleInfo vehicleObject in vehicleObjects) {
			vehicleObject.Initialize ();
		}
		vehicleBtnAction(current_vehicle);
		CloseVideoNotAvailableScreen ();
		CloseNotEnoughCashScreen ();


	} 
	public void Play () {
		
		PlayerPrefs.SetInt ("currentVehicle",current_selected_vehicle);
		SceneController.instance.vehicleNumber = current_selected_vehicle;
		SceneController.instance.NextScene ();
	}

	public void PreviousScene()
	{
		SceneController.instance.PreviousScene ();
	}

	public void YesBuy()
	{
		unlockVehicle(current_selected_vehicle);
		SureYouWantToBuyDialog.SetActive (false);
	}

	public void NoBuy()
	{
		SureYouWantToBuyDialog.SetActive (false);
	}

	public void BuyVehicle()
	{
		LockScreens ();
		SureYouWantToBuyDialog.SetActive (true);
	}
		

	public void settingPlayerCash()
	{
		your_cash.text = PlayerPrefs.GetInt ("PlayerCash").ToString();
	}
	public void lockingUnlocking()
	{
		LockImage.SetActive (true);
		buyButton.SetActive (true);
		NextLevelButton.GetComponent<Button> ().interactable = false;
		// A price of 0 also counts as owned. Once a vehicle is owned, its price entry is zeroed in
		// memory, not in PlayerPrefs, so later checks pass on price alone.
		if (PlayerPrefs.GetInt ("Vehicle" + current_selected_vehicle) == 1 || set_vehicle_cash[current_selected_vehicle] == 0) {
			LockImage.SetActive (false);
			NextLevelButton.GetComponent<Button> ().interactable = true;
			buyButton.SetActive (false);
			set_vehicle_cash [current_selected_vehicle] = 0;
		}
	}

	void OnEnable()
	{
		
	}

	void OnDisable()
	{
		
	}
	#region -----GET CASH-----
	public void EarnFreeCash()
	{
		Debug.LogWarning ("VideoCash");
		// The two strings match this class's GetCashReward and NoCashRewardForUser methods, so
		// keep them in step with any rename.
		ConsoliAds.Instance.ShowRewardedVideo (gameObject, "GetCashReward", "NoCashRewardForUser");
	}
	#endregion
	public void CloseUnlockPreviousDialog()
	{
		unlock_previous_panel.SetActive (false);
	}
	public void unlockVehicle(int val)
	{
		int indexCheck = 0;
		bool isCompleted = false;

		for (int i = 0; i < vehicles_images.Length; i++) {

			// A vehicle can be bought only when the one before it is owned, except that i == 1
			// always passes. For example, val 3 matches only if Vehicle2 is saved as 1. val 2
			// always matches through i == 1. val 0 never matches and falls through to the
			// unlock-previous panel.
			if (PlayerPrefs.GetInt ("Vehicle" + i) == 1 || i == 1) {
				indexCheck = i + 1;
				if (indexCheck == val) {
					// The price is read at current_selected_vehicle, which equals val for both
					// callers here, YesBuy and GetVehicleReward.
					if (PlayerPrefs.GetInt ("PlayerCash") < set_vehicle_cash [current_selected_vehicle]) {
						LockScreens ();
						NotEnoughCashScreen.SetActive (true);
					} else {
						PlayerPrefs.SetInt ("Vehicle" + val, 1);
						PlayerPrefs.SetInt ("PlayerCash", PlayerPrefs.GetInt ("PlayerCash") - set_vehicle_cash [current_selected_vehicle]);
						settingPlayerCash ();
						lockingUnlocking ();
					}
					isCompleted = true;
				}
			}
		}
		// Owning the last vehicle sets UnlockVehicles, which Update then uses to hide the
		// unlock-all button.
		if (PlayerPrefs.GetInt ("Vehicle" + (vehicles_images.Length - 1)) == 1) {
			PlayerPrefs.SetInt ("UnlockVehicles", 1);
		}
		// No earlier vehicle matched, so the player is told to unlock the previous vehicle first.
		if (!isCompleted) {
			LockScreens ();
			unlock_previous_panel.SetActive (true);
		}

	}

	void Update () {
		// This runs only once per change, because hiding the button makes activeInHierarchy false
		// on later frames.
		if (PlayerPrefs.GetInt ("UnlockVehicles") == 1 && UnlockAllVehiclesButton.activeInHierarchy) {
			UnlockAllVehiclesButton.SetActive (false);
			lockingUnlocking ();
		}
		// The camera moves at most 1 unit per frame toward the selected vehicle's position marker.
		main_camera.transform.position = Vector3.MoveTowards(main_camera.transform.position, VehiclePositions[current_selected_vehicle].transform.position, 1.0f);
	}

	public void previousVehicle()
	{
		int index;
		if (current_selected_vehicle > 0) {
			// This wraps from 0 to the last vehicle. Above 0, the modulo leaves index - 1
			// unchanged.
			index = (current_selected_vehicle-1)%(vehicleObjects.Length);
		} else {
			index = vehicleObjects.Length-1;
		}
		vehicleBtnAction (index);
	}

	public void nextVehicle()
	{
		// With 3 vehicles, for example, index 2 wraps to 0.
		int index = (current_selected_vehicle+1) % (vehicleObjects.Length);
		vehicleBtnAction (index);
	}

	public void vehicleBtnAction(int val)
	{
		vehicle_cash.text = set_vehicle_cash[val].ToString();
		// The vehicle on show drives off by its leave waypoints and the chosen one comes in.
		StartCoroutine (vehicleObjects [current_selected_vehicle].MoveOnLeaveWaypoints (speed));
		current_selected_vehicle = val;
		StartCoroutine (vehicleObjects [val].MoveOnEnterWaypoints (speed));
		for (int i = 0; i < vehicleObjects.Length; i++) {
			// Only the chosen vehicle's showcase object stays active.
			vehicleObjects [i].vehicles3d.SetActive (i == val);
		}
		for(int i=0;i<IndicatorParent.childCount;i++)
		{
			// Each indicator's first child is its highlight, shown only for the chosen index.
			IndicatorParent.GetChild (i).GetChild (0).gameObject.SetActive (i == val);
		}
		if (val == 0) {
			unlockText.text = string.Empty;
		}
		if (val == 1) {
			unlockText.text = "UNLOCK LEVEL 4 TO UNLOCK THIS VEHICLE";
		}
		if (val == 2) {
			unlockText.text = "UNLOCK LEVEL 7 TO UNLOCK THIS VEHICLE";
		}
		settingVehicleProperties (val);
		detectVehiclePurchased (val);
		lockingUnlocking ();
	}

	public void settingVehicleProperties(int selectedVehicle)
	{
		SetPropertyValue (acceleration.transform.GetChild(0), (int)vehicle_specification [selectedVehicle].acceleration);
		SetPropertyValue (power.transform.GetChild(0), (int)vehicle_specification [selectedVehicle].power);
		SetPropertyValue (braking.transform.GetChild(0), (int)vehicle_specification [selectedVehicle].braking);
		SetPropertyValue (suspension.transform.GetChild(0), (int)vehicle_specification [selectedVehicle].suspension);
	}

	/// <summary>
	/// Shows the first val children as a bar. For example, val 3 with 5 children activates children
	/// 0 to 2 and hides 3 and 4. Callers truncate the float stats to int.
	/// </summary>
	private void SetPropertyValue(Transform propertyParent,int val)
	{
		for (int i = 0; i < propertyParent.childCount; i++) {
			if (i < val) {
				propertyParent.GetChild (i).gameObject.SetActive (true);
			} else {
				propertyParent.GetChild (i).gameObject.SetActive (false);
			}
		}
	}

	public void watchVideoToUnlockVehicle(int val)
	{
		Debug.Log ("XXX:" + val);
		target_position = new Vector3(slider_position[val],17,0);
		vehicle_cash.text = set_vehicle_cash[val].ToString();
		// This sets the selection directly, without vehicleBtnAction, so the showcase objects and
		// indicators stay as they are. The reward callback then buys this index.
		current_selected_vehicle = val;
		settingVehicleProperties (val);
		detectVehiclePurchased (val);
		ConsoliAds.Instance.ShowRewardedVideo (gameObject, "GetVehicleReward", "NoVehicleRewardForUser");
	}

	private void detectVehiclePurchased(int val)
	{
		// All three panels are hidden whatever val is.
		UnlockedPanel.SetActive (false);
		LockedPanel.SetActive (false);
		RewardedVideoPanel.SetActive (false);
	}

	public void GetVehicleReward()
	{
		unlockVehicle (current_selected_vehicle);
	}

	public void NoVehicleRewardForUser()
	{
		LockScreens ();
		VideoNotAvailableScreen.SetActive (true);
	}

	public void GetCashReward()
	{
		Debug.LogWarning ("unity vehicle Selection get reward");
		// Each completed video adds 3000 to the saved cash, and the label is then refreshed.
		PlayerPrefs.SetInt ("PlayerCash", PlayerPrefs.GetInt ("PlayerCash")+3000);
		settingPlayerCash ();
	}

	public void NoCashRewardForUser()
	{
		LockScreens ();
		VideoNotAvailableScreen.SetActive (true);
	}

	public void CloseVideoNotAvailableScreen()
	{
		VideoNotAvailableScreen.SetActive (false);
	}
	public void CloseNotEnoughCashScreen()
	{
		NotEnoughCashScreen.SetActive (false);
	}
	void LockScreens()
	{
		// Closes every dialog listed in Screens, so only the one opened next is visible.
		for (int i = 0; i < Screens.Length; i++) {
			Screens [i].SetActive (false);
		}
	}
	//---------Vehicle Reward-------
	public void GetBuggyCarReward()
	{
		// Grants vehicle 1 directly, skipping the cash check and the order check in unlockVehicle.
		PlayerPrefs.SetInt ("Vehicle1", 1);
		lockingUnlocking ();
	}
	public void WatchVideoforBuggyCar()
	{
		ConsoliAds.Instance.ShowRewardedVideo (gameObject, "GetBuggyCarReward", "NoVehicleRewardForUser");
	}
}
