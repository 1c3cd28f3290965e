/*
 * Base for minions. Awake caches the components and the player's transform; each frame the minion
 * toggles Active by its distance to the player and flips horizontally to face its direction of
 * travel. OnActivate fires in Start and whenever the minion comes back within range, and
 * OnDeactivate fires when it leaves. The range depends on the current GameLogic view.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(SpriteRenderer))]
[RequireComponent(typeof(BoxCollider2D))]
[RequireComponent(typeof(CircleCollider2D))]
public abstract class MinionBehaviour : MonoBehaviour
{
    protected Transform _player;
    protected SpriteRenderer sr;
    protected CircleCollider2D Circle;
    protected BoxCollider2D Box;
    protected Rigidbody2D rb;

    protected Transform _transform;

    private Vector2 _lastPosition;

    public SafeEvent OnActivate = new SafeEvent();
    public SafeEvent OnDeactivate = new SafeEvent();
    
	public float MaxAngelDistanceFromPlayer = 7f;
    public float MaxDevilDistanceFromPlayer = 7f;
    public bool Active = true;
    
    private Vector3 _localScale;
    private bool _facingRight = true;

    private void Awake()
    {
        _transform = transform;
        sr = GetComponent<SpriteRenderer>();
        Circle = GetComponent<CircleCollider2D>();
        Box = GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        _player = Player.Instance.transform;
        sr = GetComponent<SpriteRenderer>();
        _localScale = transform.localScale;
    }
	// Use this for initialization
	void Start ()
    {
        OnActivate.Invoke();
	}

    // Update is called once per frame
    public virtual void Update() {

        // The limit follows the current view, so a view switch can change Active on the next frame
        // without the minion moving.
        float maxDistance = (Singleton<GameLogic>.Instance.CurrentView == ViewType.Angel ? MaxAngelDistanceFromPlayer : MaxDevilDistanceFromPlayer);

        // Active flips only on a change, so each event fires once per crossing; at exactly
        // maxDistance neither branch runs.
        if (Active && Vector3.Distance(_transform.position, Player.Instance.transform.position) > maxDistance)
        {
            Active = false;
            OnDeactivate.Invoke();
        }
        else if (!Active && Vector3.Distance(_transform.position, Player.Instance.transform.position) < maxDistance)
        {
            Active = true;
            OnActivate.Invoke();
        }

        // Face me Forward
        if (Mathf.Abs(_lastPosition.x - _transform.position.x) > .2f)
        {
            if (_lastPosition.x < _transform.position.x)
            {
                if (!_facingRight)
                {
                    _transform.localScale = new Vector3(_localScale.x, _localScale.y, _localScale.z);
                }
                _facingRight = true;
            }
            else
            {
                if (_facingRight)
                {
                    // Negating the x scale captured in Awake mirrors the sprite to face left.
                    _transform.localScale = new Vector3(-_localScale.x, _localScale.y, _localScale.z);
                }
                _facingRight = false;
            }
            _lastPosition = _transform.position;
        }
    }
}
