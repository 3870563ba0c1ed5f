/*
 * The host's part, in place of the engine's player: registers the scenes and prefabs, loads scene
 * 0, then reads typed commands from standard input, one a line ('#' starts a comment), until the
 * input ends. Each command is described in README.md.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { Execute(line); }
            catch (Exception e) { Console.WriteLine("bad command: " + line + " (" + (e.InnerException ?? e).Message + ")"); }
        }
    }

    public static void Start()
    {
        Scenes.Register();
        Load(0);
    }

    /// <summary>
    /// Loads the scene and runs its first frame, so that Start has run when it is shown.
    /// </summary>
    static void Load(int index)
    {
        Engine.LoadScene(index);
        Frame();
    }

    /// <summary>
    /// One frame; a scene that its end loads runs its first frame too, before the next command.
    /// </summary>
    static void Frame()
    {
        if (Engine.Frame()) Engine.Frame();
    }

    static void Run(float seconds)
    {
        for (int frames = (int)Math.Round(seconds / 0.02f); frames > 0; frames--) Frame();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    public static void Execute(string line)
    {
        int comment = line.IndexOf('#');
        string[] words = (comment < 0 ? line : line.Substring(0, comment)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "load": Load((int)Number(words[1])); break;
            case "click": Call(words[1], words.Skip(2).Select(w => (object)(int)Number(w)).ToArray()); Frame(); break;
            case "key": Input.Press(words[1]); Frame(); break;
            case "hold": Input.SetAxis(words[1], Number(words[2])); Run(Number(words[3])); Input.SetAxis(words[1], 0); break;
            case "tap": Input.Tap(Number(words[1]), Number(words[2])); Frame(); break;
            case "wait": Run(Number(words[1])); break;
            case "show": foreach (string shown in Show()) Console.WriteLine(shown); break;
            case "prefs": foreach (var pair in PlayerPrefs.All) Console.WriteLine(pair.Key + "=" + pair.Value); break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    /// <summary>
    /// A UI button: calls Type.Method on the first active component of that type.
    /// </summary>
    public static void Call(string typeAndMethod, params object[] arguments)
    {
        string[] parts = typeAndMethod.Split('.');
        Type type = typeof(Character).Assembly.GetType(parts[0]);
        UnityEngine.Object target = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        MethodInfo method = type?.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance);
        if (!target || method == null) { Console.WriteLine("nothing to click: " + typeAndMethod); return; }
        method.Invoke(target, arguments);
    }

    /// <summary>
    /// Each active object: its path, position, and what its parts show.
    /// </summary>
    public static List<string> Show()
    {
        var lines = new List<string>();
        foreach (GameObject go in Engine.SceneObjects.Where(o => o.activeInHierarchy))
        {
            string path = go.name;
            for (Transform parent = go.transform.parent; parent != null; parent = parent.parent) path = parent.name + "/" + path;
            Vector3 at = go.transform.position;
            var line = new List<string> { path, new Vector2(at.x, at.y).ToString() };
            Text text = go.GetComponent<Text>();
            if (text) line.Add("text=\"" + text.text.Replace("\n", "\\n") + "\"");
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (sprite) line.Add(Look(sprite.sprite, sprite.color) + (sprite.flipX ? " flipX" : ""));
            Image image = go.GetComponent<Image>();
            if (image) line.Add(Look(image.sprite, image.color));
            Button button = go.GetComponent<Button>();
            if (button) line.Add("interactable=" + button.interactable);
            Animator animator = go.GetComponent<Animator>();
            if (animator && animator.ToString() != "") line.Add(animator.ToString());
            Rigidbody2D body = go.GetComponent<Rigidbody2D>();
            if (body) line.Add("velocity=" + body.velocity + " drag=" + body.drag.ToString(CultureInfo.InvariantCulture) + " gravity=" + body.gravityScale.ToString(CultureInfo.InvariantCulture));
            lines.Add(string.Join(" ", line));
        }
        return lines;
    }

    static string Look(Sprite sprite, Color color)
    {
        string look = "sprite=" + (sprite == null ? "none" : sprite.name);
        return color.Equals(Color.white) ? look : look + " color=" + color;
    }
}
