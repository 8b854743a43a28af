using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AudioTests
{
    [Fact]
    public void MusicPlaysTheListInOrderAndWrapsAfterTheLast()
    {
        Build.Clean();
        AudioClip[] music = { Build.Clip(1), Build.Clip(1), Build.Clip(1) };
        AudioManager m = Build.Audio(music);

        List<AudioClip> played = new List<AudioClip>();
        for (int i = 0; i < 4; i++)
        {
            // Each 1 s step matches each clip's 1 s length (100 samples at 100 Hz), so the clip
            // heard in a frame ends in that frame's audio advance; the expected list shows the
            // next clip each following frame and music[0] again on the fourth.
            EngineLoop.Step(1);
            played.Add(m.musicSource.clip);
        }

        Assert.Equal(new[] { music[0], music[1], music[2], music[0] }, played);
    }

    [Fact]
    public void ShufflePicksFromTheListAndNoMusicPlaysWhenOff()
    {
        Build.Clean();
        AudioClip[] music = { Build.Clip(1), Build.Clip(1), Build.Clip(1) };
        AudioManager shuffled = Build.Audio(m => { m.musicList = new List<AudioClip>(music); m.shuffle = true; });
        for (int i = 0; i < 10; i++)
        {
            EngineLoop.Step(1);
            // Only membership is asserted, since the shuffled pick is random.
            Assert.Contains(shuffled.musicSource.clip, music);
        }

        Build.Clean();
        // A clip is set by hand, so a false isPlaying shows that music is not started when off,
        // not merely that no clip was there to play.
        AudioManager off = Build.Audio(m => { m.musicList = new List<AudioClip>(music); m.playMusic = false; m.musicSource.clip = music[0]; });
        EngineLoop.Step(0.1f);
        Assert.False(off.musicSource.isPlaying);

        Build.Clean();
        // No music clips given, so the list is empty.
        AudioManager empty = Build.Audio();
        EngineLoop.Step(0.1f);
        Assert.False(empty.musicSource.isPlaying);
    }

    [Fact]
    public void SoundsStackOrPlayOnceOnTheSource()
    {
        Build.Clean();
        AudioClip click = Build.Clip(0.2f), meow = Build.Clip(1);
        AudioManager m = Build.Audio(a => { a.buttonClick = click; a.playMusic = false; });

        AudioManager.PlaySound(meow);
        AudioManager.PlaySound(meow);
        AudioManager.PlayButtonClick();
        Assert.Equal(new[] { meow, meow, click }, m.soundSource.oneShots);

        AudioManager.PlaySound(meow, false);
        EngineLoop.Step(0.5f);
        // This second call comes while meow is still playing at 0.5 s; time must stay 0.5, whereas
        // Play would reset it to 0, so a clip already playing is not started again.
        AudioManager.PlaySound(meow, false);
        Assert.True(m.soundSource.isPlaying);
        Assert.Same(meow, m.soundSource.clip);
        Assert.Equal(0.5f, m.soundSource.time);
    }

    [Fact]
    public void PlaySoundWithNoManagerBuildsOneThatSounds()
    {
        Build.Clean();
        AudioClip meow = Build.Clip(1);

        // Clean left no AudioManager in the scene, and the assert reads AudioManager.instance, so
        // the call is expected to create one.
        AudioManager.PlaySound(meow);

        Assert.Equal(new[] { meow }, AudioManager.instance.soundSource.oneShots);
    }

    [Fact]
    public void EachPetSoundPlaysItsOwnClipAndAnUnsetOneNothing()
    {
        Build.Clean();
        AudioClip[] c = Enumerable.Range(0, 9).Select(_ => Build.Clip(0.3f)).ToArray();
        AudioManager m = Build.Audio(a =>
        {
            a._left = c[0]; a._right = c[1]; a._front = c[2]; a._back = c[3]; a._leftleg = c[4];
            a._rightleg = c[5]; a._head = c[6]; a._body = c[7]; a._eatfood = c[8];
        });

        AudioManager.PlayLeft();
        AudioManager.PlayRight();
        AudioManager.PlayFront();
        AudioManager.PlayBack();
        AudioManager.PlayLeftLeg();
        AudioManager.PlayRightLeg();
        AudioManager.PlayHead();
        AudioManager.PlayBody();
        AudioManager.PlayEatFood();
        m._head = null;
        AudioManager.PlayHead();

        Assert.Equal(c, m.soundSource.oneShots);
    }

    [Fact]
    public void SavedSettingsAndTheListenStateSetTheVolumes()
    {
        Build.Clean();
        GameSaveManager.SaveIsMusic(false);
        AudioManager m = Build.Audio(Build.Clip(5));
        // Saved music off gives a music volume of 0, and with no sound setting saved the listener
        // stays at 1.
        Assert.Equal(0, m.musicSource.volume);
        Assert.Equal(1, AudioListener.volume);

        GameSaveManager.SaveIsMusic(true);
        GameSaveManager.SaveIsSound(false);
        AudioManager.ResetMusicValue();
        Assert.Equal(1, m.musicSource.volume);
        Assert.Equal(0, AudioListener.volume);

        // In the listen state the asserts expect silent music and a full listener whatever is set,
        // while the getters return the values set.
        AudioManager.EnterListenState();
        AudioManager.SetSFXVolume(0);
        AudioManager.SetMusicVolume(1);
        Assert.Equal(0, m.musicSource.volume);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(0, AudioManager.GetSFXVolume());
        Assert.Equal(1, AudioManager.GetMusicVolume());

        // Leaving restores the saved settings: music on gives 1, sound off gives 0.
        AudioManager.ExitListenState();
        Assert.Equal(1, m.musicSource.volume);
        Assert.Equal(0, AudioListener.volume);
    }
}
