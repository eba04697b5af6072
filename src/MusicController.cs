/*
 * Holds the level's music sources and applies play, pause, stop and volume calls to whichever
 * entry activeTrack selects. Start takes the track from LevelManager.dayTime when useDayTime is
 * set, otherwise track 0, and plays it. MelusinaAttached changes activeTrack and calls
 * PlayLevelMusic.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
    private LevelManager theLevelManager;

    public AudioSource[] levelMusic;

    public AudioSource stingerMusic;

    public AudioSource alternativeLevelMusic;

    public bool useDayTime;

    public int activeTrack;

    //Start is called before the first frame update
    void Start()
    {
        theLevelManager = FindObjectOfType<LevelManager>();
        if (useDayTime == true)
        {
            // dayTime is used directly as an array index, so it must fall within levelMusic.
            activeTrack = theLevelManager.dayTime;
        }
        else
        {
            activeTrack = 0;
        }
        PlayLevelMusic();
    }

    public void PlayLevelMusic()
    {
        levelMusic[activeTrack].Play();
    }

    public void PauseLevelMusic()
    {
        levelMusic[activeTrack].Pause();
    }

    public void UnPauseLevelMusic()
    {
        levelMusic[activeTrack].UnPause();
    }

    public void StopLevelMusic()
    {
        levelMusic[activeTrack].Stop();
    }

    public void PlayStingerMusic()
    {
        stingerMusic.Play();
    }

    public void SwitchMusics()
    {
        // Replaces the active slot with the alternative source, so every later call on this track,
        // volume included, goes to the alternative music. The source that was in the slot is not
        // stopped.
        levelMusic[activeTrack] = alternativeLevelMusic;
    }

    public void SetVolumeLow()
    {
        levelMusic[activeTrack].volume = 0.4f;
    }

    public void SetVolumeHigh()
    {
        levelMusic[activeTrack].volume = 1f;
    }

    public void SetVolumeOff()
    {
        levelMusic[activeTrack].volume = 0f;
    }
}
