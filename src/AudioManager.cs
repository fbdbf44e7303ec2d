/*
 * Keeps one sound player alive across scene loads: the first instance gives each Sound its own
 * configured AudioSource, starts "Theme" and plays clips by name.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;


public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;
    public static AudioManager instance; 

    void Awake()
    {
        if (instance == null) {
            instance = this;
        }

        else {
            // Later copies remove themselves before creating any sources, so each sound exists
            // only once.
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);

        foreach (Sound s in sounds) {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    void Start() {
        Play("Theme");

    }

    public void Play (string name)
    {
        // Array.Find yields null for an unknown name, and the next line then throws.
        Sound s = Array.Find(sounds,sound => sound.name == name);
        s.source.Play();
    }
}
