// The start: plays the Unity engine's part and no more. It registers the project's views, loads the
// first scene and runs 1/60 s frames; it reads typed commands on standard input (a KeyCode name is
// pressed for one frame, "click TEXT" points the mouse at the shown button of that text and clicks it,
// "wait S" runs S seconds, "quit" or end of input stops) and after each one
// prints the visible texts of the screen (active, not under a transparent CanvasGroup or a panel
// animated off screen, inside a RectMask2D above; a disabled Text is not drawn), "> " marking the
// highlighted button and "* " a pressed one, and "[image WxH scale S]" for a shown sprite.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>Seconds of frames run after a key, long enough for the menus' short animations.</summary>
    public const float settleTime = 0.5f;

    /// <summary>The Texts printed by the last ScreenText, in its order.</summary>
    static readonly List<Text> s_shown = new List<Text>();

    public static int Main(string[] args)
    {
        string data = "data";
        int width = EngineHost.screenWidth, height = EngineHost.screenHeight;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data")
                data = args[i + 1];
            else if (args[i] == "--screen")
            {
                string[] size = args[i + 1].Split('x');
                width = int.Parse(size[0]);
                height = int.Parse(size[1]);
            }
        }
        Start(data, width, height);
        EngineHost.Run(settleTime);
        Console.WriteLine(ScreenText());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0)
                continue;
            if (line == "quit")
                break;
            Console.WriteLine("$ " + line);
            Command(line);
            Console.WriteLine(ScreenText());
        }
        return 0;
    }

    /// <summary>Sets the engine's paths and screen, registers the views and loads the first scene.</summary>
    public static void Start(string dataPath, int width, int height)
    {
        EngineHost.dataPath = System.IO.Path.GetFullPath(dataPath);
        System.IO.Directory.CreateDirectory(EngineHost.dataPath);
        EngineHost.screenWidth = width;
        EngineHost.screenHeight = height;
        foreach (KeyValuePair<string, Action> scene in Views.scenes)
            EngineHost.RegisterScene(scene.Key, scene.Value);
        foreach (KeyValuePair<string, Func<GameObject>> prefab in Views.prefabs)
            EngineHost.RegisterPrefab(prefab.Key, prefab.Value);
        EngineHost.LoadScene(Views.scenes[0].Key);
    }

    /// <summary>Runs one typed command; false when it is not understood.</summary>
    public static bool Command(string line)
    {
        float seconds;
        KeyCode key;
        if (line.StartsWith("wait ") && float.TryParse(line.Substring(5), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
            EngineHost.Run(seconds);
        else if (Enum.TryParse(line, true, out key) && !int.TryParse(line, out _))
        {
            EngineHost.PressKey(key);
            EngineHost.Run(settleTime);
        }
        else if (line.StartsWith("click "))
        {
            if (!Click(line.Substring(6)))
            {
                Console.Error.WriteLine("no shown text reads: " + line.Substring(6));
                return false;
            }
            EngineHost.Run(settleTime);
        }
        else
        {
            Console.Error.WriteLine("unknown command: " + line);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Points the mouse at the centre of the first shown button whose printed text is this, and
    /// presses the left button for one frame; the next frame releases it.
    /// </summary>
    static bool Click(string printed)
    {
        ScreenText();
        Text text = s_shown.Find(t => t.text.Replace("\n", " | ") == printed);
        if (text == null)
            return false;
        Vector3[] corners = new Vector3[4];
        ((RectTransform)text.transform.parent).GetWorldCorners(corners);
        EngineHost.mousePosition = (corners[0] + corners[2]) * 0.5f;
        EngineHost.PressKey(KeyCode.Mouse0);
        return true;
    }

    /// <summary>The text of every visible Text, in hierarchy order, one a line.</summary>
    public static string ScreenText()
    {
        StringBuilder sb = new StringBuilder();
        s_shown.Clear();
        foreach (GameObject root in EngineHost.Roots())
            AppendTexts(root.transform, sb);
        return sb.ToString().TrimEnd('\n');
    }

    static void AppendTexts(Transform t, StringBuilder sb, Vector3[] clip = null)
    {
        if (!t.gameObject.activeInHierarchy)
            return;
        CanvasGroup group = t.GetComponent<CanvasGroup>();
        if (group != null && group.alpha <= 0f)
            return;
        Animator animator = t.GetComponent<Animator>();
        if (animator != null && IsHidden(animator, t.name.Replace("(Clone)", "")))
            return;
        if (t.GetComponent<RectMask2D>() != null)
            ((RectTransform)t).GetWorldCorners(clip = new Vector3[4]);
        Text text = t.GetComponent<Text>();
        if (text != null && text.enabled && !string.IsNullOrEmpty(text.text) && (clip == null || Inside(t.position, clip)))
        {
            sb.Append(Mark(t)).Append(text.text.Replace("\n", " | ")).Append('\n');
            s_shown.Add(text);
        }
        Image image = t.GetComponent<Image>();
        if (image != null && image.enabled && image.sprite != null)
            sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "[image {0}x{1} scale {2:0.##}]\n", image.sprite.rect.width, image.sprite.rect.height, t.localScale.x));
        foreach (Transform child in t)
            AppendTexts(child, sb, clip);
    }

    static bool Inside(Vector3 p, Vector3[] corners)
    {
        return p.x >= corners[0].x && p.x <= corners[2].x && p.y >= corners[0].y && p.y <= corners[2].y;
    }

    /// <summary>A panel whose Animator is in its Idle state, or has played its Hide state out, is off screen.</summary>
    static bool IsHidden(Animator animator, string name)
    {
        AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
        return state.IsName(name + "Idle") || (state.IsName(name + "Hide") && state.normalizedTime >= 1f);
    }

    static string Mark(Transform t)
    {
        if (t.parent == null)
            return "";
        foreach (Transform sibling in t.parent)
        {
            if (sibling != t && sibling.gameObject.activeInHierarchy && sibling.name.Contains("highlight"))
                return "> ";
        }
        foreach (Transform sibling in t.parent)
        {
            if (sibling != t && sibling.gameObject.activeInHierarchy && sibling.name.Contains("pressed"))
                return "* ";
        }
        return "";
    }
}
