/*
 * Data only: the driven vehicle, its front wheels, its cameras, and mirror and mower-loaded flags.
 */
using UnityEngine;

public class controlScript :MonoBehaviour{
	public DriveScript vehicle;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public Camera mainCamera;
	public Camera headCamera;
	public Camera mirrors;
	public Camera mirrorsT;
	public bool displayMirrors;
	public bool isMowerLoaded;
}
