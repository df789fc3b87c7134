// The start: each scene's root objects, as the scene file would have held them (see ../shared notes on scenes).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    private static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
    {
        { "PublisherLogo", () => { MainCamera(false); new GameObject("SteamManager").AddComponent<SteamManager>(); Driver<PublisherLogoActionTrigger>(); } },
        { "DeveloperLogo", () => { MainCamera(false); Driver<DeveloperLogoActionTrigger>(); } },
        { "LanguageSetting", () => { MainCamera(true); Driver<LanguageSettingActionTrigger>(); } },
        { "Cover", () => { MainCamera(true); Driver<CoverActionTrigger>(); } },
    };

    public static void Build(string name)
    {
        if (table.TryGetValue(name, out Action build))
        {
            build();
        }
        else
        {
            Engine.Print("[host] no such scene: " + name);
        }
    }

    // The camera at the origin looking along +Z, tagged MainCamera.
    private static GameObject MainCamera(bool orthographic, params string[] clips)
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographic = orthographic;
        if (clips.Length > 0)
        {
            Animation animation = camera.AddComponent<Animation>();
            foreach (string clip in clips)
            {
                animation.AddClip(new AnimationClip(), clip);
            }
        }
        return camera;
    }

    // The scene's driver, on the object the code finds by the name "ActionTrigger".
    private static T Driver<T>() where T : MonoBehaviour
    {
        return new GameObject("ActionTrigger").AddComponent<T>();
    }
}
