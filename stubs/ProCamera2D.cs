// Stand-in for the ProCamera2D camera library: the list of transforms that the camera follows, and
// the call that takes one off it. It moves no camera.
using System.Collections.Generic;
using UnityEngine;

public class ProCamera2D : MonoBehaviour
{
    public List<Transform> CameraTargets = new List<Transform>();

    public void RemoveCameraTarget(Transform target, float duration)
    {
        CameraTargets.Remove(target);
    }
}
