/*
 * Keeps one persistent object holding two AudioSources: a looping one for music and one for
 * one-shot effects. Awake publishes the instance, keeps the object across scene loads and applies
 * the volumes saved under mainVolume and effectVolume, each defaulting to 1. SetVolume both saves
 * and applies a volume, so it takes effect now and on the next start.
 */
using UnityEngine;

/// <summary>
/// 声音管理: main music and sound effects, each with a volume kept in PlayerPrefs.
/// </summary>
public class audioManager : MonoBehaviour
{
    private static audioManager instance;
    private AudioSource music;
    private AudioSource effect;

    /// <summary>
    /// Null until an audioManager has woken; a later Awake replaces it.
    /// </summary>
    public static audioManager GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        music = gameObject.AddComponent<AudioSource>();
        music.loop = true;
        music.volume = GetVolume(true);
        effect = gameObject.AddComponent<AudioSource>();
        effect.volume = GetVolume(false);
    }

    public void PlaySoundEffect(string path)
    {
        effect.PlayOneShot(Resources.Load(path, typeof(AudioClip)) as AudioClip);
    }

    public void PlayMainMuisc(string path)
    {
        music.clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        music.Play();
    }

    public float GetVolume(bool isMain)
    {
        return PlayerPrefs.GetFloat(isMain ? "mainVolume" : "effectVolume", 1);
    }

    public void SetVolume(float value, bool isMain)
    {
        PlayerPrefs.SetFloat(isMain ? "mainVolume" : "effectVolume", value);
        (isMain ? music : effect).volume = value;
    }
}
