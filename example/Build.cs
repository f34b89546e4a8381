using System;
using UnityEngine;

/// <summary>Shorthands for the scene builders: an object with its place, tag and active flag, and a
/// component with the inspector values that the scripts need.</summary>
static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, bool on = true, string tag = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        if (!on) go.SetActive(false);
        return go;
    }

    public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    public static GameObject With<T>(this GameObject go, Action<T> set = null) where T : Component
    {
        go.Add(set);
        return go;
    }

    /// <summary>Blank textures named after their array and index ("Robot 0", "Robot 1", …), so that an
    /// animation can be told from a still.</summary>
    public static Texture2D[] Blank(string name, int count)
    {
        var textures = new Texture2D[count];
        for (int i = 0; i < count; i++) textures[i] = new Texture2D(1, 1) { name = name + " " + i };
        return textures;
    }

    public static AudioClip Clip(string name, int seconds) => AudioClip.Create(name, seconds * 44100, 1, 44100, false);
}
