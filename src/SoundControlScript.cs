/*
 * Singleton holding the audio mixer and named sound sources: Awake registers the instance, caps
 * the frame rate and maps each source to a SoundsName by its GameObject name, after which
 * playSound and the volume methods can be called.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Audio;

public enum SoundsName
{
    PIECE_MOVE,
    CLICK
}

public class SoundControlScript : MonoBehaviour
{
    private static SoundControlScript _ins;
    public AudioMixer master;
    public AudioSource[] soundSources;
    public Dictionary<SoundsName, AudioSource> sounds;

    public static SoundControlScript getInstance ()
    {
        return _ins;
    }

    public void adjustMusic()
    {
        // Maps a setting to -80 + 80 × value and lowers music by 20 during a game: 0.5 gives -40,
        // or -60 in a game.
        master.SetFloat("musicVolume", -80f + 80f * Data.SaveLoad.userData.settings.music + (Data.GameInformation.isGameActive() ? -20 : 0));
    }

    public void adjustSound()
    {
        master.SetFloat("soundVolume", -80f + 80f * Data.SaveLoad.userData.settings.sound);
    }

    public void playSound(SoundsName name)
    {
        if (sounds.ContainsKey(name))
        {
            sounds[name].Play();
        }
    }

    void Awake ()
    {
        _ins = this;
        Application.targetFrameRate = 25;

        sounds = new Dictionary<SoundsName, AudioSource>(soundSources.Length);

        foreach (AudioSource sound in soundSources)
        {
            // Sources with other names are skipped; two sources with the same name make
            // Dictionary.Add throw.
            switch (sound.name)
            {
                case "PieceMoveSound":
                    sounds.Add(SoundsName.PIECE_MOVE, sound);
                    break;
                case "ClickSound":
                    sounds.Add(SoundsName.CLICK, sound);
                    break;
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
