using System;
using UnityEngine.Events;

/// <summary>
/// The inspector event of SwitchController and SwitchGroup, with no arguments.
/// </summary>
[Serializable]
public class ExtendedEvent : UnityEvent
{
}
