/*
 * Keeps the GameObject this is attached to alive across scene loads.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {

	private void Awake () {
        DontDestroyOnLoad(gameObject);
	}
}
