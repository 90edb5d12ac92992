/*
 * Building blocks for the host's scenes: objects, UI controls wired as a scene would wire them,
 * blank art and sound, and the persistent managers that every scene holds.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Kit
{
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (!active) go.SetActive(false);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    public static Button Btn(string name, Transform parent, Action onClick, bool active = true)
    {
        var b = Add<Button>(name, parent, active);
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    public static Text Txt(string name, Transform parent, string text = "")
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Toggle Tgl(string name, Transform parent, bool isOn = true)
    {
        var t = Add<Toggle>(name, parent);
        t.isOn = isOn;
        return t;
    }

    public static Sprite Blank(string name, float width = 1f, float height = 1f)
    {
        return new Sprite(name, width, height);
    }

    public static Sprite[] Blanks(string name, int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++) sprites[i] = Blank(name + i);
        return sprites;
    }

    /// <summary>A clip that plays once; each event is "time Function" or "time Function parameter".</summary>
    public static AnimationClip Clip(string name, float length, params string[] events)
    {
        return new AnimationClip(name, length, false, Events(events));
    }

    public static AnimationClip Loop(string name, float length, params string[] events)
    {
        return new AnimationClip(name, length, true, Events(events));
    }

    static AnimationEvent[] Events(string[] events)
    {
        var list = new AnimationEvent[events.Length];
        for (int i = 0; i < events.Length; i++)
        {
            string[] parts = events[i].Split(' ');
            var e = new AnimationEvent { time = float.Parse(parts[0], CultureInfo.InvariantCulture), functionName = parts[1] };
            if (parts.Length > 2)
            {
                e.stringParameter = parts[2];
                float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out e.floatParameter);
                int.TryParse(parts[2], out e.intParameter);
            }
            list[i] = e;
        }
        return list;
    }

    /// <summary>An Animator whose states are these clips, the first one the default.</summary>
    public static Animator Anim(GameObject go, params AnimationClip[] clips)
    {
        var animator = go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
        Engine.SetClips(animator, clips);
        return animator;
    }

    /// <summary>DataScript, SoundManager, AdmobManager and GameService: in every scene; their
    /// own Awake keeps the first of each.</summary>
    public static void Persistent()
    {
        Add<DataScript>("DataScript");
        var sound = Add<SoundManager>("SoundManager");
        foreach (FieldInfo f in typeof(SoundManager).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip(f.Name, 0.5f));
        var ads = Add<AdmobManager>("AdmobManager");
        ads.bannerId = "banner-unit";
        ads.fullAdsId = "interstitial-unit";
        ads.rewardAdsId = "reward-video-unit";
        ads.appPackage = "com.example.tapgame";
        Add<GameService>("GameService").connectionCheckUrl = ConnectionCheckUrl;
    }

    /// <summary>Where GameService checks the connection: this machine, never an outside address.</summary>
    public static string ConnectionCheckUrl = "http://127.0.0.1:8080/";
}
