/*
 * Spins the origin about world up by horizontal input, at RotationSpeed degrees per second at full
 * input.
 */
using CnControls;
using UnityEngine;

namespace Examples.Scenes.TouchpadCamera
{
    public class RotateCamera : MonoBehaviour
    {
        public Transform OriginTransform;
        public float RotationSpeed = 15f;

        public void Update()
        {
            var hAxis = CnInputManager.GetAxis("Horizontal");
            OriginTransform.Rotate(Vector3.up, hAxis * Time.deltaTime * RotationSpeed);
        }
    }
}
