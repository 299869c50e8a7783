/*
 * Builds a fresh scene per test with Program.BuildScene, feeds it the example's text commands, and
 * checks the handler's flags, which objects are active, the controlScript fields and the player's
 * position. GameObject.Find returns the newest match, so name lookups reach the scene the test
 * just built.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CharacterHandlerTests {
	/// <summary>
	/// Returns the same handler, so a scene can be built and driven in one expression.
	/// </summary>
	static characterHandler Run(characterHandler c, params string[] lines){
		foreach (var line in lines) Program.Run(c, line);
		return c;
	}

	static void Active(bool active, params GameObject[] objects){
		foreach (var g in objects) Assert.Equal(active, g.activeSelf);
	}

	/// <summary>
	/// The three character components must be all on or all off.
	/// </summary>
	static void Walking(characterHandler c, bool on){
		Assert.Equal(new[] { on, on, on }, new[] { c.GetComponent<ThirdPersonController>().enabled,
			c.GetComponent<ThirdPersonCamera>().enabled, c.GetComponent<CharacterController>().enabled });
	}

	[Fact]
	public void Start_makes_the_button_get_in(){
		Assert.True(Run(Program.BuildScene(), "near Mower/Trigger", "click").enteredVehicle);
	}

	[Fact]
	public void Triggers_show_the_button_where_it_can_be_used(){
		var c = Program.BuildScene();
		(bool, bool) Button(params string[] lines) => (Run(c, lines).canEnterVehicle, c.btnEnterVehicleObj.activeSelf);
		// Without mowerloaded, reaching the tractor's trigger is expected to leave the button
		// hidden.
		Assert.Equal((false, false), Button("near Tractor/Trigger"));
		// "away Tractor" hits the untagged root collider, so the button is expected to stay shown.
		Assert.Equal((true, true), Button("mowerloaded", "near Tractor/Trigger", "away Tractor"));
		// Leaving the tagged trigger hides the button. "near Mower" again hits only the untagged
		// root.
		Assert.Equal((false, false), Button("away Tractor/Trigger", "near Mower"));
		Assert.Equal((true, true), Button("near Mower/Trigger"));
	}

	[Theory]
	[InlineData("Tractor")]
	[InlineData("Mower")]
	public void Getting_in_hands_the_vehicle_over(string name){
		// mowerloaded comes first because the tractor's button shows only after it.
		var c = Run(Program.BuildScene(), "mowerloaded", $"near {name}/Trigger", "click");
		var h = c.controlHandler;
		Assert.Same(GameObject.Find(name).GetComponent<DriveScript>(), h.vehicle);
		Assert.Equal(0, h.FrontLeftWheel.brakeTorque + h.FrontRightWheel.brakeTorque);
		Assert.Same(GameObject.Find(name + "MainCam").GetComponent<Camera>(), h.mainCamera);
		Assert.Equal(name == "Tractor", h.displayMirrors);
		Walking(c, false);
		Active(false, c.joystick, c.characterCam, c.characterMesh);
		Active(true, h.mainCamera.gameObject, c.steering, c.vehicleControls, GameObject.Find(name + "Farmer"));
	}

	[Theory]
	[InlineData("Tractor")]
	[InlineData("Mower")]
	public void Getting_out_puts_the_character_at_the_exit(string name){
		var c = Run(Program.BuildScene(), "mowerloaded", $"near {name}/Trigger", "click");
		var h = c.controlHandler;
		var joystick = c.joystick.GetComponent<UltimateJoystickJAVA>();
		joystick.input = new Vector3(1, 0, 1);
		Run(c, "leave");
		Assert.Equal(new Vector3(0, 0, 0), joystick.input);
		// The 100 is the two wheels at 50 each, set up in Program.Vehicle.
		Assert.Equal(100, h.FrontLeftWheel.brakeTorque + h.FrontRightWheel.brakeTorque);
		Assert.Equal(GameObject.Find(name + "ExitPoint").transform.position, c.transform.position);
		Walking(c, true);
		Active(false, h.mirrors.gameObject, h.mirrorsT.gameObject, h.mainCamera.gameObject, c.steering, c.vehicleControls, GameObject.Find(name + "Farmer"));
		Active(true, c.joystick, c.characterCam, c.characterMesh);
	}

	[Fact]
	public void Loading_the_mower_keeps_the_character_off(){
		var c = Run(Program.BuildScene(), "near Mower/Trigger", "click", "load");
		Walking(c, false);
		Active(false, c.joystick, c.characterCam, c.characterMesh, c.mowerMainCam);
		Active(true, c.mowerLoadCam);
	}

	[Fact]
	public void The_button_toggles_once_a_click(){
		var c = Run(Program.BuildScene(), "near Mower/Trigger");
		// Even clicks enter and odd ones leave: i = 0 and i = 2 expect enteredVehicle to be true.
		for (int i = 0; i < 4; i++) Assert.Equal(i % 2 == 0, Run(c, "click").enteredVehicle);
		// switchFunction clears the listeners, so this one is called once.
		int calls = 0;
		c.btnEnterVehicleObj.GetComponent<Button>().onClick.AddListener(() => calls++);
		Run(c, "click", "click");
		Assert.Equal(1, calls);
	}

	[Fact]
	public void Reset_clears_the_mower_and_moves_to_the_trailer(){
		var c = Run(Program.BuildScene(), "reset");
		// The ?? chain gives null only if every mower field was cleared.
		Assert.Null(c.mower ?? c.mowerMainCam ?? c.mowerHeadCam ?? c.mowerFarmer ?? c.mowerExitPoint ?? c.mowerLoadCam);
		Assert.Null(c.mowerSteering.GetComponent<cabSteering>());
		Assert.Equal(c.trailerExitPoint.transform.position, c.transform.position);
	}
}
