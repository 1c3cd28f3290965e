/*
 * Eases the camera toward the target's x and y plus CameraOffset each frame, keeping the z depth
 * captured in Awake; following pauses while InTransition is true.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{

    public Transform target;
    public float CameraSpeed = 5;
    public Vector2 CameraOffset = Vector2.zero;

    private float _cameraZ;
    private Transform _transform;
    private Vector3 _newPosition;

    public Vector3 DevilRotation, AngelRotation;
    public Vector3 DevilPosition, AngelPosition;

    public bool InTransition;
	
	private void Awake() {
		_transform = transform;
		_newPosition.z = _transform.position.z;
	}
	
	private void Update () 
    {
        if (!InTransition)
        {
            _newPosition.x = target.position.x + CameraOffset.x;
            _newPosition.y = target.position.y + CameraOffset.y;
            // Each frame closes CameraSpeed times smoothDeltaTime of the remaining gap: at speed 5
            // and 0.02 s, a tenth.
            _transform.position = Vector3.Lerp(_transform.position, _newPosition, CameraSpeed * Time.smoothDeltaTime);
        }
    }
}
