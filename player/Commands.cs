// The typed commands, the touch screen's stand-in: click, send, key, mouse, type, frames, wait, tree, quit.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Every input or message command ends with Engine.Frames(1), the same call the frames command
/// makes with a count of one; tree and the errors do not.
/// </summary>
public static class Commands
{
    // Runs one command line; false on quit.
    public static bool Run(string line)
    {
        // Splitting with empty entries removed makes extra spaces harmless. Multi-word object
        // names are rebuilt later by Name, so their inner spacing collapses to single spaces.
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word starts with # are skipped as success, so scripts
        // can carry comments.
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        // A missing word surfaces as IndexOutOfRangeException, a bad number as FormatException,
        // and an absent object or bad enum name as ArgumentException. These three print an error
        // line and the script goes on; any other exception leaves Run. For example, "frames" alone
        // reads w[1] and prints the out-of-range message.
        try
        {
            switch (w[0])
            {
                case "quit": return false;
                case "frames": Engine.Frames(int.Parse(w[1])); break;
                // Seconds are parsed with the invariant culture, so "0.5" reads the same on every
                // locale, while frames takes its count from int.Parse.
                case "wait": Engine.Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                // With no argument the whole active scene is printed. Otherwise the rest of the
                // line, rejoined with single spaces, names the root, which must be active.
                case "tree": Console.Write(Tree(w.Length > 1 ? string.Join(" ", w.Skip(1)) : null)); break;
                case "click": Send(Find(Name(w, 1, 0)), "OnClick", null); Engine.Frames(1); break;
                case "send": Send(w); Engine.Frames(1); break;
                // key NAME STATE: only the exact word down presses the key, any other word
                // releases it, and words past the third are ignored.
                case "key": Input.SetKey(w[1], w[2] == "down"); Engine.Frames(1); break;
                // mouse X Y [up]: the button counts as held unless a fourth word is exactly up,
                // and the position's z is zero.
                case "mouse": Input.SetMouse(new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)), w.Length < 4 || w[3] != "up"); Engine.Frames(1); break;
                // The last word is the text and the words between are the name, so the text cannot
                // hold a space; "type Login Box abc" sets "abc" on the UIInput of "Login Box".
                case "type": Find(Name(w, 1, 1)).GetComponent<UIInput>().value = w[w.Length - 1]; Engine.Frames(1); break;
                default: Console.WriteLine("error: unknown command '" + w[0] + "'"); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("error: " + e.Message);
        }
        return true;
    }

    /// <summary>
    /// Joins the words from index from onward, leaving off the last trailing ones; for w = {send,
    /// Main, Menu, Play}, Name(w, 1, 1) gives "Main Menu".
    /// </summary>
    static string Name(string[] w, int from, int trailing) { return string.Join(" ", w.Skip(from).Take(w.Length - from - trailing)); }

    // The active object of that name or path.
    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        // Throwing ArgumentException instead of returning null turns a missing object into Run's
        // error line.
        if (go == null) throw new ArgumentException("no active object '" + name + "'");
        return go;
    }

    // send NAME METHOD [ARG]: NAME is the longest run of words that names an active object.
    static void Send(string[] w)
    {
        // n counts name words. It starts with every word between send and the last word, then
        // shrinks until an active object matches, stopping at one word. For "send Main Menu Show
        // 3" it tries "Main Menu Show" and then "Main Menu", so the method is Show and the
        // argument is "3".
        int n = w.Length - 2;
        while (n > 1 && GameObject.Find(Name(w, 1, w.Length - 1 - n)) == null) n--;
        // Words after the method are rejoined into one argument; when there are none, the argument
        // is null.
        Send(Find(Name(w, 1, w.Length - 1 - n)), w[n + 1], w.Length > n + 2 ? string.Join(" ", w.Skip(n + 2)) : null);
    }

    // SendMessage with the argument converted to the receiver's parameter type.
    static void Send(GameObject go, string method, string arg)
    {
        object value = null;
        if (arg != null)
        {
            // The parameter type comes from the first MonoBehaviour on the object that has a
            // one-parameter method of that name; when none has one, the argument stays a string.
            MethodInfo m = go.GetComponents<MonoBehaviour>().Select(c => Method(c.GetType(), method)).FirstOrDefault(x => x != null);
            Type t = m != null && m.GetParameters().Length == 1 ? m.GetParameters()[0].ParameterType : typeof(string);
            // Enums are parsed by member name or number, and anything else goes through
            // Convert.ChangeType with the invariant culture. So "1.5" becomes 1.5f for a float
            // parameter, while "abc" for an int raises FormatException, which Run prints.
            value = t.IsEnum ? Enum.Parse(t, arg) : Convert.ChangeType(arg, t, CultureInfo.InvariantCulture);
        }
        if (value == null) go.SendMessage(method); else go.SendMessage(method, value);
    }
    static MethodInfo Method(Type t, string name)
    {
        // Walks from the component's own type up through its bases with DeclaredOnly, so private
        // methods of base classes are found too and the most derived declaration wins.
        for (; t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 1);
            if (m != null) return m;
        }
        return null;
    }

    // The active hierarchy with each label's text, sprite's name, a faded widget's alpha, playing
    // animations, sounds and particles, a texture's scroll, a light's range and the position of a
    // body, collider, camera or dragged map.
    static string Tree(string root)
    {
        var sb = new StringBuilder();
        // The header holds the loaded scene and, when InventoryManager exists, the three wallet
        // balances, printed before any objects.
        sb.AppendLine("scene: " + Application.loadedLevelName);
        if (InventoryManager.Exists)
            sb.AppendLine("wallet: " + InventoryManager.Instance.GetWallet() + " coins, " + InventoryManager.Instance.GetWalletZuan() + " diamonds, " + InventoryManager.Instance.GetWalletJifen() + " points");
        if (root != null) Write(sb, Find(root).transform, 0);
        else foreach (GameObject go in Engine.Roots()) if (go.activeInHierarchy) Write(sb, go.transform, 0);
        return sb.ToString();
    }
    static void Write(StringBuilder sb, Transform t, int depth)
    {
        // Two spaces of indent per depth, then the name; each attribute below is appended only
        // when its component is present.
        sb.Append(new string(' ', depth * 2)).Append(t.name);
        UILabel label = t.GetComponent<UILabel>();
        if (label != null) sb.Append(" label=\"").Append(label.text).Append('"');
        UISprite sprite = t.GetComponent<UISprite>();
        if (sprite != null) sb.Append(" sprite=").Append(sprite.spriteName).Append(" fill=").Append(Num(sprite.fillAmount));
        UIWidget widget = t.GetComponent<UIWidget>();
        // Sprites always show fill, while alpha appears only for a widget below fully opaque.
        if (widget != null && widget.alpha < 1f) sb.Append(" alpha=").Append(Num(widget.alpha));
        Animation anim = t.GetComponent<Animation>();
        // Enabled animation states are joined by commas; with none enabled the line still shows
        // "playing=" with nothing after it.
        if (anim != null) sb.Append(" playing=").Append(string.Join(",", anim.Cast<AnimationState>().Where(s => s.enabled).Select(s => s.name)));
        // One audio= entry per playing AudioSource, giving the clip name and volume.
        foreach (AudioSource a in t.GetComponents<AudioSource>()) if (a.isPlaying) sb.Append(" audio=").Append(a.clip.name).Append('@').Append(Num(a.volume));
        ParticleSystem ps = t.GetComponent<ParticleSystem>();
        ParticleEmitter pe = t.GetComponent<ParticleEmitter>();
        if (ps != null && ps.isPlaying || pe != null && pe.emit) sb.Append(" particles");
        Renderer r = t.GetComponent<Renderer>();
        // uv appears only when the shared material's main texture offset is not zero.
        if (r != null && r.sharedMaterial != null && r.sharedMaterial.mainTextureOffset != Vector2.zero) sb.Append(" uv=").Append(Num(r.sharedMaterial.mainTextureOffset.x)).Append(',').Append(Num(r.sharedMaterial.mainTextureOffset.y));
        if (t.GetComponent<Light>() != null) sb.Append(" light=").Append(Num(t.GetComponent<Light>().range, "0.#"));
        // World x and y to one decimal, for objects with a body, collider, camera or CameraDrag; z
        // is left out.
        if (t.GetComponent<Rigidbody>() != null || t.GetComponent<Collider>() != null || t.GetComponent<Camera>() != null || t.GetComponent<CameraDrag>() != null) sb.Append(" at=").Append(Num(t.position.x, "0.#")).Append(',').Append(Num(t.position.y, "0.#"));
        sb.AppendLine();
        // Only active children are visited, so an inactive branch disappears from the output.
        foreach (Transform c in t) if (c.gameObject.activeInHierarchy) Write(sb, c, depth + 1);
    }

    /// <summary>
    /// Uses the invariant culture; with "0.##", 0.333 prints as "0.33" and 1 as "1", and with
    /// "0.#", 12.34 prints as "12.3".
    /// </summary>
    static string Num(float f, string format = "0.##") { return f.ToString(format, CultureInfo.InvariantCulture); }
}
