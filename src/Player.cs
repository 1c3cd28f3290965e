using UnityEngine;
using InControl;

/// <summary>
/// The player: runs on the left stick, jumps from the ground and off a wall. With initialMovement
/// set, its first run or jump sets the first view.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]
public class Player : Singleton<Player> {

    //Events
    public SafeEvent OnJump = new SafeEvent();
    public SafeEvent OnWallJump = new SafeEvent();

    //Parameters
    public float Speed = 5f;
    public float JumpSpeed = 8f;
    public bool initialMovement;
    public ParticleSystem dust;
    public GroundCheck groundCheck;
    public GroundCheck wallCheck;

    [HideInInspector]
    public Rigidbody2D rb;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        var device = InputManager.ActiveDevice;
        bool jump = Input.GetKeyDown(KeyCode.Space) || device.Action1.WasPressed;

        rb.velocity = new Vector2(device.LeftStickX * Speed, rb.velocity.y);

        if (jump && groundCheck.IsGrounded)
        {
            rb.velocity = new Vector2(rb.velocity.x, JumpSpeed);
            OnJump.Invoke();
        }
        else if (jump && wallCheck.IsGrounded)
        {
            rb.velocity = new Vector2(rb.velocity.x, JumpSpeed);
            OnWallJump.Invoke();
        }

        if (initialMovement && (jump || device.LeftStickX != 0))
        {
            initialMovement = false;
            GameLogic.Instance.InitialSet();
        }
    }
}
