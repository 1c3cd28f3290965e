/*
 * Makes a minion float in its angel form around a random point offset from _player, with gravity
 * off while Active and back on when inactive. OnEnable switches the shared object into angel mode
 * by turning off its DevilMinion, swapping colliders, sprite and layer and starting particles.
 * Start subscribes OnActive and OnInactive, which toggle particle emission. Each frame Update
 * recomputes the target from the player's position plus the current offset. It moves the minion
 * only when it is farther than MaxDistance, and picks a new offset once it is within 0.1 units.
 */
using UnityEngine;

public class AngelMinion : MinionBehaviour
{
    Vector2 _currentDestination;
    public Sprite AngelSprite;
    float _speed;
    Vector2 _randomPosition;
    public GameObject Particles;
    public float FloatingSpeed = 4f;
    public float ExtraSpeedMin = 1f;
    public float ExtraSpeedMax = 3f;
    public float MaxDistance = 3.0f;
    public float MinY = 0.5f, MaxY = 3f, MinX = -3f, MaxX = 3f;

    void Start()
    {
        _transform = transform;
        FindNewDestination();
        NewRandomPosition();
        OnActivate.AddListener(OnActive);
        OnDeactivate.AddListener(OnInactive);
        SetupExtraSpeed();
    }

    void SetupExtraSpeed()
    {
        // With the defaults, speed lands between 5 and 7. It is rerolled on each new offset, on
        // each enable and on each activation.
        _speed = FloatingSpeed + Random.Range(ExtraSpeedMin, ExtraSpeedMax);
    }

    public override void Update()
    {
        base.Update();

        // On the first inactive frame gravity is restored and the player's vertical velocity is
        // copied so the minion drops in step with the player. Later inactive frames fall through
        // to the return below.
        if (!Active && rb.gravityScale == 0)
        {
            rb.gravityScale = 1;
            rb.velocity = new Vector2(rb.velocity.x, Singleton<Player>.Instance.rb.velocity.y);
            return;
        }
        else if (Active && rb.gravityScale == 1)
        {
            rb.gravityScale = 0;
        }

        if (!Active)
            return;

        float distanceBetweenPositions = Vector2.Distance(_transform.position, _currentDestination);

        // Distance is measured against the previous frame's destination. Example: with speed 6 at
        // 0.016 s per frame, each frame closes about 9.6% of the gap. Between 0.1 and MaxDistance
        // the minion holds still.
        if (distanceBetweenPositions > MaxDistance)
        {
            _currentDestination = (Vector2)_player.position + _randomPosition;
            _transform.position = Vector2.Lerp(_transform.position, _currentDestination, _speed * Time.deltaTime);
        }
        if (distanceBetweenPositions < 0.1f)
        {
            NewRandomPosition();
        }
        FindNewDestination();
    }


    void FindNewDestination()
    {
        _currentDestination = (Vector2)_player.position + _randomPosition;
    }

    void NewRandomPosition()
    {
        // Default ranges keep the offset within three units sideways and always above the player.
        _randomPosition = new Vector2(Random.Range(MinX, MaxX), Random.Range(MinY, MaxY));
        SetupExtraSpeed();
    }

    void OnEnable()
    {
        // Only one form runs at a time, since the angel and devil behaviours share this object.
        GetComponent<DevilMinion>().enabled = false;
        Circle.enabled = true;
        Box.enabled = false;
        sr.sprite = AngelSprite;
        rb.gravityScale = 0;
        rb.velocity = Vector3.zero;
        gameObject.layer = LayerMask.NameToLayer("Angel");
        NewRandomPosition();
        FindNewDestination();

        Particles.SetActive(true);
        Particles.GetComponent<ParticleSystem>().emissionRate = Random.Range(0.1f, 0.3f);
        SetupExtraSpeed();
    }

    /// <summary>
    /// Emission resumes with a freshly rolled speed.
    /// </summary>
    void OnActive()
    {
        SetupExtraSpeed();
        Particles.GetComponent<ParticleSystem>().enableEmission = true;
    }

    void OnInactive()
    {
        Particles.GetComponent<ParticleSystem>().enableEmission = false;
    }

    void OnDisable()
    {
        Particles.SetActive(false);
    }
}
