// Does Unity's part: builds the scene the inspector would fill in, calls Start, then makes the
// event or call on each line of standard input and prints the state.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Every camera in build order; Main prints the names of the active ones. Only the first,
	/// CharacterCam, stays active after BuildScene.
	/// </summary>
	static GameObject[] cameras;

	public static void Main(){
		var c = BuildScene();
		// Runs until standard input ends and ReadLine returns null, printing one state line per
		// command; the vehicle's name is read only once enteredVehicle is set, and the brake shows
		// "-" while there is no FrontLeftWheel.
		for (string line; (line = Console.ReadLine()) != null;) {
			Run(c, line);
			Console.WriteLine($"button {(c.btnEnterVehicleObj.activeSelf ? "shown" : "hidden")}"
				+ $", vehicle {(c.enteredVehicle ? c.controlHandler.vehicle.name : "none")}"
				+ $", walking {(c.GetComponent<ThirdPersonController>().enabled ? "on" : "off")}"
				+ $", cameras [{string.Join(" ", cameras.Where(g => g.activeSelf).Select(g => g.name))}]"
				+ $", brake {c.controlHandler.FrontLeftWheel?.brakeTorque.ToString() ?? "-"}, at {c.transform.position}");
		}
	}

	/// <summary>
	/// Fills in the handler's fields and hides what a walking player shouldn't see, then calls
	/// Start last, as Unity does once a scene is loaded.
	/// </summary>
	public static characterHandler BuildScene(){
		// The controller, the camera, the CharacterController and the handler share one
		// GameObject, so GetComponent on the handler reaches each of them.
		var c = new GameObject("Player", typeof(ThirdPersonController), typeof(ThirdPersonCamera),
			typeof(CharacterController), typeof(characterHandler)).GetComponent<characterHandler>();
		var h = c.controlHandler = new GameObject("Controls", typeof(controlScript)).GetComponent<controlScript>();
		h.mirrors = Cam("Mirrors").GetComponent<Camera>();
		h.mirrorsT = Cam("MirrorsT").GetComponent<Camera>();
		c.tractor = Vehicle("Tractor");
		c.mower = Vehicle("Mower");
		cameras = new[] { c.characterCam = Cam("CharacterCam"), c.tractorMainCam = Cam("TractorMainCam"),
			c.tractorHeadCam = Cam("TractorHeadCam"), c.mowerMainCam = Cam("MowerMainCam"),
			c.mowerHeadCam = Cam("MowerHeadCam"), c.mowerLoadCam = Cam("MowerLoadCam") };
		c.characterMesh = new GameObject("CharacterMesh");
		c.joystick = new GameObject("Joystick", typeof(UltimateJoystickJAVA));
		c.vehicleControls = new GameObject("VehicleControls");
		c.steering = new GameObject("Steering");
		c.mowerSteering = new GameObject("MowerSteering", typeof(cabSteering));
		c.tractorFarmer = new GameObject("TractorFarmer");
		c.mowerFarmer = new GameObject("MowerFarmer");
		// The Button lets "click" invoke its onClick. The exit points below sit at (5,0,0),
		// (0,0,5) and (-5,0,0), so the player's position shows which exit was used.
		c.btnEnterVehicleObj = new GameObject("BtnEnterVehicle", typeof(UnityEngine.UI.Button));
		(c.tractorExitPoint = new GameObject("TractorExitPoint")).transform.position = new Vector3(5, 0, 0);
		(c.mowerExitPoint = new GameObject("MowerExitPoint")).transform.position = new Vector3(0, 0, 5);
		(c.trailerExitPoint = new GameObject("TrailerExitPoint")).transform.position = new Vector3(-5, 0, 0);
		// Skip(1) leaves CharacterCam on.
		foreach (var g in cameras.Skip(1).Concat(new[] { c.vehicleControls, c.steering, c.tractorFarmer, c.mowerFarmer, c.btnEnterVehicleObj }))
			g.SetActive(false);
		c.Start();
		return c;
	}

	// A parked vehicle: braked wheels, and the player's trigger.
	static GameObject Vehicle(string name){
		var root = new GameObject(name, typeof(DriveScript), typeof(Collider));
		var wheels = Child(root, "WheelColliders");
		// Two braked wheel colliders at 50 each, so a parked vehicle holds 100 in total.
		foreach (var wheel in new[] { "Rl", "Rr" }) Child(wheels, wheel, typeof(WheelCollider)).GetComponent<WheelCollider>().brakeTorque = 50;
		// Only this child is tagged. The root's own collider stays "Untagged", so "near Tractor"
		// and "near Tractor/Trigger" pass different colliders.
		Child(root, "Trigger", typeof(Collider)).tag = "playerTrigger";
		return root;
	}

	static GameObject Cam(string name) => new GameObject(name, typeof(Camera));

	static GameObject Child(GameObject parent, string name, params Type[] components){
		var g = new GameObject(name, components);
		g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// The first word is the command and the rest is a path for GameObject.Find, so "near
	/// Mower/Trigger" looks up Mower/Trigger. With no space, IndexOf gives -1 and the whole line is
	/// looked up.
	/// </summary>
	public static void Run(characterHandler c, string line){
		var coll = GameObject.Find(line.Substring(line.IndexOf(' ') + 1))?.GetComponent<Collider>();
		var button = c.btnEnterVehicleObj;
		switch (line.Split(' ')[0]) {
			// If the path names nothing with a Collider, the guard fails and the line falls to
			// default.
			case "near" when coll != null: c.OnTriggerEnter(coll); break;
			case "away" when coll != null: c.OnTriggerExit(coll); break;
			case "click": if (button.activeSelf) button.GetComponent<UnityEngine.UI.Button>().onClick.Invoke(); break;
			case "leave": c.switchToChar(false); break;
			case "load": c.switchToChar(true); break;
			case "reset": c.resetMowerVars(); break;
			case "mowerloaded": c.controlHandler.isMowerLoaded = true; break;
			default: Console.WriteLine("unknown: " + line); break;
		}
	}
}
