/*
 * Moves a character controller relative to the camera from joystick input, turning it to face its
 * movement, with gravity applied every frame.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class ThidPersonExampleController : MonoBehaviour
{
    Transform _mainCameraTransform;
    Transform _transform;
    CharacterController _characterController;
    public float MovementSpeed = 10;

    void OnEnable()
    {
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
        _characterController = GetComponent<CharacterController>();
        _transform = GetComponent<Transform>();
    }

    public void Update()
    {
        // Vertical input sits in y, so it is mapped along the camera's up axis before the y
        // component is flattened away.
        var direction = new Vector3(CnControls.CnInputManager.GetAxis("Horizontal"), CnControls.CnInputManager.GetAxis("Vertical"));

        var moveVector = Vector3.zero;

        if (direction.sqrMagnitude > 0.001f)
        {
            moveVector = _mainCameraTransform.TransformDirection(direction);
            moveVector.y = 0f;
            moveVector.Normalize();

            _transform.forward = moveVector;
        }
        // Gravity is added after normalizing so it isn't flattened out, and it applies even
        // without input.
        moveVector += Physics.gravity;

        _characterController.Move(moveVector * Time.deltaTime);
    }
}
