/*
 * Moves the player relative to the camera from virtual joystick axes using a CharacterController.
 * Input is turned into a flat, normalized world direction that also sets facing. Gravity is added
 * every physics step, and the run animation follows the horizontal part of the motion. Setting
 * desactivate stops all of this, including gravity.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls;

#pragma warning disable 618, 649

public class PlayerController : MonoBehaviour
{
    private Animator anim;
    public bool desactivate;
    private Transform _mainCameraTransform;
    private Transform _transform;
    private CharacterController _characterController;
    public float movementSpeed = 5;

    void Start()
    {
        anim = GetComponent<Animator>();
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
        _characterController = GetComponent<CharacterController>();
        _transform = GetComponent<Transform>();
    }

    public void FixedUpdate()
    {
        if (!desactivate)
        {
            // The stick's vertical axis goes into y, so it means camera-up before the transform
            // below.
            var movementVector = new Vector3(CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical"));
            var movementVectorWithGravity = Vector3.zero;

            // The threshold is a squared length, so stick input shorter than about 0.03 counts as
            // none, and the player keeps its facing.
            if (movementVector.sqrMagnitude > 0.001f)
            {
                movementVectorWithGravity = _mainCameraTransform.TransformDirection(movementVector);
                // Zeroing y flattens the direction: with a downward-tilted camera, pushing up
                // becomes horizontal forward instead of into the ground.
                movementVectorWithGravity.y = 0;
                // Normalizing gives full speed for any tilt past the threshold, so a half push
                // moves as fast as a full one.
                movementVectorWithGravity.Normalize();
                _transform.forward = movementVectorWithGravity;
            }
            // Gravity is added after facing is set, so it never tilts the player's forward vector.
            movementVectorWithGravity += Physics.gravity;
            // Speed scales the whole vector, gravity included, and Time.deltaTime inside
            // FixedUpdate gives the fixed step length.
            _characterController.Move(movementVectorWithGravity * Time.deltaTime * movementSpeed);
            AnimacionCorrer(movementVectorWithGravity);
        }

    }
    void AnimacionCorrer(Vector3 movementVector)
    {
        // x and z come only from input while gravity has no horizontal part, so standing still
        // clears the run flag.
        anim.SetBool("isRun", movementVector.x != 0 || movementVector.z != 0);
    }
    public void Die()
    {
        anim.SetBool("isDie", true);
    }
}
