using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's statics are shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the scene's objects as the example does: inactive, fields filled, then activated so that Awake runs.
static class Build
{
    public static void Clean(string scene = "Indoor")
    {
        SceneManager.LoadScene(scene);
        PlayerPrefs.DeleteAll();
    }

    public static AudioClip Clip(float seconds)
    {
        return AudioClip.Create("clip", (int)(seconds * 100), 1, 100, false);
    }

    public static T Add<T>(string name, Action<T> fill = null) where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T c = go.AddComponent<T>();
        fill?.Invoke(c);
        go.SetActive(true);
        return c;
    }

    public static AudioManager Audio(params AudioClip[] music)
    {
        return Audio(m => m.musicList = new List<AudioClip>(music));
    }

    public static AudioManager Audio(Action<AudioManager> fill)
    {
        return Add<AudioManager>("AudioManager", m =>
        {
            m.musicSource = m.gameObject.AddComponent<AudioSource>();
            m.soundSource = m.gameObject.AddComponent<AudioSource>();
            fill(m);
        });
    }

    // The game controller, then the pet with its animator and its face, awake and asleep.
    public static PetData Pet(string name = "CatAA")
    {
        Add<SceneStatusController>("GameController");
        return Add<PetData>(name, pet =>
        {
            pet.PetName = name;
            pet.gameObject.AddComponent<GLAniController>();
            GameObject model = new GameObject("Model");
            model.transform.SetParent(pet.transform);
            model.AddComponent<Animator>();
            GameObject face = new GameObject("Face");
            face.transform.SetParent(pet.transform);
            face.AddComponent<Renderer>();
            face.AddComponent<Swap_Tex>().textures = new Texture[] { new Texture2D(1, 1), new Texture2D(1, 1) };
        });
    }
}
