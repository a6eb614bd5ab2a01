// The start's commands: frames of game time, taps, clicks on what was drawn and messages to
// objects, and a print of what the last frame drew. Program.cs reads them; the tests call them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Session
{
    readonly Dictionary<string, Rect> seen = new Dictionary<string, Rect>();
    int scene = -1;
    public int frame { get; private set; }

    /// <summary>Registers the scenes and loads scene 0, as the engine does at launch.</summary>
    public Session()
    {
        Scenes.Register();
        EngineLoop.LoadScene(0);
    }

    public void Wait(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            EngineLoop.Step();
            frame++;
            if (scene != EngineLoop.loadedLevel) seen.Clear();
            scene = EngineLoop.loadedLevel;
            foreach (var d in GUI.lastFrame) if (d.texture != null) seen[d.texture] = d.rect;
        }
    }

    /// <summary>A tap released at the screen's centre, or at GUI coordinates from the top left.</summary>
    public void Tap() => Tap(Screen.width / 2f, Screen.height / 2f);

    public void Tap(float x, float y)
    {
        EngineLoop.Tap(x, y);
        Wait(1);
    }

    /// <summary>A tap at the centre of the texture where it was last drawn in this scene.</summary>
    public void Click(string texture)
    {
        if (!seen.TryGetValue(texture, out var r)) throw new ArgumentException(texture + " has not been drawn");
        Tap(r.x + r.width / 2, r.y + r.height / 2);
    }

    /// <summary>What a scene button or an animation event does: the message to the named object.</summary>
    public void Send(string objectName, string method)
    {
        var go = GameObject.Find(objectName) ?? throw new ArgumentException("no object " + objectName);
        EngineLoop.SendMessage(go, method);
        Wait(1);
    }

    public IEnumerable<string> Textures => GUI.lastFrame.Where(d => d.texture != null).Select(d => d.texture);
    public IEnumerable<string> Labels => GUI.lastFrame.Where(d => !string.IsNullOrEmpty(d.text)).Select(d => d.text);

    public string Drawn() =>
        "frame " + frame + ", scene " + EngineLoop.loadedLevel + Environment.NewLine +
        "  textures: " + string.Join(", ", Textures) + Environment.NewLine +
        "  labels: " + string.Join(" | ", Labels);

    /// <summary>Runs one command line (from a # on, a comment); false for quit.</summary>
    public bool Run(string line)
    {
        var words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "quit": return false;
            case "wait": Wait(int.Parse(words[1])); break;
            case "tap" when words.Length == 3: Tap(float.Parse(words[1]), float.Parse(words[2])); break;
            case "tap": Tap(); break;
            case "click": Click(string.Join(" ", words.Skip(1))); break;
            case "send": Send(string.Join(" ", words.Skip(1).SkipLast(1)), words.Last()); break;
            default: throw new ArgumentException("unknown command " + words[0]);
        }
        return true;
    }
}
