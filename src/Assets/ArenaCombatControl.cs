/*
 * Drives the player fighter in the arena each frame. It reads horizontal input and key presses,
 * moves and flips the Rigidbody2D, and runs the attack, block, jump, kick, push and double-tap
 * dash handlers in a fixed order. Combat intents are published through the static kick, attack and
 * push flags, which hold only for the frame their key goes down, and the static block flag, which
 * holds while J is held. The enemy's state comes in through EnemyAI's static kicking and pushing
 * flags. Timed effects such as dash bursts and knockback are started by the handlers, then counted
 * down and applied as forces at the end of Update.
 */
using UnityEngine;

public class ArenaCombatControl : MonoBehaviour
{
    private Rigidbody2D Player;
    private bool LookRight = true;
    private bool canMove = true;
    private bool canBlock = true;
    /// <summary>
    /// False until the first collision with a "ground"-tagged object, so no jump is possible before
    /// landing; Jump clears it again after each jump.
    /// </summary>
    private bool canJump;
    private bool canRefill;
    private float attackSpeedCooldown;
    /// <summary>
    /// Block stamina in seconds: it starts at 3, drains while J is held and refills toward 3.
    /// </summary>
    private float blockCoolDown;

    public Rigidbody2D Enemy;
    public float original;
    private Animator myAnimator;
    [SerializeField]
    private float speed;
    public bool kicked;

    public static bool kick = false;
    public static bool attack = false;
    public static bool block = false;
    public static bool push = false;
    public int pushCount = 0;
    public float dashCoolDownD;
    public float dashCoolDownA;
    public int dashCountD = 0;
    public int dashCountA = 0;
    public bool canDashD = false;
    public bool canDashA = false;
    public bool knockBack = false;
    public float knockBackTimer;

    public float dashTimerD;
    public float dashTimerA;
    public bool dashD = false;
    public bool dashA = false;

    // Use this for initialization
    void Start()
    {
        Player = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();
        blockCoolDown = 3.0f;
        // Double-tap window for the first dash; once any attempt resets it, the window becomes 0.5
        // s.
        dashCoolDownD = 0.2f;
        dashCoolDownA = 0.2f;
        knockBackTimer = 1.0f;
        dashTimerD = 0.5f;
        dashTimerA = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical"); 
        // Snapshot of the enemy's kick state, which Block reads later this frame to deny or cancel
        // a block.
        kicked = EnemyAI.isEnemyKicking;

        Movement(horizontal);
        FlipPlayer(horizontal);
        RotatePlayerZaxis(horizontal);
        Attack();
        Block();
        Jump();
        Kick();
        Push();
        Dash(horizontal);
        EnemyPushCheck();

        // Dash windows only count down after a first key release has opened them.
        if (canDashD == true)
        {
            dashCoolDownD -= Time.deltaTime;
        }
        if (canDashA == true)
        {
            dashCoolDownA -= Time.deltaTime;
        }

        if (dashD == true)
        {
            dashTimerD -= Time.deltaTime;
            // Applied every frame until the 0.5 s timer runs out, after which the timer is
            // restored for the next dash; the y term scales with the current vertical speed.
            Player.AddForce(new Vector2(350f, Player.velocity.y * 5));

            if (dashTimerD <= 0)
            {
                dashD = false;
                dashTimerD = 0.5f;
            }
        }

        if (dashA == true)
        {
            dashTimerA -= Time.deltaTime;
            Player.AddForce(new Vector2(-350f, Player.velocity.y * 5));

            if (dashTimerA <= 0)
            {
                dashA = false;
                dashTimerA = 0.5f;
            }
        }

        if (knockBack == true)
        {
            myAnimator.SetBool("knockBack", true);
            knockBackTimer -= Time.deltaTime;
            // Pushes away from the way the player faces, for one second: facing left gives +250 on
            // x, facing right gives -250.
            if (LookRight == false)
            {
                Player.AddForce(new Vector2(250f, 10f));
            }
            else
            {
                Player.AddForce(new Vector2(-250f, 10f));
            }
            if (knockBackTimer <= 0)
            {
                knockBackTimer = 1.0f;
                myAnimator.SetBool("knockBack", false);
                knockBack = false;
            }
        }
    }

    private void EnemyPushCheck()
    {
        // Sets knockBack on every frame the enemy is pushing; Update then keeps the knockback
        // running until its 1 s timer expires.
        if (EnemyAI.isEnemyPushing == true)
        {
            knockBack = true;
            Debug.Log("Getting Pushed");
        }
    }

    /// <summary>
    /// Detects a double tap from key releases. For example with D: the first release sets the count
    /// to 1 and starts the 0.2 s window. A second release while dashCoolDownD is still at or above
    /// 0 makes the count 2, starts dashD, and resets the window to 0.5 s and the count to 0. If the
    /// second release comes after the window has dropped below 0, the count is still reset but no
    /// dash starts.
    /// </summary>
    private void Dash(float horizontal)
    {
        if(Input.GetKeyUp(KeyCode.D))
        {
            canDashD = true;
            dashCountD ++;
            Debug.Log(dashCountD);
            if(dashCoolDownD >= 0 && dashCountD >= 2)
            {
                dashD = true;
            }
            if (dashCoolDownD <= 0 || dashCountD >= 2)
            {
                dashCoolDownD = 0.5f;
                dashCountD = 0;
                canDashD = false;
            }
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            canDashA = true;
            dashCountA++;
            Debug.Log(dashCountA);
            if (dashCoolDownA >= 0 && dashCountA >= 2)
            {
                dashA = true;
            }
            if (dashCoolDownA <= 0 || dashCountA >= 2)
            {
                dashCoolDownA = 0.5f;
                dashCountA = 0;
                canDashA = false;
            }
        }
    }

