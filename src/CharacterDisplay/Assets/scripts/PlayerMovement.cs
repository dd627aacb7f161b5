using UnityEngine;

public class PlayerMovement : MonoBehaviour {

    //use rigib to help apply physics to object for movement
    Rigidbody2D Player;
    Animator myAnimator;

    //speed which user moves
    [SerializeField]
    private float speed;
    /// <summary>
    /// Seconds left before the next attack. It counts down every frame and can go far below zero.
    /// </summary>
    private float attackSpeedCooldown;
    
    //to keep track which way user is facing
    private bool LookRight = true;
    private bool canMove = true;

    // Use this for initialization
    void Start()   
    {
        //called when game starts
        Player = GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();
     }

    // Update is called once per frame
    void Update()
    {
        // GetAxis is smoothed, so input ramps between -1 and 1 instead of jumping.
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");
        Movement(horizontal, vertical);
        FlipPlayer(horizontal);
        RotatePlayerZaxis(horizontal);
        attack();
        block();
    }

    void Movement (float horizontal, float vertical)
    {
        //applies movement to the user and flips animator to moving when key is pressed
        if (canMove)
        {
            // Velocity is replaced each frame rather than added to, so it always follows the
            // current input.
            Player.velocity = new Vector2(speed * horizontal, speed * vertical);
            // Sums both axes, so diagonal input can give the animator a speed of up to 2.
            myAnimator.SetFloat("speed", Mathf.Abs(horizontal) + Mathf.Abs(vertical));           
        }
    }

    void attack()
    {
        attackSpeedCooldown -= Time.deltaTime;
        // A press during the one-second cooldown is ignored, not queued.
        if (Input.GetKeyDown(KeyCode.Space) && attackSpeedCooldown <= 0.0f)
        {
            attackSpeedCooldown = 1;
            myAnimator.SetBool("attack", true); //flips animator to attack
        }
        else
        {
            // Cleared on every other frame, so the attack flag is true only on the frame of the
            // press.
            myAnimator.SetBool("attack", false); //set bool to false so it doesn't keep attacking
        }
    }

    void block()
    {
        if (Input.GetKeyDown(KeyCode.E)) //when e is pressed
        {
            myAnimator.SetBool("block", true); //flips animator to block
            // Zeroed here because Movement stops writing velocity while canMove is false.
            Player.velocity = Vector2.zero; // stops player
            canMove = false; //stops user from moving
            
        }
        if(Input.GetKeyUp(KeyCode.E)) //when e is released
        {
            myAnimator.SetBool("block", false); //flips animator to none
            canMove = true; //allows user to move
        }
    }

    void FlipPlayer(float horizontal)
    {
        //detecting if player is facing the right way
        if (horizontal > 0 && !LookRight || horizontal < 0 && LookRight)
        {
            //if user is not facing the appropiate direction then flip the sprite asset
            LookRight = !LookRight;
            Vector3 scale = transform.localScale;
            // Negating the x scale mirrors the sprite and any children.
            scale.x *= -1;
            transform.localScale = scale;
            myAnimator.SetBool("block", false);
        }

    }

    void RotatePlayerZaxis(float horizonal)
    {
        Vector3 rotation = gameObject.transform.rotation.eulerAngles;
        // eulerAngles run 0 to 360: a tilt past 180 is a negative one
        if (rotation.z > 180)
        {
            rotation.z -= 360;
        }
        Vector3 positon = transform.localPosition;
        // Outside x from -4 to 5, the rotation is reset to upright.
        if (positon.x < -4 || positon.x > 5) 
        {
            // correct the player's rotation if it goes past the wall
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            if (rotation.z > 90) 
            {
                // apply constraints to rotation on the z axis to stop player from turning too much
                rotation.z = Mathf.Clamp(0, 0, 0);
                transform.rotation = Quaternion.Euler(rotation);
                
            }
            if (rotation.z < -90)
            {
                rotation.z = Mathf.Clamp(0, 0, 0);
                transform.rotation = Quaternion.Euler(rotation);
            }
        }
            
        
    }
}
