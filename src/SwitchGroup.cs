/*
 * Checks on each frame whether every listed switch is active. Once all are, it locks them all and
 * fires Event. An empty list counts as all active.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwitchGroup : MonoBehaviour {
    public ExtendedEvent Event;
    public List<SwitchController> Switches = new List<SwitchController>();

    void Update() {
        for(int i = 0; i < Switches.Count; i++)
            if(!Switches[i].Active)
                return;

        LockAll();
        Event.Invoke();
    }

    void LockAll() {
        for(int i = 0; i < Switches.Count; i++)
            Switches[i].Lock = true;
    }
}
