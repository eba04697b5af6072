using UnityEngine;

/// <summary>
/// The level camera: it follows its targets through theCamera and shakes through its ShakeObject.
/// </summary>
public class CameraController : MonoBehaviour
{
    public ProCamera2D theCamera;
    public float respawnShakeAmount;
    private ShakeObject theShaker;

    void Awake()
    {
        theCamera = GetComponent<ProCamera2D>();
        theShaker = GetComponent<ShakeObject>();
    }

    public void Screenshake(float shakeAmount)
    {
        theShaker.shakeAmount = shakeAmount;
    }

    public void RespawnShake()
    {
        Screenshake(respawnShakeAmount);
    }
}
