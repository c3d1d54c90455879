// The host's typed commands, one a line. Each input runs in frames, as the player would. A click
// presses a shown button, as a finger would; a handler that no shown button names is not reached.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Commands
{
    /// <summary>Runs one command line; false once the program should end.</summary>
    public static bool Run(string line, TextWriter output)
    {
        var parts = line.Trim().Split(' ', 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "click":
                int dot = arg.LastIndexOf('.');
                var button = Buttons(arg.Substring(0, Math.Max(dot, 0)), arg.Substring(dot + 1)).FirstOrDefault();
                if (button == null)
                {
                    output.WriteLine("no button for " + arg);
                    break;
                }
                Engine.Click(button);
                Engine.Frame();
                break;
            case "key":
                Engine.Press(Enum.Parse<KeyCode>(arg));
                Engine.Frame();
                break;
            case "wait":
                Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "trigger":
                var hit = GameObject.Find(arg);
                if (hit == null) output.WriteLine("no " + arg);
                else hit.SendMessage("OnTriggerEnter2D", GameObject.Find("Player").GetComponent<BoxCollider2D>());
                Engine.Frame();
                break;
            case "show":
                Show(output);
                break;
            case "quit":
                return false;
            case "":
                break;
            default:
                output.WriteLine("unknown command: " + line);
                break;
        }
        return !Engine.QuitRequested;
    }

    private static void Show(TextWriter output)
    {
        output.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (var (path, g) in Engine.Objects().ToList())
            foreach (var label in Engine.Components(g).OfType<UILabel>())
                if (g.activeInHierarchy && label.text != "") output.WriteLine(path + ": " + label.text);
        if (Engine.Payments.Count > 0) output.WriteLine("store asked to charge: " + string.Join(", ", Engine.Payments));
    }

    // The shown buttons whose onClick names that handler on a script of that class.
    private static IEnumerable<UIButton> Buttons(string type, string method)
        => Engine.Objects().ToList().Where(o => o.obj.activeInHierarchy).SelectMany(o => Engine.Components(o.obj)).OfType<UIButton>()
            .Where(b => b.onClick != null && b.onClick.Any(d => d.target != null && d.target.GetType().Name == type && d.methodName == method));
}
