using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public abstract class PivotBasedCameraRig : AbstractTargetFollower
    {
        protected virtual void Awake()
        {
            // Needs a Camera among the children. Its direct parent becomes the pivot.
            m_Cam = GetComponentInChildren<Camera>().transform;
            m_Pivot = m_Cam.parent;
        }

        protected Transform m_Cam;  // the transform of the camera
        protected Transform m_Pivot;            // the point at which the camera pivots around
        protected Vector3 m_LastTargetPosition; // the last frames position of the target
    }
}
