/*
 * Plays the audios_music clips as a looping background playlist on this object's AudioSource,
 * starting or muting from the saved music status. Update notices when the current clip stops,
 * waits about three seconds counted in one-second steps, then plays the next clip, wrapping back
 * to the first. Turning music off only mutes the source, so the playlist keeps moving on silently.
 * PlaySound reuses the same source and clip list.
 */
using UnityEngine;

public class GameMusicManager : MonoBehaviour
{

    //背景乐
    public AudioClip[] audios_music;

    private AudioSource audioSource;
    private int musicIndex;
    private int interval;
    private float time_current;
    private float time_previous;

    //音乐播放完毕标记
    bool musicEndMark;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();

        if (GameDataManager.GetMusicStatus() == 0)
        {
            //播放背景乐
            PlayBackgroundMusic();
        }
        else if (GameDataManager.GetMusicStatus() == 1)
        {
            StopBackgroundMusic();
        }
    }

    //开始播放背景乐
    public void PlayBackgroundMusic()
    {

        // Restarts from clip 0 and clears any pending gap, so turning music back on always begins
        // with the first clip.
        audioSource.mute = false;
        interval = 0;
        musicEndMark = false;
        time_current = Time.time;
        time_previous = time_current;
        musicIndex = 0;

        audioSource.clip = audios_music[musicIndex];
        audioSource.Play();
    }

    //播放本首音乐
    public void PlayOneMusicInSeconds()
    {
        Invoke("PlayOneMusic", 3.0f);
    }
    void Update()
    {
        //当前播放的音乐播放完毕
        if (audioSource.isPlaying == false && musicEndMark == false)
        {
            // musicEndMark makes this fire once per stop. The three one-second steps give the gap,
            // so a clip that stops at t = 10 s leads to the next one starting at about t = 13 s.
            interval = 3;
            musicEndMark = true;
            time_previous = Time.time;
        }
        if (interval > 0)
        {
            time_current = Time.time;
            if (Mathf.Abs(time_current - time_previous) >= 1)
            {
                time_previous = time_current;
                interval -= 1;
                if (interval <= 0)
                {
                    musicIndex += 1;
                    // Wraps after the last clip, so with 4 clips the order runs 0, 1, 2, 3, 0.
                    if (musicIndex >= audios_music.Length)
                    {
                        musicIndex = 0;
                    }
                    GetComponent<AudioSource>().clip = audios_music[musicIndex];
                    GetComponent<AudioSource>().Play();
                    musicEndMark = false;
                }
            }
        }
    }

    //停止继续播放背景乐
    public void StopBackgroundMusic()
    {
        audioSource.mute = true;
    }

    //播放音效
    public void PlaySound(int index)
    {
        // Replaces the playing clip with the clip at index; when it ends, Update moves to the clip
        // after musicIndex, not after index.
        audioSource.clip = audios_music[index];
        audioSource.Play();
    }

    
}
