/*
 * Drives a character from an on-screen joystick through a CharacterController. Each frame it turns
 * the stick's larger axis into a forward or backward speed, yaws by the horizontal axis and
 * crossfades legacy animations by the sign of the vertical axis. It also applies its own gravity
 * to moveDirection, which the jump handler sets upward.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]

public class Bear1 : MonoBehaviour
{
    public GameObject moveJoystickObject;

    private Joystick moveJoystick;

    public GameObject BearObject;

    private float finalSpeed;
    private CharacterController character;

    private Vector3 velocity;

    public GameObject[] enemies;

    private int hitCount;

    public bool run;

    private bool notify;

    public Camera hudcamera;

    private bool show;

    private bool Kill;

    private bool BackKill;

    private bool buttonpressed;

    private bool Backbuttonpressed;

    private float distance;

    private RaycastHit hit;

    public float speed = 5f;

    public float jumpSpeed = 5f;

    private bool canJump = true;



    private Vector3 moveDirection = Vector3.zero;

    void Start()
    {
        moveJoystick = moveJoystickObject.GetComponent<Joystick>();
        this.character = GetComponent<CharacterController>();
    }

    public void JumbButton_OnClick(GameObject sender)
    {
        this.moveDirection.y = this.jumpSpeed;
    }

    void Update()
    {
          Vector2 absJoyPos = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x), Mathf.Abs(moveJoystick.GetPosition().y));
        // The larger absolute axis sets the speed. For example, stick (0.3, -0.8) with speed 5
        // gives 4, and the negative y makes the move backward.
        finalSpeed = speed * (absJoyPos.x > absJoyPos.y ? absJoyPos.x : absJoyPos.y);

        Vector3 forward = transform.TransformDirection(Vector3.forward);

        if (moveJoystick.GetPosition().y < 0)
            this.character.SimpleMove(forward * -finalSpeed);            
        else          
            this.character.SimpleMove(forward * finalSpeed);
        
        // Turns by the raw horizontal axis value in degrees each frame, with no deltaTime scaling.
        transform.Rotate(0.0f, moveJoystick.GetPosition().x, 0.0f);

        if (moveJoystick.GetPosition().y > 0)
        {
            this.BearObject.animation.CrossFade("Run");

        }
        if (moveJoystick.GetPosition().y < 0)
        {
            this.BearObject.animation.CrossFade("Walk");

        }
        // Gravity of 13 units per second squared builds up in moveDirection.y after a jump sets it
        // to jumpSpeed. Landing zeroes it so the fall speed does not keep growing.
        moveDirection.y -= 13 * Time.deltaTime;
        character.Move(moveDirection * Time.deltaTime);
        if (character.isGrounded) moveDirection.y = 0f;
    }

}
