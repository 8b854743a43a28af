/*
 * Drives the pet's Animator, found among this GameObject's children in Awake, by firing trigger
 * parameters named after states and by setting the "Listen" and "Speak" bools. Each public M
 * method first sets _IsPlayAnimationIdle, which IsCanMic reports, and then most of them hand a
 * state name to PlayAnimation. PlayAnimation remembers the last name it triggered and ignores a
 * repeat of it. One of its overloads also asks AudioManager to play a clip along with the trigger.
 * MStopAll and MResumeAnimation pause and restore playback through the animator's speed, not by
 * changing state.
 */
using UnityEngine;

/// <summary>
/// 小猫猫动作控制
/// </summary>

public class GLAniController : MonoBehaviour
{

    /// <summary>
    /// Null when no Animator exists under this GameObject; the methods that check it then leave
    /// everything unchanged.
    /// </summary>
    private Animator gameobj_animtor;

    //===================动作播放控制===========================
    private bool _IsPlayAnimationIdle;      // 表示是否可以播放Idle动画
    /// <summary>
    /// Holds the animator speed from the last trigger made while not stopped; MResumeAnimation
    /// restores it after MStopAll sets the speed to 0.
    /// </summary>
    private float current_speed;             // 用于停止动画之前的速度缓存
    /// <summary>
    /// Name of the last trigger fired through PlayAnimation. It stays set after that animation
    /// ends, so asking for the same name again is ignored until some other name has been played.
    /// The mic bools never change it.
    /// </summary>
    public string m_currentAniClip = string.Empty;

    //============需要播放的动作================
    //默认动作
    private string[] default_idle = { "Default_idleA"};

    //想吃东西的时候动作
    private string[] wanteat_idle = { "EatIdleA"};
    //吃的动作
    private string eat = "Eat";

    //想睡眠动作
    private string[] wantsleep_idle = { "SleepIdleA"};
    //睡眠动作
    private string[] sleep_idle = { "Sleep" };
    // 播放睡觉声音
    public AudioClip _audio_leep;

    //上床睡觉的待机动作
    private string tosleep = "ToSleep";
    //醒来动作
    private string towakeup = "ToWakeUp";
    public AudioClip _audio_towake;

	//想玩耍动作
    private string[] happy_idle = { "HappyIdleA" };

	//接受语音输入
    private string[] mic_Listen = { "PetListen" };
	//有语音输出
    private string[] mic_Speak = { "PetSpeak" };

	//移动动画
    private string pet_move = "Run";
    //走路动画
    private string pet_walk = "Walk";

    void Awake()
    {
        // GetComponentInChildren checks this GameObject itself before its children and returns the
        // first Animator it finds.
        gameobj_animtor = gameObject.GetComponentInChildren<Animator>();
    }


    void Start()
    {
        Init();
    }

    #region 内部操作

    /// <summary>
    ///   Is animation playing ?
    /// </summary>
    public bool IsAnimationPlaying()
    {
        // Empty until the first trigger, so the pet counts as not playing before any M call has
        // started an animation.
        if (m_currentAniClip == string.Empty)
        {
            return false;
        }

        if (gameobj_animtor != null)
        {
            // True while the base layer has not yet played to its end.
            return gameobj_animtor.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f;
        }

        return false;
    }

    public bool IsCanMic()
    {
        return _IsPlayAnimationIdle;
    }

    //判断传入的动作名和现在的动作名
    private void PlayAnimation(string clipName)
    {
        if (clipName == null)
        {
            return;
        }

        // Skips a repeat: calling MStartWalk twice fires the "Walk" trigger only once, and a
        // second Walk needs another name played in between.
        if (m_currentAniClip == clipName)
        {
            return;
        }

        if (gameobj_animtor != null)
        {
            // The speed is cached before the trigger; a speed of 0 left by MStopAll is not cached,
            // so the cache keeps the speed from before the stop.
            if (gameobj_animtor.speed != 0.0f)
                current_speed = gameobj_animtor.speed;

            // The name must match a trigger parameter in the Animator controller, or no state
            // change happens.
            gameobj_animtor.SetTrigger(clipName);
            m_currentAniClip = clipName;
        }

    }

    private void PlayAnimation(string clipName, AudioClip _clip, bool loop = true)
    {
        if (clipName == null)
        {
            return;
        }

        if (m_currentAniClip == clipName)
        {
            return;
        }

        if (gameobj_animtor != null)
        {
            if (gameobj_animtor.speed != 0.0f)
                current_speed = gameobj_animtor.speed;

            gameobj_animtor.SetTrigger(clipName);
            m_currentAniClip = clipName;

            // The sound plays only when the trigger was actually fired, so a repeated name gives
            // neither animation nor sound. loop is passed as AudioManager's IsLoop: true plays an
            // overlapping one-shot, while false assigns the clip to the sound source and skips it
            // if that clip is already playing.
            if (_clip != null)
            {
                // 播放自己的声音
                AudioManager.PlaySound(_clip, loop);
            }
            
        }

    }
    #endregion

