/*
 * Tracks the objects inside its trigger whose layer is in layerMask. On every frame, while any
 * remain, it sets Active, shows ActiveSprite and fires Event; otherwise it clears Active and shows
 * InactiveSprite. Setting Lock makes enter and exit events be ignored, so the tracked set and the
 * switch's state stay fixed.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

[RequireComponent(typeof(SpriteRenderer))]
public class SwitchController: MonoBehaviour {
    public bool Active;
    public LayerMask layerMask;
    public bool Lock;

    SpriteRenderer sr;
    /// <summary>
    /// Objects now inside the trigger. Each appears at most once, because enter checks for an
    /// existing entry before adding.
    /// </summary>
    List<GameObject> list = new List<GameObject>();

    public Sprite ActiveSprite;
    public Sprite InactiveSprite;
	public ExtendedEvent Event;

    void Awake() {
        sr = GetComponent<SpriteRenderer>();
	}

    void OnTriggerEnter2D(Collider2D other) {
        if(Lock)
            return;
        if(!Singleton<GameLogic>.Instance.IsInLayerMask(other.gameObject, layerMask))
            return;
        if(!list.Contains(other.gameObject))
            list.Add(other.gameObject);
    }

    void OnTriggerExit2D(Collider2D other) {
        if(Lock)
            return;
        if(!Singleton<GameLogic>.Instance.IsInLayerMask(other.gameObject, layerMask))
            return;

        if(list.Contains(other.gameObject))
            list.Remove(other.gameObject);
    }

    void Update() {
        if(list.Count > 0)
            Activate();
        else
            Deactivate();
    }

    void Activate() {
        Active = true;
        ChangeSprite(ActiveSprite);
		// Fires on every frame the switch is active, not only on the frame it turns on.
		Event.Invoke ();
    }

    void Deactivate() {
        Active = false;
        ChangeSprite(InactiveSprite);
    }

    void ChangeSprite(Sprite s) {
        sr.sprite = s;
    }
}
