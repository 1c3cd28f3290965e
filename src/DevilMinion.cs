/*
 * Devil-side variant of a minion. When enabled, it turns off the AngelMinion component, switches
 * to the box collider, the devil sprite, gravity and the Devil layer, and while active it walks
 * away from the player. Particle emission follows the base class's activate and deactivate events.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class DevilMinion : MinionBehaviour {

    public Sprite DevilSprite;
    public float MovementSpeed = 3f;
    private float extraSpeed = 3f;
    private bool _playerIsRight;
    public GameObject Particles;

	private void Start () {
		OnActivate.AddListener(OnActive);
		OnDeactivate.AddListener(OnInactive);
	}
	
	public override void Update ()
    {
        base.Update();

        if (!Active)
            return;
        
        // Velocity points away from the player.
        _playerIsRight = _transform.position.x < Player.Instance.transform.position.x;

        // Only the horizontal speed is set, so the vertical velocity from gravity is kept; the
        // sign is -1 when the player is to the right, so the minion moves left.
        rb.velocity = new Vector2((_playerIsRight ? -1 : 1) * MovementSpeed, rb.velocity.y);
    }

    private void OnEnable()
    {
        GetComponent<AngelMinion>().enabled = false;
        Circle.enabled = false;
        Box.enabled = true;
        sr.sprite = DevilSprite;
        rb.gravityScale = 1f;
        gameObject.layer = LayerMask.NameToLayer("Devil");
        Particles.SetActive(true);
        Particles.GetComponent<ParticleSystem>().emissionRate = Random.Range(.1f, .3f);
    }

	private void OnActive() {
		Particles.GetComponent<ParticleSystem>().enableEmission = true;
	}

	private void OnInactive() {
		Particles.GetComponent<ParticleSystem>().enableEmission = false;
	}

    private void OnDisable()
    {
        Particles.SetActive(false);
    }
}
