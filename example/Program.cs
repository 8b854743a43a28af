// The host's part, as the engine would play it: load the pet's scene, build its objects as the editor
// saved them (inactive, fields filled, then activated so that Awake runs) and run frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    // A blank clip of the given seconds: the art and sounds are not here.
    static AudioClip Clip(string name, float seconds)
    {
        // 0.3 s gives 13230 samples at 44100 Hz; mono, not streamed.
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // Parenting puts the child in the parent's transform children, which
        // GetComponentInChildren searches after the parent's own components.
        go.transform.SetParent(parent.transform);
        return go;
    }

    public static void Main()
    {
        // Loading first empties the object list, so every object made below belongs to the Indoor
        // scene that the log names.
        SceneManager.LoadScene("Indoor");

        GameObject controller = new GameObject("GameController");
        // Inactive while components are added, so no Awake runs until SetActive(true) wakes them
        // all in the order they were added.
        controller.SetActive(false);
        controller.AddComponent<SceneStatusController>();
        controller.AddComponent<PetStatusController>();
        controller.SetActive(true);

        GameObject audio = new GameObject("AudioManager");
        audio.SetActive(false);
        // Every field is set while the object is inactive, so all are in place before Awake runs
        // on activation below.
        AudioManager manager = audio.AddComponent<AudioManager>();
        manager.musicList = new List<AudioClip> { Clip("Music1", 3), Clip("Music2", 3), Clip("Music3", 3) };
        manager.musicSource = Child(audio, "Music").AddComponent<AudioSource>();
        manager.soundSource = Child(audio, "Sound").AddComponent<AudioSource>();
        manager.buttonClick = Clip("ButtonClick", 0.2f);
        manager._left = Clip("Left", 0.3f);
        manager._right = Clip("Right", 0.3f);
        manager._front = Clip("Front", 0.3f);
        manager._back = Clip("Back", 0.3f);
        manager._leftleg = Clip("LeftLeg", 0.3f);
        manager._rightleg = Clip("RightLeg", 0.3f);
        manager._head = Clip("Head", 0.3f);
        manager._body = Clip("Body", 0.3f);
        manager._eatfood = Clip("EatFood", 0.3f);
        audio.SetActive(true);

        GameObject pet = new GameObject("CatAA");
        pet.SetActive(false);
        // The name is set before activation, for the same reason as the audio fields.
        pet.AddComponent<PetData>().PetName = "CatAA";
        GLAniController animation = pet.AddComponent<GLAniController>();
        animation._audio_leep = Clip("Sleep", 1);
        animation._audio_towake = Clip("ToWake", 1);
        Child(pet, "Model").AddComponent<Animator>();
        GameObject face = Child(pet, "Face");
        face.AddComponent<Renderer>();
        // Two textures, so face indexes 0 and 1 both exist.
        face.AddComponent<Swap_Tex>().textures = new Texture[] { new Texture2D(4, 4), new Texture2D(4, 4) };
        pet.SetActive(true);

        GameObject view = new GameObject("Main Camera");
        view.SetActive(false);
        // The camera starts away from its follow target, so its movement shows in the logged
        // position; the pet, left at the origin, is what it looks at.
        view.transform.position = new Vector3(12, 6, 8);
        GameObject follow = new GameObject("CameraTarget");
        follow.transform.position = new Vector3(0, 2, -3);
        view.AddComponent<PetCameraManager>().camera_control = new PetCameraManager.CameraControl
        {
            camera = view.transform,
            target_to_follow = follow.transform,
            target_to_lookat = pet.transform,
        };
        view.SetActive(true);

        // 600 frames of 1/60 s run ten seconds of game time, and every 60th frame prints one line,
        // labelled 1s to 10s by frame / 60.
        for (int frame = 1; frame <= 600; frame++)
        {
            EngineLoop.Step(1 / 60f);
            if (frame % 60 == 0)
            {
                Vector3 p = view.transform.position;
                // An empty clip name prints as a dash, so the column is never blank.
                string state = animation.m_currentAniClip == string.Empty ? "-" : animation.m_currentAniClip;
                Console.WriteLine($"{frame / 60,2}s scene {SceneManager.GetActiveScene().name} music {manager.musicSource.clip.name} pet {state} camera ({p.x:0.00}, {p.y:0.00}, {p.z:0.00}) level {GameSaveManager.getCurrentLevel()} exp {GameSaveManager.getCurrentExp()} coins {GameSaveManager.getCurrentCoin()}");
            }
        }
    }
}