    #region 外部调用

    // 正常播放动作
    public void MStartInteractiveAnimation(string ani_c)
    {
        //用户有交互的时候关闭动作循环
        _IsPlayAnimationIdle = false;

        PlayAnimation(ani_c);
    }

    // 继续上一个动作
    public void MResumeAnimation()
    {
        if (gameobj_animtor != null)
        {
            // current_speed starts at 0, so if no trigger has fired since the component started,
            // resuming leaves the animator frozen.
            gameobj_animtor.speed = current_speed;
        }
    }

    // 停止动作
    public void MStopAll()
    {
        if (gameobj_animtor != null)
        {
            // Only freezes playback; m_currentAniClip and the idle flag keep their values.
            gameobj_animtor.speed = 0.0f;
        }
    }

    // 正常的状态
    public void MStartIdleAnimation()
    {

        //用户交互结束开启动作循环
        _IsPlayAnimationIdle = true;

        if (default_idle.Length <= 0)
        {
            return;
        }

        //循环单次
        int randomNum = UnityEngine.Random.Range(0, default_idle.Length);

        //===============播放动作！！！！！！！！！！！===========================
        PlayAnimation(default_idle[randomNum]);

    }

    // 表明很饿
    public void MStartIdleWantEat()
    {
        _IsPlayAnimationIdle = true;

        if (wanteat_idle.Length <= 0)
        {
            return;
        }

        int randomNum = UnityEngine.Random.Range(0, wanteat_idle.Length);
        PlayAnimation(wanteat_idle[randomNum]);
    }

    // 吃饭
    public void MStartEat() {
        // The methods for eating, sleeping, moving, walking and going to sleep or waking up clear
        // the idle flag, so IsCanMic reports false while they run. The Want idle methods set it
        // instead.
        _IsPlayAnimationIdle = false;
        PlayAnimation(this.eat);
    }

    // 表明很嗜睡
    public void MStartIdleWantSleep()
    {
        _IsPlayAnimationIdle = true;

        if (wantsleep_idle.Length <= 0)
        {
            return;
        }

        int randomNum = UnityEngine.Random.Range(0, wantsleep_idle.Length);
        PlayAnimation(wantsleep_idle[randomNum]);
    }

    // 睡眠阶段
    public void MStartIdleSleep()
    {
        _IsPlayAnimationIdle = false;
        if (sleep_idle.Length <= 0)
        {
            return;
        }

        int randomNum = UnityEngine.Random.Range(0, sleep_idle.Length);
        PlayAnimation(sleep_idle[randomNum],_audio_leep);

    }

    // 进入睡眠
    public void MStartToSleep()
    {
        _IsPlayAnimationIdle = false;
        PlayAnimation(tosleep);
    }

    // 起床
    public void MStartToWakeUp()
    {
        _IsPlayAnimationIdle = false;
        PlayAnimation(towakeup,_audio_towake);
    }

	// 表明很渴望玩耍
    public void MStartIdleWantHappy() {
    	_IsPlayAnimationIdle = true;

        if (happy_idle.Length <= 0)
        {
            return;
        }

    	int randomNum = UnityEngine.Random.Range(0, happy_idle.Length);
    	PlayAnimation(happy_idle[randomNum]);
    }

    // 聆听
    public void MStartMicNoneAnimation()
    {
        _IsPlayAnimationIdle = false;
    }
    public void MStartMicListenAnimation()
    {
        _IsPlayAnimationIdle = true;
        // Bools rather than triggers, so the listen pose holds until MEndMicListenAnimation sets
        // the bool back to false.
        gameobj_animtor.SetBool("Listen", true);
    }
    public void MEndMicListenAnimation()
    {
        if (gameobj_animtor == null)
            return;
        _IsPlayAnimationIdle = false;
        gameobj_animtor.SetBool("Listen", false);
    }

    // 输出
    public void MStartMicSpeakAnimation()
    {
        _IsPlayAnimationIdle = true;
        gameobj_animtor.SetBool("Speak", true);
    }
    public void MEndMicSpeakAnimation()
    {
        if (gameobj_animtor == null)
            return;
        _IsPlayAnimationIdle = false;
        gameobj_animtor.SetBool("Speak", false);
    }

    // 移动
    public void MStartMove()
    {
        _IsPlayAnimationIdle = false;
        PlayAnimation(pet_move);
    }

    // 走路
    public void MStartWalk()
    {
        _IsPlayAnimationIdle = false;
        PlayAnimation(pet_walk);
    }
    #endregion

    private static bool s_inited = false;
    public static void Init()
    {
        if (s_inited)
            return;
    }
}
