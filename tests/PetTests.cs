/*
 * Tests drive a built pet through its animation controller and its stat data. They check animator
 * state, mic permission, played sounds, saved values, and the experience and level that stat
 * changes award. Every test starts with Build.Clean so saved values cannot carry over, then builds
 * a pet and steps the engine by hand. The stat test traces how a change is clamped to 0..100 and
 * how only the kept part turns into experience at the current level's rate. The last test checks
 * that face, purchase flag and scene tag are read back after a scene reload.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PetTests
{
    [Fact]
    public void EachCallEntersItsStateOnceAndSleepAndWakeSound()
    {
        Build.Clean();
        AudioManager m = Build.Audio(a => a.playMusic = false);
        GLAniController ani = Build.Pet().GetComponent<GLAniController>();
        Animator animator = ani.gameObject.GetComponentInChildren<Animator>();
        // Only these two clips are assigned, and the final assertion expects them to be the only
        // one-shots, first ToSleep's then ToWakeUp's, each played once although every call runs
        // twice.
        ani._audio_leep = Build.Clip(1);
        ani._audio_towake = Build.Clip(1);

        (Action call, string state, bool canMic)[] calls =
        {
            (ani.MStartIdleAnimation, "Default_idleA", true),
            (ani.MStartIdleWantEat, "EatIdleA", true),
            (ani.MStartEat, "Eat", false),
            (ani.MStartIdleWantSleep, "SleepIdleA", true),
            (ani.MStartToSleep, "ToSleep", false),
            (ani.MStartIdleSleep, "Sleep", false),
            (ani.MStartToWakeUp, "ToWakeUp", false),
            (ani.MStartIdleWantHappy, "HappyIdleA", true),
            (ani.MStartMove, "Run", false),
            (ani.MStartWalk, "Walk", false),
            (() => ani.MStartInteractiveAnimation("Jump"), "Jump", false),
        };
        // Each call is made twice with half a second between. A state still at normalizedTime 0.5
        // shows the second call did not restart it, and canMic records which states allow the mic.
        foreach ((Action call, string state, bool canMic) in calls)
        {
            call();
            EngineLoop.Step(0.5f);
            call();
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName(state));
            Assert.Equal(0.5f, animator.GetCurrentAnimatorStateInfo(0).normalizedTime);
            Assert.Equal(canMic, ani.IsCanMic());
        }

        Assert.Equal(new[] { ani._audio_leep, ani._audio_towake }, m.soundSource.oneShots);
    }

    [Fact]
    public void PauseResumeMicFlagsAndIsAnimationPlaying()
    {
        Build.Clean();
        GLAniController ani = Build.Pet().GetComponent<GLAniController>();
        Animator animator = ani.gameObject.GetComponentInChildren<Animator>();
        // Nothing has been started yet, so no animation counts as playing.
        Assert.False(ani.IsAnimationPlaying());

        ani.MStartIdleAnimation();
        EngineLoop.Step(0.5f);
        Assert.True(ani.IsAnimationPlaying());
        // The step of 1 after stopping leaves the idle still playing, and only the 0.5 after
        // resuming ends it, so time spent stopped does not advance the state.
        ani.MStopAll();
        EngineLoop.Step(1);
        Assert.True(ani.IsAnimationPlaying());
        ani.MResumeAnimation();
        EngineLoop.Step(0.5f);
        Assert.False(ani.IsAnimationPlaying());
        ani.MStopAll();
        // Starting a walk while stopped keeps it stopped until MResumeAnimation sets the animator
        // speed back to 1.
        ani.MStartWalk();
        ani.MResumeAnimation();
        Assert.Equal(1, animator.speed);

        ani.MStartMicListenAnimation();
        ani.MStartMicSpeakAnimation();
        Assert.True(animator.GetBool("Listen") && animator.GetBool("Speak") && ani.IsCanMic());
        // Ending listen clears canMic even though Speak is still set.
        ani.MEndMicListenAnimation();
        Assert.False(animator.GetBool("Listen") || ani.IsCanMic());
        ani.MEndMicSpeakAnimation();
        Assert.False(animator.GetBool("Speak"));
    }

    [Fact]
    public void StatsAreReadClampedSavedAndOnlyKeptGainsGiveExperience()
    {
        Build.Clean();
        GameSaveManager.SavePetDataEat("CatAA", 95);
        GameSaveManager.SavePetDataHappy("CatAA", 20);
        GameSaveManager.SaveCurrentExp(90);
        PetData pet = Build.Pet();
        Assert.Equal(95, pet.GetPetDataEat());
        Assert.Equal(20, pet.GetPetDataHappy());

        // Level 1's Exp is 40: the 5 kept of a gain of 10 gives 2.
        pet.ChangeDataEat(10);
        // The rate works out as kept gain times Exp over 100: 5 × 40 / 100 = 2, moving 90 to 92.
        Assert.Equal(100, GameSaveManager.getPetDataEat("CatAA"));
        Assert.Equal(92, GameSaveManager.getCurrentExp());

        pet.ChangeDataHappy(-50);
        // Happy falls from 20 and is clamped at 0, and a loss gives no experience, so the total
        // stays at 92.
        Assert.Equal(0, GameSaveManager.getPetDataHappy("CatAA"));
        Assert.Equal(92, GameSaveManager.getCurrentExp());

        // 10 more reaches level 1's MaxExp of 100: level 2 and its reward of 60 coins.
        pet.ChangeDataDefault(25);
        Assert.Equal(25, GameSaveManager.getPetDataDefult("CatAA"));
        // Default starts at 0, so all 25 are kept: 25 × 40 / 100 = 10 takes 92 to 102. The 100 is
        // spent, 2 carries into level 2, and coins go from the default 200 to 260.
        Assert.Equal(2, GameSaveManager.getCurrentLevel());
        Assert.Equal(2, GameSaveManager.getCurrentExp(), 3);
        Assert.Equal(260, GameSaveManager.getCurrentCoin());

        // Level 2's Exp is 45.
        pet.ChangeDataSleep(150);
        Assert.Equal(100, GameSaveManager.getPetDataSleep("CatAA"));
        // Sleep is clamped from 150 to 100, and 100 × 45 / 100 = 45 gives 2 + 45 = 47.
        Assert.Equal(47, GameSaveManager.getCurrentExp(), 3);
    }

    [Fact]
    public void FaceFollowsSleepAndANewPetReadsItsStateBack()
    {
        Build.Clean();
        PetData pet = Build.Pet();
        Swap_Tex face = pet.gameObject.GetComponentInChildren<Swap_Tex>();
        // Texture 0 is the awake face and texture 1 the sleeping one.
        Assert.Same(face.textures[0], face.GetComponent<Renderer>().material.mainTexture);
        pet.SetPetSleep(true);
        Assert.Same(face.textures[1], face.GetComponent<Renderer>().material.mainTexture);
        pet.SetPetIsBuy(false);
        pet.SetPetSceneTag(2);
        // The default cat's tag reads 0, while the Dog built at the end reads -1.
        Assert.Equal(0, pet.GetPetTag());

        // A fresh scene and a new pet show that sleep, purchase flag and scene tag come back from
        // saved data, not from the old object.
        SceneManager.LoadScene("Indoor");
        PetData again = Build.Pet();
        face = again.gameObject.GetComponentInChildren<Swap_Tex>();
        Assert.Same(face.textures[1], face.GetComponent<Renderer>().material.mainTexture);
        Assert.False(again.GetPetIsBuy());
        Assert.Equal(2, again.GetPetSceneTag());
        Assert.Equal(-1, Build.Pet("Dog").GetPetTag());
    }
}
