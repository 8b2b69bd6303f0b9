// Stand-ins for the camera effects the scripts switch (a motion blur, a follow camera and an
// effects pack's shake): the fields the scripts set, and nothing drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class MotionBlur : Behaviour
    {
        public float blurAmount = 0.8f;
    }
}

namespace UnityStandardAssets.Cameras
{
    public class AutoCam : Behaviour
    {
        public float m_MoveSpeed = 3f;
    }
}

public class RFX4_CameraShake : Behaviour
{
}
