using UnityEngine;

[System.Serializable()]
public class characterHandler :MonoBehaviour{
	public controlScript controlHandler;
	public GameObject characterMesh;
	public GameObject characterCam;
	public GameObject joystick;
	public GameObject vehicleControls;
	public GameObject tractor;
	public GameObject tractorMainCam;
	public GameObject tractorHeadCam;
	public GameObject tractorFarmer;
	public GameObject tractorExitPoint;
	public GameObject mower;
	public GameObject mowerMainCam;
	public GameObject mowerHeadCam;
	public GameObject mowerFarmer;
	public GameObject mowerExitPoint;
	public GameObject mowerLoadCam;
	public GameObject mowerSteering;
	public GameObject steering;
	public GameObject btnEnterVehicleObj;
	public GameObject trailerExitPoint;
	public GameObject trailerBack;
	/// <summary>
	/// Name of the parent of the last touched playerTrigger. It builds the wheel collider paths and
	/// picks the Tractor case or the default mower case in both switch methods.
	/// </summary>
	private string vehicleName;

	private UnityEngine.UI.Button btnEnterVehicle;
	private DriveScript vehicleScript;
	private WheelCollider flWc;
	private WheelCollider frWc;
	/// <summary>
	/// Both switch methods set enteredVehicle and leavedVehicle to opposite values, and each method
	/// runs only while its own flag is false, so a repeated call does nothing.
	/// </summary>
	public bool canEnterVehicle;
	public bool enteredVehicle;
	public bool leavedVehicle;

	public void Start(){
		btnEnterVehicle = btnEnterVehicleObj.GetComponent<UnityEngine.UI.Button>();
		// The first click calls switchToCab directly, and later clicks go through the
		// switchFunction listeners added by the switch methods.
		btnEnterVehicle.onClick.AddListener(() => { switchToCab(); });
	}

	public void OnTriggerEnter(Collider coll){
		if (coll.tag=="playerTrigger") {
			// GameObject.Find needs the trigger parent's name to resolve to a scene object with
			// WheelColliders/Rl and WheelColliders/Rr children.
			vehicleName = coll.transform.parent.name;
			vehicleScript=GameObject.Find(vehicleName).GetComponent<DriveScript>();
			flWc=GameObject.Find(vehicleName+"/WheelColliders/Rl").GetComponent<WheelCollider>();
			frWc=GameObject.Find(vehicleName+"/WheelColliders/Rr").GetComponent<WheelCollider>();

			// The tractor can be entered only while controlHandler reports the mower loaded, and
			// any other vehicle name shows the button.
			if(vehicleName=="Tractor" && !controlHandler.isMowerLoaded){
				canEnterVehicle = false;
				btnEnterVehicleObj.SetActive(false);
			}else if(vehicleName=="Mower"){
				canEnterVehicle = true;
				btnEnterVehicleObj.SetActive(true);
			}else{
				canEnterVehicle = true;
				btnEnterVehicleObj.SetActive(true);
			}
		}		
	}

	/// <summary>
	/// Leaving the trigger hides the button but keeps vehicleName and the cached wheels, so a later
	/// switchToChar still acts on the last vehicle.
	/// </summary>
	public void OnTriggerExit(Collider coll){
		if (coll.tag=="playerTrigger") {
			canEnterVehicle = false;
			btnEnterVehicleObj.SetActive(false);
		}
	}

