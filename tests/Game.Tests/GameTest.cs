using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the game for each test: an empty data folder, no objects, and the
/// scripts' static state as a new process has it. Scenes are built by the host's builders.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    static GameTest() => Scenes.Install();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        NewProcess();
    }

    /// <summary>No objects, and the scripts' static state as a new process has it.</summary>
    protected static void NewProcess()
    {
        Assert.Empty(Engine.Errors);
        Engine.Reset();
        // SaveInfo's statics as a new process starts them.
        foreach (var f in typeof(SaveInfo).GetFields(BindingFlags.Static | BindingFlags.Public))
            f.SetValue(null, f.FieldType.IsArray ? Array.CreateInstance(typeof(bool), ((Array)f.GetValue(null)).Length)
                : f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        SaveInfo.isfirststart = SaveInfo.firstopen = true;
    }

    // Unity logs what a script throws and carries on; here it fails the job that threw.
    public void Dispose()
    {
        var errors = Engine.Errors.ToList();
        Engine.Reset();
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        Assert.Empty(errors);
    }

    protected string SavePath => Path.Combine(dir, "Roleinfo.xml");

    /// <summary>Loads a scene, as the host does, and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Opens a scene on the default save with changes, already reset for today.</summary>
    protected void Open(string scene, (string, string, string)[] save)
    {
        Saved(save.Append(("41", "systemtime", DateTime.Now.DayOfYear.ToString())).ToArray());
        Load(scene);
    }

    protected Gamemanager Menu(params (string, string, string)[] save)
    {
        Open("Game", save);
        return Gamemanager._instance;
    }

    /// <summary>The main menu past the start screen, on a day already signed in.</summary>
    protected Gamemanager Started(params (string, string, string)[] save)
    {
        var gm = Menu(save.Append(("41", "isfirstsign", "False")).ToArray());
        Run("click Gamemanager.OnStartBtnClick", "wait 0.1");
        return gm;
    }

    /// <summary>Writes the default save with changes, as an earlier session would have left it.</summary>
    protected void Saved(params (string id, string attribute, string value)[] changes)
    {
        Directory.CreateDirectory(dir);
        var doc = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "Roleinfo.xml"));
        foreach (var (id, attribute, value) in changes) Element(doc, id).SetAttributeValue(attribute, value);
        doc.Save(SavePath);
    }

    protected string Read(string id, string attribute) => Element(XDocument.Load(SavePath), id).Attribute(attribute).Value;

    protected int ReadInt(string id, string attribute) => int.Parse(Read(id, attribute));

    private static XElement Element(XDocument doc, string id) => doc.Root.Elements().First(e => (string)e.Attribute("id") == id);

    /// <summary>Types the host's commands; each click must find its button shown.</summary>
    protected static string Run(params string[] lines)
    {
        string output = string.Concat(lines.Select(Typed));
        Assert.DoesNotContain("no button for", output);
        return output;
    }

    /// <summary>Types one command and returns what it printed, a missing button included.</summary>
    protected static string Typed(string line)
    {
        var output = new StringWriter();
        Commands.Run(line, output);
        return output.ToString();
    }

    /// <summary>Whether the panel's child at that path is shown.</summary>
    protected static bool Shown(GameObject panel, string path) => panel.transform.Find(path).gameObject.activeInHierarchy;

    protected static GameObject Object(string path) => Engine.Objects().First(o => o.path == path).obj;

    protected static T Script<T>() where T : Component
        => Engine.Objects().SelectMany(o => Engine.Components(o.obj)).OfType<T>().First();
}
