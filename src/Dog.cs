/*
 * Moves the player's dog from a joystick through a CharacterController and drives its Animator and
 * legacy animations from the stick and the run, jump and sniff buttons. isSniffed is shared state:
 * the bag, alert and criminal scripts read and clear it, and SniffCalled clears it a second after
 * the dog stands with the stick vertically centered. Jump raises isJump and the attack flag for
 * one second; the level-completion check reads isJump.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Dog : MonoBehaviour {

    public GameObject moveJoystickObject;

    private Joystick moveJoystick;

    public float speed;

    public float finalSpeed;

    public GameObject BearObject;

    public float jumpSpeed;

    public float runSpeed;

    public float walkSpeed;

    private int enemyLayer;

    private int obstaclelayer;

    private GameObject[] List_of_Animals;

    private GameObject[] List_of_rabbit;

    private GameObject[] List_of_goats;

    private CharacterController character;

    private Vector3 velocity;

    public bool run;

    private bool notify;

    public Camera hudcamera;

    private bool show;



    private float distance;

    public bool isRun;
    public bool isSniffed;
    public bool isJump;
    public Animator anim;

    private RaycastHit hit;
    // Use this for initialization

    void Start()
    {
        moveJoystick = moveJoystickObject.GetComponent<Joystick>();
        character = GetComponent<CharacterController>();
        anim = GetComponentInChildren<Animator>();
    }

    public void OnRunButtonDown()
    {
        isRun = true;
    }

    public void OnRunButtonUp()
    {
        isRun = false;
    }

    private Vector3 moveDirection = Vector3.zero;

    void Update()
    {
        Vector2 absJoyPos = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x), Mathf.Abs(moveJoystick.GetPosition().y));
         // Uses the speed left by the previous frame's turn check below. For example, speed 6 and
         // stick (0.2, 0.7) give 4.2.
         finalSpeed = speed * (absJoyPos.x > absJoyPos.y ? absJoyPos.x : absJoyPos.y);
       
            anim.SetFloat("speedFinal", finalSpeed);
            // The walking flag is only cleared here; nothing in this class sets it true.
            if (finalSpeed == 0f)
            {
                anim.SetBool("isWalking", false);
            }          

        
        Vector3 forward = transform.TransformDirection(Vector3.forward);

        // Rotation is applied both before and after moving, so each frame turns by twice the
        // horizontal axis in degrees.
        transform.Rotate(0.0f, moveJoystick.GetPosition().x, 0.0f);
        if (moveJoystick.GetPosition().y < 0)
        {
            this.character.SimpleMove(forward * -finalSpeed);
        }
        else
        {
            this.character.SimpleMove(forward * finalSpeed);
        }

        transform.Rotate(0.0f, moveJoystick.GetPosition().x, 0.0f);
        moveDirection.y -= 13 * Time.deltaTime;
        character.Move(moveDirection * Time.deltaTime);
        if (character.isGrounded) moveDirection.y = 0f;
        // A sideways push beyond 0.5 either way drops speed to 2 for the next frame, otherwise it
        // is 6. The finalSpeed written here is recomputed at the start of the next frame before it
        // moves anything.
        if (moveJoystick.GetPosition().x > 0.5f)
        {
            finalSpeed = 0.5f;
            speed = 2f;
        }
        else if (moveJoystick.GetPosition().x < -0.5f)
        {
            finalSpeed = 0.5f;
            speed = 2f;
        }
        else
        {
            speed = 6f;
        }
        // A strong vertical push scales the Run clip's playback, negative when pulling back; y 0.8
        // gives 1.2.
        if (Mathf.Abs(moveJoystick.GetPosition().y) >= 0.5f)
        {
            this.BearObject.animation["Run"].speed = 1.5f * moveJoystick.GetPosition().y;
        }
        else if (moveJoystick.GetPosition().y == 0 && moveDirection.y <= 0)
        {
            // While isSniffed holds, a new SniffCalled starts each frame here until one of them
            // clears the flag.
            if (isSniffed)
            {
                    StartCoroutine("SniffCalled");
            }
        }
    }

    /// <summary>
    /// Casts 2.5 units down from 0.45 above the pivot. On a hit it picks Run, Walk or a sniff clear
    /// by the run and sniff flags and returns true; otherwise it plays Smell and returns false.
    /// runSpeed and walkSpeed are only written here.
    /// </summary>
    public bool CheckRaycasting()
    {
        Vector3 origin = new Vector3(transform.position.x, transform.position.y + .45f, transform.position.z);

        if (Physics.Raycast(origin, transform.TransformDirection(Vector3.down), out hit, 2.5f))
        {
            if (isRun)
            {
                this.BearObject.animation.CrossFade("Run");
                runSpeed = 9f;
            }
            else if (!isSniffed)
            {
                this.BearObject.animation.CrossFade("Walk");
                walkSpeed = 6f;
            }
            else if(isSniffed)
            {
                StartCoroutine("SniffCalled");
            }
            return true;

        }
        else
        {
            this.BearObject.animation.CrossFade("Smell");
            return false;
        }
    }


    /// <summary>
    /// Started by its string name, which is what lets StopCoroutine("SniffCalled") cancel it, so a
    /// rename must update every string use.
    /// </summary>
    IEnumerator SniffCalled()
    {
        yield return new WaitForSeconds(1f);
        isSniffed = false;
    }

    public void JumpButton_Click()
    {
        anim.SetBool("isAttack", true);
        isJump = true;
        StartCoroutine("Jump");
    }

    /// <summary>
    /// Sniff only resets the animator flag after 2 s; isSniffed is cleared by SniffCalled or the
    /// bag, alert and criminal scripts. The clears left from an earlier sniff are stopped.
    /// </summary>
    public void SniffBtnClick()
    {
        anim.SetBool("isSniff", true);
        StopCoroutine("SniffCalled");
        StartCoroutine("Sniff");
        isSniffed = true;
    }


    /// <summary>
    /// Keeps isJump and the attack animation flag on for one second after the jump button.
    /// </summary>
    IEnumerator Jump()
    {
        yield return new WaitForSeconds(1f);
        isJump = false;
        anim.SetBool("isAttack", false);
    }

    IEnumerator Sniff()
    {
        yield return new WaitForSeconds(2f);
        anim.SetBool("isSniff", false);
    }
}
