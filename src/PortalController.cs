/*
 * Pulls minions that touch this trigger into a target object and counts them as collected, up to a
 * maximum. OnTriggerEnter2D filters by layer and capacity, reserves a slot and records where the
 * minion entered, then starts MoveObjectToFinalPosition. That coroutine takes the minion out of
 * the Minions lists and eases it toward finalPortalObject. On arrival SuccessfullyCollectedMinion
 * hides it and raises OnMinionCollected. The pull that fills the last slot starts ClosePortal,
 * which shrinks the first child and deactivates the portal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PortalController : MonoBehaviour
{

    public GameObject finalPortalObject;

    public LayerMask acceptLayerMask;

    /// <summary>
    /// Distance from the entry point to finalPortalObject, taken when a minion enters; the
    /// coroutine copies it before its first yield.
    /// </summary>
    private float distanceBetweenStartAndEnd;
    private Vector2 startingPosition;
    // Minions accepted and still being pulled: they count toward the maximum before they arrive.
    private int pullingMinions;

    public Minions minions;

    public int maxAccpetedMinions;
    public int acceptedMinions;

    private Animation anim;

    public SafeEvent OnMinionCollected = new SafeEvent();

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (IsInLayerMask(other.gameObject, acceptLayerMask))
        {
            // Pulling minions hold a slot, e.g. max 3, accepted 1, pulling 2 gives 3, which is not
            // below 3, so the minion is ignored.
            if (acceptedMinions + pullingMinions < maxAccpetedMinions)
            {
                pullingMinions++;
                startingPosition = other.gameObject.transform.position;

                distanceBetweenStartAndEnd = Vector2.Distance(startingPosition, finalPortalObject.transform.position);

                StartCoroutine("MoveObjectToFinalPosition", other.gameObject);
            }
        }
    }

    public bool IsInLayerMask(GameObject obj, LayerMask mask)
    {
        // Tests the object's layer bit, e.g. layer 8 gives 1 << 8 = 256, which is nonzero after
        // the AND only if the mask includes layer 8.
        return ((mask.value & (1 << obj.layer)) > 0);
    }

    IEnumerator MoveObjectToFinalPosition(GameObject go)
    {
        AngelMinion angelMinion = go.GetComponent<AngelMinion>();
        DevilMinion devilMinion = go.GetComponent<DevilMinion>();
        // Copied before the first yield, so a minion entering later doesn't change this pull.
        Vector2 pullStart = startingPosition;
        float pullDistance = distanceBetweenStartAndEnd;


        if (angelMinion != null)
        {
            angelMinion.enabled = false;
            minions.Angels.Remove(angelMinion);
        }

        if (devilMinion != null)
        {
            devilMinion.enabled = false;
            minions.Devils.Remove(devilMinion);
        }

        yield return null;

        // Ends once the object is more than pullDistance - 0.3 from its start, e.g. at distance 5
        // it stops past 4.7. Each frame Lerp covers deltaTime * 2 of the remaining gap, so the
        // motion slows near the target.
        while (Vector2.Distance(pullStart, go.transform.position) <= (pullDistance - 0.3f))
        {
            go.transform.position = Vector2.Lerp(go.transform.position, finalPortalObject.transform.position, Time.deltaTime * 2);
            yield return null;
        }

        // The reservation is released before SuccessfullyCollectedMinion raises acceptedMinions,
        // so this minion is never counted twice in the capacity sum.
        pullingMinions--;
        SuccessfullyCollectedMinion(go);

        // Only the pull that brings acceptedMinions up to the maximum starts the closing
        // animation.
        if(acceptedMinions >= maxAccpetedMinions)
        {
            StartCoroutine("ClosePortal");
        }
        
        StopCoroutine(MoveObjectToFinalPosition(go));
    }

    private void SuccessfullyCollectedMinion(GameObject go)
    {
        Singleton<GameLogic>.Instance.NumberOfMinionsCollected++;
        acceptedMinions++;
        go.SetActive(false);
        anim.Play();
        OnMinionCollected.Invoke();
    }

    IEnumerator ClosePortal()
    {
        GameObject finalObject = gameObject.transform.GetChild(0).gameObject;
        Vector2 tmpScale = finalObject.transform.localScale;

        while (tmpScale.x > 0)
        {
            // Width shrinks at 10 units per second; MoveTowards stops exactly at 0, so the loop
            // ends, e.g. width 2 takes about 0.2 seconds.
            tmpScale.x = Mathf.MoveTowards(tmpScale.x, 0, 10 * Time.deltaTime);
            finalObject.transform.localScale = tmpScale;
            yield return new WaitForSeconds(0.001f);
        }

        // Height shrinks only after width reaches 0.
        while (tmpScale.y > 0)
        {
            tmpScale.y = Mathf.MoveTowards(tmpScale.y, 0, 10 * Time.deltaTime);
            finalObject.transform.localScale = tmpScale;
            yield return new WaitForSeconds(0.001f);
        }

        finalObject.SetActive(false);
        gameObject.SetActive(false);

        StopCoroutine("ClosePortal");

    }

}
