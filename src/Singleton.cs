using UnityEngine;

/// <summary>
/// Base of the scripts that a scene holds once. Instance is the live T of the loaded scene: it is
/// found when first read, so it answers already in any Awake, and found again once a scene load
/// has destroyed the old one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<T>();
            return _instance;
        }
    }
}
