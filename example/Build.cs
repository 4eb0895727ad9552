using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers the scenes are built with: named objects under a parent, UI parts, sounds and
/// triggers. Art and sounds are blank placeholders.
/// </summary>
public static class Build
{
    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    public static Text Txt(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Button Btn(string name, Transform parent, Action<Button> onClick)
    {
        Button b = Add<Button>(name, parent);
        b.onClick.AddListener(() => onClick(b));
        return b;
    }

    public static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>A source that plays its own clip when the scripts ask, not by itself.</summary>
    public static AudioSource Sound(string name, Transform parent = null, bool active = true)
    {
        AudioSource s = Add<AudioSource>(name, parent, active);
        s.clip = Clip(name);
        s.playOnAwake = false;
        return s;
    }

    /// <summary>A trigger box at a place, tagged as the scripts read it.</summary>
    public static GameObject Trigger(string name, string tag, Transform parent = null, bool active = true)
    {
        GameObject go = Go(name, parent, active);
        go.tag = tag;
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    public static GameObject[] Many(int count, Func<int, GameObject> make)
    {
        GameObject[] all = new GameObject[count];
        for (int i = 0; i < count; i++) all[i] = make(i);
        return all;
    }

    /// <summary>The ads manager, with placeholder ad ids: the ad stand-ins reach no network.</summary>
    public static AdsManager Ads()
    {
        AdsManager ads = Add<AdsManager>("AdsManager");
        ads.androidAdmobAppId = "app-id";
        ads.androidAdmobBanner = "banner-id";
        ads.androidAdmobInterstitial = "interstitial-id";
        ads.androidUnityId = "unity-game-id";
        return ads;
    }
}
