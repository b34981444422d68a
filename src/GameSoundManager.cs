using UnityEngine;

/// <summary>
/// Sound effects, on their own AudioSource so the background music keeps playing. The static play
/// methods do nothing until an instance has woken, and nothing while the sound setting is 1 (off).
/// </summary>
public class GameSoundManager : MonoBehaviour
{
    private static GameSoundManager instance;

    //音效
    public AudioClip audio_btn;
    public AudioClip audio_tab;
    public AudioClip audio_click;
    public AudioClip audio_hit_me;
    public AudioClip audio_hit_enemy;
    public AudioClip audio_reward1;
    public AudioClip audio_reward2;
    //技能音效，按GameTextManager.skillIndex取
    public AudioClip[] audios_skill;

    private AudioSource audioSource;

    void Awake()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
    }

    //播放音效（音效开关为0时才播放，与GameMenuManager的图标一致）
    static void Play(AudioClip clip)
    {
        if (clip == null || GameDataManager.GetSoundStatus() != 0)
        {
            return;
        }
        instance.audioSource.clip = clip;
        instance.audioSource.Play();
    }

    public static void playBtn()
    {
        if (instance != null) Play(instance.audio_btn);
    }

    public static void playTab()
    {
        if (instance != null) Play(instance.audio_tab);
    }

    public static void playClick()
    {
        if (instance != null) Play(instance.audio_click);
    }

    public static void playHit_me()
    {
        if (instance != null) Play(instance.audio_hit_me);
    }

    public static void playHit_enemy()
    {
        if (instance != null) Play(instance.audio_hit_enemy);
    }

    // A skill the player does not own sounds like a plain hit.
    public static void playHit_skill(string skillName)
    {
        if (instance == null)
        {
            return;
        }
        int index;
        if (skillName != null && GameTextManager.skillIndex.TryGetValue(skillName, out index)
            && instance.audios_skill != null && instance.audios_skill.Length > 0)
        {
            Play(instance.audios_skill[index % instance.audios_skill.Length]);
        }
        else
        {
            Play(instance.audio_hit_me);
        }
    }

    public static void playReward1()
    {
        if (instance != null) Play(instance.audio_reward1);
    }

    public static void playReward2()
    {
        if (instance != null) Play(instance.audio_reward2);
    }
}
