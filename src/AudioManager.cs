using UnityEngine;
using System.Collections.Generic;
using System;

public class AudioManager : MonoBehaviour
{

    public List<AudioClip> musicList;   // Add your music clips by dragging them to this list.
    public bool shuffle;                // Enable to pick songs randomly instead of playing them in order.
    public bool playMusic = true;

    private int currentTrackID;         // Track which track is playing.
    public AudioSource musicSource;     // Drag an add empty gameobject with audio source component to this slot.
    public AudioSource soundSource;
    public static AudioManager instance;

    private GameObject thisObj;
    private Transform thisT;

    public AudioClip buttonClick;

    //正在录音
    public static bool IsEnterListen;


    // 地面行走声音
    public AudioClip _left;

    public AudioClip _right;

    public AudioClip _front;

    public AudioClip _back;

    // 脚步声音
    public AudioClip _leftleg;

    public AudioClip _rightleg;

    // 身体声音
    public AudioClip _head;

    public AudioClip _body;

    public AudioClip _eatfood;
    


    private static float musicVolume = 0.75f;
    private static float sfxVolume = 0.75f;

    /// <summary>
    /// Does nothing if a manager already exists; otherwise it builds a manager whose sound source is
    /// an AudioSource on its own GameObject, with no music source and its clips unset.
    /// </summary>
    public static void Init()
    {
        if (instance != null)
        {
            return;
        }

        GameObject new_go = new GameObject();
        new_go.name = "AudioManager";

        new_go.AddComponent<AudioManager>().soundSource = new_go.AddComponent<AudioSource>();
    }

    void Awake()
    {
        // The last Awake wins: a second AudioManager replaces the static instance.
        instance = this;

        thisObj = gameObject;
        thisT = transform;

        IsEnterListen = false;

        // The track list is used only when music is on and the list is not empty.
        if (playMusic && musicList != null && musicList.Count > 0)
        {
            

            // Turn of native wave player looping.
            musicSource.loop = false;

          


            // Set the volume.
            musicSource.volume = musicVolume;
            // Make the music not affected by AudioListener.volume.
            // This is in case you don't want to turn off the background music when you make sound 
            // effect volume equal to 0.
            musicSource.ignoreListenerVolume = true;


            // Pick a random track to play first (If shuffle mode is enabled).
            if (shuffle)
            { currentTrackID = UnityEngine.Random.Range(0, musicList.Count); }

            // Load the audio clip to the audio source.
            musicSource.clip = musicList[currentTrackID];
            musicSource.Play();
        }

        // Sound effects are set through the global listener volume, and the music source ignores
        // it, so the two can be muted apart.
        AudioListener.volume = sfxVolume;

        // Saved on or off settings override the 0.75 defaults set above and pick either full
        // volume or silence.
        InitVolume();
    }

    // 初始化管理器里的音量
    private void InitVolume()
    {
        if(GameSaveManager.GetIsMusic()) {
            SetMusicVolume(1.0f);
        }else{
            SetMusicVolume(0.0f);
        }
        // Play is called again even if Awake already started a track, which restarts the current
        // clip; with playMusic off nothing plays.
        if(playMusic && musicSource) {
            musicSource.Play();
        }

        if(GameSaveManager.GetIsSound()) {
            SetSFXVolume(1.0f);
        }else{
            SetSFXVolume(0.0f);
        }
    }

    // 重新按原来的设定设置音量
    public static void ResetMusicValue()
    {
        instance.InitVolume();
    }

    void Update()
    {
        // A track that has ended is replaced here, as native looping was turned off in Awake.
        if (playMusic && musicList != null && musicList.Count > 0 && musicSource != null && !musicSource.isPlaying)
        {
            // If shuffle is enabled, pick a random track to play.
            if (shuffle)
            {
                musicSource.clip = musicList[UnityEngine.Random.Range(0, musicList.Count)];
            }
            // Play the next track.
            else
            {
                // The index moves on from the track that ended, wrapping to 0 after the last
                // track, then that clip plays.
                currentTrackID++;
                if (currentTrackID == musicList.Count) { currentTrackID = 0; }
                musicSource.clip = musicList[currentTrackID];
            }

            // Play the clip.
            musicSource.Play();
        }
    }

