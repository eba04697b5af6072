using UnityEngine;

/// <summary>
/// Lets an object shake the scene's camera by its own amount.
/// </summary>
public class ShakeCameraController : MonoBehaviour
{
    public float shakeAmount;

    public void ShakeCamera()
    {
        FindObjectOfType<CameraController>().Screenshake(shakeAmount);
    }
}