    private void Movement(float horizontal)
    {

        if (canMove == true)
        {
            // Overwrites horizontal velocity from input each frame, while keeping the vertical
            // component produced by gravity and jumps.
            Player.velocity = new Vector2(speed * horizontal, Player.velocity.y);

            myAnimator.SetFloat("speed", Mathf.Abs(horizontal));
        }
    }

    private void Attack()
    {
        // Counts down every frame even without input, so at most one attack starts per second;
        // attack stays true only on the frame Space goes down.
        attackSpeedCooldown -= Time.deltaTime;

        if (Input.GetKeyDown(KeyCode.Space) && attackSpeedCooldown <= 0)
        {
            attackSpeedCooldown = 1;
            attack = true;
            myAnimator.SetBool("attack", true);
        }
        else
        {
            attack = false;
            myAnimator.SetBool("attack", false);
        }
    }

    private void Kick()
    {
        // The kick flag and the movement lock last only for the frame K goes down; every other
        // frame resets them.
        if (Input.GetKeyDown(KeyCode.K))
        {
            canMove = false;
            kick = true;
            myAnimator.SetBool("kick", true);
        }
        else
        {
            canMove = true;
            kick = false;
            myAnimator.SetBool("kick", false);
        }

    }

    private void Push()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            myAnimator.SetBool("push", true);
            push = true;
        }
        else
        {
            myAnimator.SetBool("push", false);
            push = false;
        }
    }

    private void Block()
    {
        // Holding J with stamina available freezes the player and drains blockCoolDown by one unit
        // per second. A kick in the same frame leaves block false, although the block animation
        // still plays.
        if (canBlock == true && Input.GetKey(KeyCode.J))
        {
            block = true;

            if (kicked == true)
            {
                block = false;
            }

            Debug.Log("blocking");
            myAnimator.SetBool("block", true);
            Player.velocity = Vector2.zero;
            canMove = false;
            canRefill = false;

            blockCoolDown -= Time.deltaTime;
        }

        // Stamina below 0 disables blocking until the bar climbs back above 3.
        if(blockCoolDown < 0)
        {
            block = false;
            canRefill = true;
            canBlock = false;
        }

        // While blocking is locked out, this adds deltaTime, and the refill step at the end adds
        // it again while the bar is under 3. The bar therefore rises at about twice real time:
        // from just below 0 to above 3 in roughly 1.5 s.
        if(canBlock == false)
        {
            Debug.Log("filling");
            block = false;
            myAnimator.SetBool("block", false);
            blockCoolDown += Time.deltaTime;
        }

        if (blockCoolDown > 3.0f)
        {
            Debug.Log("true");
            canBlock = true;
        }

        if (Input.GetKeyUp(KeyCode.J))
        {
            block = false;

            Debug.Log("KeyOff");

            myAnimator.SetBool("block", false);
            canMove = true;
            canRefill = true;
        }

        //If you get kicked it will stop your current block.
        //Then it will reset your blockCoolDown back to 0
        if (kicked == true)
        {
            block = false;

            Debug.Log("KeyOff");

            myAnimator.SetBool("block", false);
            canMove = true;
            canRefill = true;
            blockCoolDown = 0.0f;
        }


        //Refills Cool Down Bar
        if (canRefill == true && blockCoolDown < 3.0f)
        {
            blockCoolDown += Time.deltaTime;
        }
    }

    private void Jump()
    {
        // Adds one upward force of 300 per ground contact; clearing canJump makes the next jump
        // wait for another ground collision.
        if (Input.GetKeyDown(KeyCode.W) && canJump)
        {
            canJump = false;

            Player.AddForce(new Vector2(0, 300));
        }
    }

    private void FlipPlayer(float horizontal)
    {

        // Zero input leaves the facing unchanged; mirroring localScale.x also mirrors any child
        // objects.
        if ((horizontal > 0 && !LookRight) || (horizontal < 0 && LookRight))
        {
            LookRight = !LookRight;
            Vector3 player = transform.localScale;
            player.x *= -1;
            transform.localScale = player;
        }
    }

    private void RotatePlayerZaxis(float horizonal)
    {

        Vector3 current = gameObject.transform.rotation.eulerAngles;
        // eulerAngles run 0 to 360: a tilt past 180 is a negative one
        if (current.z > 180)
        {
            current.z -= 360;
        }
        Vector3 CurPos = transform.localPosition;

        // Outside x from -4 to 5 the rotation is zeroed outright. Inside that range, only a tilt
        // beyond 90 degrees either way is set back to 0, and the x and y angles are kept.
        if (CurPos.x < -4 || CurPos.x > 5)
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            if (current.z > 90)
            {
                current.z = Mathf.Clamp(0, 0, 0);
                transform.rotation = Quaternion.Euler(current);
            }
            if (current.z < -90)
            {
                current.z = Mathf.Clamp(0, 0, 0);
                transform.rotation = Quaternion.Euler(current);
            }

        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // The tag comparison is exact and case-sensitive; only objects tagged "ground" re-enable
        // jumping.
        if (coll.gameObject.tag == "ground")
        {
            canJump = true;
        }
    }

}