	public void switchToCab(){
		if (!enteredVehicle) {
			// switchFunction removes every listener on each click, and the switch method it calls
			// adds switchFunction again, so the button keeps toggling.
			btnEnterVehicle.onClick.AddListener(() => { this.switchFunction(); }); 	
			controlHandler.vehicle = vehicleScript;
			controlHandler.FrontLeftWheel = flWc;
			controlHandler.FrontRightWheel = frWc;
			// Zero brake torque frees the wheels for driving, and switchToChar sets 50 again on
			// exit.
			controlHandler.FrontLeftWheel.brakeTorque = 0;
			controlHandler.FrontRightWheel.brakeTorque = 0;

			// Walking components are turned off so that input drives only the vehicle.
			gameObject.GetComponent<ThirdPersonController>().enabled = false;
			gameObject.GetComponent<ThirdPersonCamera>().enabled = false;
			gameObject.GetComponent<CharacterController>().enabled = false;

			joystick.SetActive(false);
			characterCam.SetActive(false);
			characterMesh.SetActive(false);

			// Any name other than Tractor takes the mower cameras and farmer.
			switch (vehicleName) {
				case "Tractor":
					controlHandler.displayMirrors = true;
					controlHandler.mainCamera = tractorMainCam.GetComponent<Camera>();
					controlHandler.headCamera = tractorHeadCam.GetComponent<Camera>();
					tractorMainCam.SetActive(true);
					steering.SetActive(true);
					vehicleControls.SetActive(true);
					tractorFarmer.SetActive(true);
					break;
				default:
					controlHandler.displayMirrors = false;
					controlHandler.mainCamera = mowerMainCam.GetComponent<Camera>();
					controlHandler.headCamera = mowerHeadCam.GetComponent<Camera>();
					mowerMainCam.SetActive(true);
					steering.SetActive(true);
					vehicleControls.SetActive(true);
					mowerFarmer.SetActive(true);
					break;
			}

			enteredVehicle = true;
			leavedVehicle = false;
		}
	}

	public void switchToChar(bool loadMower){
		if (!leavedVehicle) {
			btnEnterVehicle.onClick.AddListener(() => { this.switchFunction(); }); 	
			// The joystick is reset before it is shown again.
			joystick.GetComponent<UltimateJoystickJAVA>().resetAllSettings();
			controlHandler.FrontLeftWheel.brakeTorque = 50;
			controlHandler.FrontRightWheel.brakeTorque = 50;
			controlHandler.mirrors.gameObject.SetActive(false);
			controlHandler.mirrorsT.gameObject.SetActive(false);

			// With loadMower set, the character stays hidden with walking components off, and only
			// mowerLoadCam is enabled.
			if(!loadMower){
				gameObject.GetComponent<ThirdPersonController>().enabled = true;
				gameObject.GetComponent<ThirdPersonCamera>().enabled = true;
				gameObject.GetComponent<CharacterController>().enabled = true;
			}

			switch (vehicleName) {
				case "Tractor":
					gameObject.transform.position=tractorExitPoint.transform.position;
					tractorMainCam.SetActive(false);
					tractorHeadCam.SetActive(false);
					steering.SetActive(false);
					vehicleControls.SetActive(false);
					tractorFarmer.SetActive(false);
					break;
				default:
					gameObject.transform.position=mowerExitPoint.transform.position;
					mowerMainCam.SetActive(false);
					mowerHeadCam.SetActive(false);
					steering.SetActive(false);
					vehicleControls.SetActive(false);
					mowerFarmer.SetActive(false);
					break;
			}
			if(!loadMower){
				joystick.SetActive(true);
				characterCam.SetActive(true);
				characterMesh.SetActive(true);
			}else
				mowerLoadCam.SetActive(true);

			leavedVehicle = true;
			enteredVehicle = false;
		}
	}

	public void resetMowerVars(){
		mower=null;
		mowerMainCam=null;
		mowerHeadCam=null;
		mowerFarmer=null;
		mowerExitPoint=null;
		mowerLoadCam=null;
		Destroy(mowerSteering.GetComponent<cabSteering>());
		// Places the character at the trailer exit point after the mower references are cleared.
		gameObject.transform.position=trailerExitPoint.transform.position;
	}

	private void switchFunction(){
		// The listeners are cleared first so the switch method called next can register a single
		// fresh listener.
		btnEnterVehicle.onClick.RemoveAllListeners();
		if (!enteredVehicle) {
			switchToCab();
		} else {
			switchToChar(false);
		}
	}

	public void Main () {
		
	}
}
