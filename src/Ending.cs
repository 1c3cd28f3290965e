/*
 * When an object in layerMask first enters this trigger, the component clones it two units to the
 * right, flips the GameLogic view, hides both sprites and destroys the clone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ending : MonoBehaviour {
	public LayerMask layerMask;
	private bool alreadyCreated;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if (IsInLayerMask (other.gameObject, layerMask) && !alreadyCreated) {
			CreateOppositePlayer (other.gameObject);
		}
	}
	public bool IsInLayerMask(GameObject obj, LayerMask mask) {
		// For example, layer 8 gives 1 << 8 = 256, so the result is true only if the mask has that
		// bit set.
		return((mask.value & (1 << obj.layer)) > 0);
	}
	private void CreateOppositePlayer(GameObject go){
		// The flag is set before Instantiate so that any later entry, including one by the clone,
		// is ignored.
		alreadyCreated = true;
		GameObject newPlayer = Instantiate (go);
		newPlayer.transform.position = go.transform.position + Vector3.right * 2.0f;
		if (GameLogic.Instance.DebugCurrentView.Equals("Devil")) {
			GameLogic.Instance.SwitchToAngel ();
		} else {
			GameLogic.Instance.SwitchToDevil ();
		}
		go.GetComponent<SpriteRenderer> ().enabled = false;
		newPlayer.GetComponent<SpriteRenderer>().enabled = false;
		Destroy (newPlayer);
	}
}
