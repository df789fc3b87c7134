// The start: each scene's root objects, as the Unity scene file would have held them: the camera, the scene's driver script and the objects it finds by name.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Scene name maps to the code that builds its root objects. Every entry adds the driver last,
    /// after the objects it looks for, and only PublisherLogo adds the SteamManager object.
    /// </summary>
    private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
    {
        { "PublisherLogo", () => { MainCamera(false); new GameObject("SteamManager").AddComponent<SteamManager>(); Driver<PublisherLogoActionTrigger>(); } },
        { "DeveloperLogo", () => { MainCamera(false); Driver<DeveloperLogoActionTrigger>(); } },
        { "LanguageSetting", () => { MainCamera(true); Driver<LanguageSettingActionTrigger>(); } },
        { "Cover", () => { MainCamera(true); Driver<CoverActionTrigger>(); } },
        { "Story1", Story1 },
        { "DifficultySetting", () => { MainCamera(true); Driver<DifficultySettingActionTrigger>(); } },
        { "Story2", Story2 },
        { "Menu", Menu },
        { "GalleryShow", () => { MainCamera(true); Driver<GalleryShowActionTrigger>(); } },
    };

    /// <summary>
    /// Exact names are checked before the prefixes, so "Story1" never reaches the prefix checks.
    /// Any "StageN" builds the same small stage, and any name starting with "LocalSpeedrace" builds
    /// two copies of it.
    /// </summary>
    public static void Build(string name)
    {
        if (builders.TryGetValue(name, out Action build))
        {
            build();
        }
        else if (name.StartsWith("Stage"))
        {
            Stage();
        }
        else if (name.StartsWith("LocalSpeedrace"))
        {
            LocalSpeedrace();
        }
        else
        {
            Engine.Print("[host] no such scene: " + name);
        }
    }

    private static void Story1()
    {
        // The camera and the hero get the same 36 clip names, Action1 to Action36.
        MainCamera(false, Clips("Action", 36));
        Animated("Almightree", "Almightree", new Vector3(30f, 0f, 90f), "LeafFall");
        Hero(new Vector3(70f, 1f, 45f), Clips("Action", 36));
        // One wood block in each area that crumbles at its own event, and the one that is plantsported.
        foreach (Vector3 block in new[] { new Vector3(-70f, 0f, 0f), new Vector3(-57f, 0f, 50f), new Vector3(38f, 0f, -4f), new Vector3(324f, 0f, 120f), new Vector3(336f, 0f, 140f), new Vector3(67f, 0f, 215f), new Vector3(70f, 0f, 224f), new Vector3(77f, 1f, 49f) })
        {
            Tagged("WoodBlock", "WoodBlock", block);
        }
        // The seedling has the clips "Rise" and "IdleAlive" and a LightParticle child.
        GameObject seedling = Animated("AlmightreeSeedling", "AlmightreeSeedling", new Vector3(20f, 1f, 77f), "Rise", "IdleAlive");
        Child(seedling, "LightParticle").AddComponent<ParticleSystem>();
        Driver<Story1ActionTrigger>();
    }

    private static void Story2()
    {
        // Story2 uses 17 shared clips, Action1 to Action17, on the camera and the hero.
        MainCamera(false, Clips("Action", 17));
        Hero(new Vector3(180f, 1f, 160f), Clips("Action", 17));
        Tagged("WoodBlock", "WoodBlock", new Vector3(185f, 0f, 165f));
        Tagged("StageDecoration", "StageDecoration", new Vector3(188f, 0f, 160f));
        Driver<Story2ActionTrigger>();
    }

    private static void Menu()
    {
        // The camera carries a clip for each move between the title and the selection, help,
        // options, gallery and credits views, plus an idle clip for each view.
        MainCamera(false, "TitleToSelection", "IdleSelection", "SelectionToTitle", "IdleTitle", "TitleToHelp", "IdleHelp", "HelpToTitle", "TitleToOptions", "IdleOptions", "OptionsToTitle", "TitleToGallery", "IdleGallery", "GalleryToTitle", "TitleToCredits", "IdleCredits", "CreditsToTitle");
        Hero(new Vector3(0f, 0f, 10f), "Wake", "IdleWake", "Rest", "IdleRest", "Run");
        Driver<MenuActionTrigger>();
    }

    /// <summary>
    /// The names are numbered from 1. For example, Clips("Action", 3) gives Action1, Action2 and
    /// Action3, and a count of 0 gives an empty array.
    /// </summary>
    private static string[] Clips(string name, int count)
    {
        string[] clips = new string[count];
        for (int i = 0; i < count; i++)
        {
            clips[i] = name + (i + 1);
        }
        return clips;
    }

    // The hero, with its clips and the face whose material shows its expression.
    private static GameObject Hero(Vector3 position, params string[] clips)
    {
        // The Face child sits at the hero's own position and has its own MeshRenderer.
        GameObject hero = Animated("Hero", "Hero", position, clips);
        Child(hero, "Face").AddComponent<MeshRenderer>();
        return hero;
    }

    /// <summary>
    /// Every object built here carries a MeshRenderer, even cameras and drivers do not, since those
    /// use their own paths.
    /// </summary>
    private static GameObject Tagged(string name, string tag, Vector3 position)
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        o.transform.position = position;
        o.AddComponent<MeshRenderer>();
        return o;
    }

    /// <summary>
    /// Each name gets an empty AnimationClip, so the name can be found and played without any
    /// animation data.
    /// </summary>
    private static GameObject Animated(string name, string tag, Vector3 position, params string[] clips)
    {
        GameObject o = Tagged(name, tag, position);
        Animation animation = o.AddComponent<Animation>();
        foreach (string clip in clips)
        {
            animation.AddClip(new AnimationClip(), clip);
        }
        return o;
    }

    /// <summary>
    /// The child is placed at the parent's origin and moves with the parent.
    /// </summary>
    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = Vector3.zero;
        return child;
    }

    // The camera at the origin looking along +Z, tagged MainCamera.
    private static GameObject MainCamera(bool orthographic, params string[] clips)
    {
        // The camera has the name "Main Camera" and the tag MainCamera. Its clips belong to the
        // Animation component on the same object.
        GameObject camera = Animated("Main Camera", "MainCamera", Vector3.zero, clips);
        camera.AddComponent<Camera>().orthographic = orthographic;
        return camera;
    }

    // The scene's driver, on the object the code finds by the name "ActionTrigger".
    private static T Driver<T>() where T : MonoBehaviour
    {
        // A new object is made for each call. Each builder calls this once, so there is one
        // ActionTrigger per scene.
        return new GameObject("ActionTrigger").AddComponent<T>();
    }
}
