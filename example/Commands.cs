// The player's side of the screen: reads what is shown under "UI Root" and clicks and types by path.
// A path is made of object names from "UI Root"; of same-named siblings the first is "name", the one after k others "name#k".
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Commands
{
    // One line per active object carrying a label, button or input: its path, then its text (and a shown texture).
    public static List<string> Show()
    {
        var lines = new List<string>();
        GameObject root = GameObject.Find("UI Root");
        if (root != null)
            foreach (Transform t in root.transform) Walk(t, "", lines);
        return lines;
    }

    static void Walk(Transform t, string parentPath, List<string> lines)
    {
        GameObject g = t.gameObject;
        if (!g.activeSelf) return;
        string path = parentPath + Segment(t);
        UIInput input = g.GetComponent<UIInput>();
        UILabel label = g.GetComponent<UILabel>();
        UITexture texture = g.GetComponent<UITexture>();
        string text = input != null ? input.value : label != null ? label.text : null;
        string line = path;
        if (text != null) line += " = \"" + text.Replace("\n", " | ") + "\"";
        if (texture != null && texture.mainTexture != null) line += " [" + texture.mainTexture.name + "]";
        if (text != null || g.GetComponent<UIButton>() != null || line != path) lines.Add(line);
        foreach (Transform ch in t) Walk(ch, path + "/", lines);
    }

    static string Segment(Transform t)
    {
        int k = 0;
        foreach (Transform s in t.parent)
        {
            if (s == t) break;
            if (s.name == t.name) k++;
        }
        return k == 0 ? t.name : t.name + "#" + k;
    }

    public static GameObject Find(string path)
    {
        GameObject root = GameObject.Find("UI Root");
        if (root == null) return null;
        Transform cur = root.transform;
        foreach (string part in path.Trim('/').Split('/'))
        {
            string name = part;
            int k = 0, hash = part.LastIndexOf('#');
            if (hash > 0 && int.TryParse(part.Substring(hash + 1), out k)) name = part.Substring(0, hash);
            Transform next = null;
            foreach (Transform ch in cur)
                if (ch.name == name && k-- == 0) { next = ch; break; }
            if (next == null) return null;
            cur = next;
        }
        return cur.gameObject;
    }

    public static void Click(string path)
    {
        GameObject g = Find(path) ?? throw new ArgumentException("nothing at " + path);
        if (!g.activeInHierarchy) throw new InvalidOperationException(path + " is not shown");
        g.SendMessage("OnClick");
    }

    public static void Type(string path, string text)
    {
        GameObject g = Find(path) ?? throw new ArgumentException("nothing at " + path);
        UIInput input = g.GetComponent<UIInput>() ?? throw new ArgumentException(path + " is not an input");
        input.value = text;
    }
}