    public static void PlayButtonClick()
    {
        if (instance == null)
        {
            Init();
        }

        // An unset buttonClick sounds nothing.
        instance._PlaySound(instance.buttonClick);
    }

    public static void PlaySound(AudioClip clip, bool IsLoop = true)
    {
        if (instance == null)
        {
            Init();
        }

        instance._PlaySound(clip, IsLoop);
    }

    /**
     * @brief 可以无限叠加播放
     */ 
    public void _PlaySound(AudioClip clip, bool IsLoop = true)
    {
        // By default PlayOneShot stacks clips; with IsLoop false, one clip plays on the source and
        // a clip already playing is not restarted.
        if (IsLoop)
        {
            soundSource.PlayOneShot(clip);
        }
        else
        {
            // 如果音效相同，并且正在播放，则不再加载播放
            if (soundSource.isPlaying && soundSource.clip == clip)
            {
                return;
            }
            soundSource.clip = clip;
            soundSource.Play();
        }
    }

    public static void SetSFXVolume(float val)
    {
        sfxVolume = val;

        // While listening to the mic, a mute is stored but not applied, so the listener stays at
        // 1.
        if (IsEnterListen)
        {
            if (val == 0)
            {
                return;
            }
        }

        AudioListener.volume = val;

    }

    public static void SetMusicVolume(float val)
    {
        musicVolume = val;

        // While listening, a request for full music volume is stored but not applied, so music
        // stays silent.
        if (IsEnterListen)
        {
            if (val == 1)
            {
                return;
            }
        }

        if (instance && instance.musicSource)
        {
            instance.musicSource.volume = val;
        }

    }

    /// <summary>
    /// Uses instance with no null check, so it needs a live manager with a music source.
    /// </summary>
    public static void EnterListenState()
    {
        IsEnterListen = true;

        // 其他声音设置为1
        AudioListener.volume = 1;
        // 音乐设置为0
        instance.musicSource.volume = 0;
    }

    public static void ExitListenState()
    {
        IsEnterListen = false;

        // Leaving the listen state restores the saved settings rather than the stored volume
        // fields.
        AudioListener.volume = GameSaveManager.GetIsSound() ? 1 : 0;
        instance.musicSource.volume = GameSaveManager.GetIsMusic() ? 1 : 0;
    }

    public static float GetMusicVolume()
    {
        return musicVolume;
    }

    public static float GetSFXVolume()
    {
        return sfxVolume;
    }

    // 地面声音
    public static void PlayLeft()
    {
        // Needs a live instance; a clip that is unset is skipped without a sound.
        if (instance._left != null)
        {
            instance._PlaySound(instance._left);
        }
    }

    public static void PlayRight()
    {
        if (instance._right != null)
        {
            instance._PlaySound(instance._right);
        }
    }

    public static void PlayFront()
    {
        if (instance._front != null)
        {
            instance._PlaySound(instance._front);
        }
    }

    public static void PlayBack()
    {
        if (instance._back != null)
        {
            instance._PlaySound(instance._back);
        }
    }

    //脚步声
    public static void PlayLeftLeg()
    {
        if (instance._leftleg != null)
        {
            instance._PlaySound(instance._leftleg);
        }
    }

    public static void PlayRightLeg()
    {
        if (instance._rightleg != null)
        {
            instance._PlaySound(instance._rightleg);
        }
    }

    //身体声音
    public static void PlayHead()
    {
        if (instance._head != null)
        {
            instance._PlaySound(instance._head);
        }
    }

    public static void PlayBody()
    {
        if (instance._body != null)
        {
            instance._PlaySound(instance._body);
        }
    }

    public static void PlayEatFood()
    {
        if (instance._eatfood != null)
        {
            instance._PlaySound(instance._eatfood);
        }
    }
}
