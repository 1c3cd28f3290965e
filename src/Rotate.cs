using UnityEngine;

public class Rotate : MonoBehaviour {

	public float DegreesPerSecond;

    // Update is called once per frame
    void Update () {
		// Spins about the Z axis. The turn is scaled by frame time, and a negative value turns the
		// other way.
		transform.Rotate(
			0f,
			0f,
            DegreesPerSecond * Time.deltaTime);
	}
}
