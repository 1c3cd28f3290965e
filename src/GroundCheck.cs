/*
 * Reports whether any collider in layerMask overlaps a circle of the given radius at this object's
 * position; each read of IsGrounded runs a fresh overlap query.
 */
using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public float radius;
    public LayerMask layerMask;

    private Transform _transform;

    public bool IsGrounded
    {
        get
        {
            return Ground();
        }
    }

    private void Awake()
    {
        _transform = transform;
    }

    private bool Ground()
    {
        return Physics2D.OverlapCircle(_transform.position, radius, layerMask) != null;
    }
}
