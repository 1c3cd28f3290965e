using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows collected over total, e.g. "3/12".
/// </summary>
public class MinionsCounter : MonoBehaviour {
    
    private Text counterText;

	// Use this for initialization
	void Start () {
        // A Text component is needed on this object.
        counterText = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        // Rebuilt every frame from GameLogic.
        counterText.text = string.Format("{0}/{1}", GameLogic.Instance.NumberOfMinionsCollected.ToString(), GameLogic.Instance.NumberOfMinions.ToString());
	}
}
