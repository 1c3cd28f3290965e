/*
 * Moves this object each frame toward the Player component's transform plus Offset, easing by
 * Speed times frame time; the target is found by type in Start.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {
    
    public Transform Player;
    public float Speed = 5;
    public Vector3 Offset;
    private Transform _transform;

    private void Awake()
    {
        _transform = transform;
    }

    private void Start()
    {
        this.Player = FindObjectOfType<Player>().transform;
    }
    
    private void Update()
    {
        _transform.position = Vector2.Lerp(_transform.position, Player.position + Offset, Speed * Time.deltaTime);
    }
}
