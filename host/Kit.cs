using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What an inspector does when a scene is made: objects, their images, texts, buttons with their
/// onClick, animation clips with their events, and the assets (blank placeholders) they point at.
/// </summary>
public static class Kit
{
    public static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        if (!active) go.SetActive(false);
        return go;
    }

    public static Sprite Sprite(string name) { return Resources.Load<Sprite>(name); }
    public static AudioClip Sound(string name) { return Resources.Load<AudioClip>(name); }

    public static Image Img(GameObject go, string sprite = null)
    {
        Image image = go.AddComponent<Image>();
        image.sprite = Sprite(sprite ?? go.name);
        return image;
    }

    public static GameObject Image(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = Go(name, parent, x, y, active);
        Img(go);
        return go;
    }

    public static Text Text(string name, GameObject parent, string text = "")
    {
        Text label = Go(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static GameObject Button(string name, GameObject parent, UnityAction onClick, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = Image(name, parent, x, y, active);
        go.AddComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    public static AudioSource Source(GameObject go, string clip = null, bool loop = false)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        if (clip != null) source.clip = Sound(clip);
        source.loop = loop;
        return source;
    }

    /// <summary>A clip of that length whose events (method names) run at its end.</summary>
    public static AnimationClip Clip(string name, float length = 0.5f, params string[] endEvents)
    {
        var clip = new AnimationClip { name = name, length = length };
        foreach (string method in endEvents) clip.AddEvent(new AnimationEvent { functionName = method, time = length });
        return clip;
    }

    /// <summary>An Animation holding the clips; the first is its default clip.</summary>
    public static Animation Animate(GameObject go, params AnimationClip[] clips)
    {
        Animation animation = go.AddComponent<Animation>();
        foreach (AnimationClip clip in clips) animation.AddClip(clip, clip.name);
        animation.clip = clips.Length > 0 ? clips[0] : null;
        return animation;
    }

    public static Sprite[] Sprites(params string[] names)
    {
        var sprites = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++) sprites[i] = Sprite(names[i]);
        return sprites;
    }
}
