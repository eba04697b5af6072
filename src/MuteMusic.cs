using UnityEngine;

/// <summary>
/// Silences the current level track once, at Start. Later track switches or SetVolume calls bring
/// the sound back.
/// </summary>
public class MuteMusic : MonoBehaviour
{

    private MusicController musicController;

    // Use this for initialization
    void Start()
    {
        musicController = FindObjectOfType<MusicController>();

        musicController.SetVolumeOff();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
