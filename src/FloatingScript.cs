/*
 * Keeps child rigidbodies drifting inside a trigger box. On Start it sizes the BoxCollider2D to
 * bordersSize, collects each direct child and gives it a random diagonal push. Whenever a collider
 * leaves the trigger, its velocity is reversed to send it back in. Children need a Rigidbody2D for
 * both the push and the bounce.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class FloatingScript : MonoBehaviour {

    public Vector2 bordersSize;

    private BoxCollider2D bCollider2D;
    public float minPositiveForce = 5f;
    public float minNegativeForce = -5f;
    public float maxPositiveForce = 10f;
    public float maxNegativeForce = -10f;
    private List<GameObject> listOfFloaters;
    
    // Use this for initialization
	void Start () {
        bCollider2D = GetComponent<BoxCollider2D>();
        // The trigger area is the border, and it is sized from the inspector value before any
        // floater is pushed.
        bCollider2D.size = bordersSize;

        GetAllFloaters();
        GiveRandomStartMovement();
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerExit2D(Collider2D other)
    {
        ChangeDirection(other);
    }

    private void ChangeDirection(Collider2D other)
    {
        // Negating both velocity components sends the body back along its path rather than
        // reflecting it off the edge; any collider leaving the trigger is treated this way.
        if (other != null)
            other.GetComponent<Rigidbody2D>().velocity =
                - other.GetComponent<Rigidbody2D>().velocity;
    }

    private void GetAllFloaters()
    {
        listOfFloaters = new List<GameObject>();

        // Only direct children are enumerated, so grandchildren get no push.
        foreach (Transform child in this.transform)
        {
            listOfFloaters.Add(child.gameObject);
        }
    }

    private void GiveRandomStartMovement()
    {
        foreach (var floater in listOfFloaters)
        {
            RandomForceMethod(floater.GetComponent<Rigidbody2D>());
        }
    }

    /// <summary>
    /// The two coin flips pick one of four diagonal directions with equal odds.
    /// </summary>
    private void RandomForceMethod(Rigidbody2D rb2D)
    {
        bool positiveX = UnityEngine.Random.value < 0.5;
        bool positiveY = UnityEngine.Random.value < 0.5;
        Vector2 f = Vector2.zero;

        // Example: positiveX true and positiveY false gives, with the defaults, an x force between
        // 5 and 10 and a y force between -5 and -10, a push down and to the right.
        if (positiveX && positiveY)
        {
            f.x = UnityEngine.Random.Range(minPositiveForce, maxPositiveForce);
            f.y = UnityEngine.Random.Range(minPositiveForce, maxPositiveForce);
            rb2D.AddForce(f);
        }
        else if (positiveX && !positiveY)
        {
            f.x = UnityEngine.Random.Range(minPositiveForce, maxPositiveForce);
            f.y = UnityEngine.Random.Range(minNegativeForce, maxNegativeForce);
            rb2D.AddForce(f);
        }
        else if (!positiveX && positiveY)
        {
            f.x = UnityEngine.Random.Range(minNegativeForce, maxNegativeForce);
            f.y = UnityEngine.Random.Range(minPositiveForce, maxPositiveForce);
            rb2D.AddForce(f);
        }
        else
        {
            f.x = UnityEngine.Random.Range(minNegativeForce, maxNegativeForce);
            f.y = UnityEngine.Random.Range(minNegativeForce, maxNegativeForce);
            rb2D.AddForce(f);
        }
    }
}
