/*
 * Gathers the angel and devil components from each direct child once at Awake. When GameLogic
 * raises its angel or devil view event, it enables every minion of that kind. Enabling an angel
 * runs its OnEnable, which disables that child's devil component.
 */
using System.Collections.Generic;
using UnityEngine;

public class Minions : MonoBehaviour
{
    public List<AngelMinion> Angels = new List<AngelMinion>();
    public List<DevilMinion> Devils = new List<DevilMinion>();

    void Awake()
    {
        foreach (Transform child in transform)
        {
            Angels.Add(child.GetComponent<AngelMinion>());
            Devils.Add(child.GetComponent<DevilMinion>());
        }

        Singleton<GameLogic>.Instance.OnAngelView.AddListener(Angel);
        Singleton<GameLogic>.Instance.OnDevilView.AddListener(Devil);
    }

    void Angel()
    {
        for (int i = 0; i < Angels.Count; i++)
        {
            Angels[i].enabled = true;
        }
    }

    void Devil()
    {
        for (int i = 0; i < Devils.Count; i++)
        {
            Devils[i].enabled = true;
        }
    }
}
