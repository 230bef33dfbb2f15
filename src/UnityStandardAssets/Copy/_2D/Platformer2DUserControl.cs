using CnControls;
using UnityEngine;

namespace UnityStandardAssets.Copy._2D
{
    public class Platformer2DUserControl : MonoBehaviour
    {
        private void Awake()
        {
        }

        private void Update()
        {
            // Stays true until the next FixedUpdate, so a press between physics steps is not lost.
            if (!m_Jump)
            {
                // Read the jump input in Update so button presses aren't missed.
                m_Jump = CnInputManager.GetButtonDown("Jump");
            }
        }

        private void FixedUpdate()
        {
            // Read the inputs.
            var h = CnInputManager.GetAxis("Horizontal");
            // Cleared after each physics step so one press counts once.
            m_Jump = false;
        }

        private bool m_Jump;
    }
}
