/*
 * Moves this object each frame along one of four directions, snapped from joystick input and
 * turned into camera-relative ground movement.
 */
using CnControls;
using UnityEngine;

namespace CustomJoystick
{
    public class FourWayController : MonoBehaviour
    {
        Transform _mainCameraTransform;

        Vector3[] directionalVectors = new Vector3[] { Vector3.forward, Vector3.back, Vector3.right, Vector3.left };

        void Awake()
        {
            _mainCameraTransform = Camera.main.transform;
        }

        void Update()
        {
            var direction = new Vector3(CnInputManager.GetAxis("Horizontal"), 0f, CnInputManager.GetAxis("Vertical"));
            // Near-zero input leaves the object still; otherwise every dot would be zero and the
            // snap would pick forward.
            if (direction.sqrMagnitude < 0.00001f)
            {
                return;
            }

            var closestDirection = directionalVectors[0];
            var closestDot = Vector3.Dot(direction, closestDirection);

            // Keeps the direction with the largest dot product, ties keeping the earlier entry;
            // input (0.3, 0, -0.8) scores back 0.8, right 0.3, so back wins.
            for (var i = 1; i < directionalVectors.Length; i++)
            {
                var dot = Vector3.Dot(direction, directionalVectors[i]);
                if (dot > closestDot)
                {
                    closestDirection = directionalVectors[i];
                    closestDot = dot;
                }
            }

            var cameraSpaceCorrected = _mainCameraTransform.TransformDirection(closestDirection);
            // Flattening drops camera pitch so movement stays horizontal at one unit per second.
            cameraSpaceCorrected.y = 0f;
            cameraSpaceCorrected.Normalize();

            transform.position += cameraSpaceCorrected * Time.deltaTime;
        }
    }
}
