namespace BasicExample
{
	using UnityEngine;
	using InControl;


	public class BasicExample : MonoBehaviour
	{
		// Update is called once per frame.
		void Update()
		{
			// Get the active device.
			var device = InputManager.ActiveDevice;

			// Rotate cube by analog stick (uses the built in sensitivity).
			transform.Rotate( Vector3.down, 500f * Time.deltaTime * device.LeftStickX, Space.World );
			// Scaled by deltaTime, a full stick deflection turns 500 degrees per second regardless
			// of frame rate.
			transform.Rotate( Vector3.right, 500f * Time.deltaTime * device.LeftStickY, Space.World );

			// Color cube by device buttons.
			var deviceColor1 = device.Action1.IsPressed ? Color.red : Color.white;
			var deviceColor2 = device.Action2.IsPressed ? Color.green : Color.white;
			// Halfway blend: Action1 alone gives pink, both pressed give yellow-brown.
			GetComponent<Renderer>().material.color = Color.Lerp( deviceColor1, deviceColor2, 0.5f );
		}
	}
}
