// Stand-in for Unity's Standard Assets camera base class, which PivotBasedCameraRig derives from.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public abstract class AbstractTargetFollower : MonoBehaviour { }
}
