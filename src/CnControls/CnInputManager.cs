using UnityEngine;

namespace CnControls
{
    /// <summary>
    /// Reads axes and buttons through Unity's Input.
    /// </summary>
    public static class CnInputManager
    {
        public static float GetAxis(string axisName)
        {
            return Input.GetAxis(axisName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return Input.GetButtonDown(buttonName);
        }
    }
}
