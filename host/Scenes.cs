// The scenes that Unity would load from disk. The scene files are not in the repository, so
// these builders put in place the objects, scripts and inspector values that the scripts look up.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the objects, scripts and inspector values of the scenes Loading, Game and Playing each
/// time one loads, and builds nothing for any other scene name. Install routes scene loads to Build
/// and component additions to Fill. During a build, added components wait in pending and are filled
/// only after the builder has set its own fields; since Fill only touches null public fields, the
/// builder's values win. The builders share small helpers: Button puts one EventDelegate on a
/// UIButton, which is what the click command matches, Row lays out buttons, Cursor loads a keyboard
/// cursor's tappos rows, and Popup and Reward set up panel and prize tweens. menuSound carries the
/// Game scene's AudioSource into every reward popup built after it.
/// </summary>
public static class Scenes
{
    // The skeleton names of the 28 roles. The scripts name the pets with skills (roles 15-27,
    // Roles[24] being XMDS) and DSBB, the form XMDS takes (Roles[27]). R5 and R14 are placeholders.
    private static readonly string[] Skeletons =
    {
        "FTY", "MZM", "SXJ", "XGRZ", "R5", "RG", "NYBJL", "MWJ", "LJQE", "KLMNY", "NLS", "CHY", "XR", "R14",
        "GKT", "HCXS", "XXF", "SRS", "CCXRZ", "DSWN", "SL", "CTPX", "ZZCQG", "YPL", "XMDS", "BLFL", "FLKBB", "DSBB",
    };

    /// <summary>
    /// Non-null only while Build runs; components added in that window are queued here instead of
    /// being filled at once.
    /// </summary>
    private static List<Component> pending;
    /// <summary>
    /// Set in BuildGame before any Reward call and read by Reward as each popup's uisound; it stays
    /// set after the build ends.
    /// </summary>
    private static AudioSource menuSound;
    /// <summary>
    /// Nesting count of Fill calls, checked on entry so filling can go at most four levels deep.
    /// </summary>
    private static int depth;

    /// <summary>
    /// Must run before the first LoadScene, or the first scene's objects are never built and later
    /// components are never filled.
    /// </summary>
    public static void Install()
    {
        // Each load builds by name, so loading the same scene again builds its objects again.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
        // Outside a build, a new component is filled at once; inside one, filling waits so the
        // builder can assign fields first.
        Engine.ComponentAdded = c =>
        {
            if (pending != null) pending.Add(c);
            else Fill(c);
        };
    }

    /// <summary>
    /// Works in three steps: open the queue, run the builder for this scene, then fill every queued
    /// component.
    /// </summary>
    private static void Build(string scene)
    {
        // A fresh list per build, so components from an earlier build are never filled twice.
        pending = new List<Component>();
        try
        {
            if (scene == "Loading") BuildLoading();
            if (scene == "Game") BuildGame();
            if (scene == "Playing") BuildPlaying();
            // Counts up to pending.Count on each pass rather than using foreach, so a component
            // added while an earlier one is filled is appended and still reached in this loop.
            for (int i = 0; i < pending.Count; i++) Fill(pending[i]);
        }
        finally
        {
            // Cleared even when a builder throws, so later components go back to being filled at
            // once instead of piling up in a dead queue.
            pending = null;
        }
    }

    // An inspector reference that the scene leaves to this script alone: a blank child named
    // after the field, holding the type the field asks for. Arrays get ten such entries.
    private static void Fill(Component c)
    {
        // Only the game's own scripts, those in Gamemanager's assembly, are filled; engine, NGUI
        // and Spine components are left as they come.
        if (c.GetType().Assembly != typeof(Gamemanager).Assembly || depth > 3) return;
        // Paired with the decrement in finally, so depth stays balanced even if a lookup throws.
        depth++;
        try
        {
            // Only public instance fields count; a private or static field stays unset.
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // A field already set is left alone, arrays included: gm.role, set to a new
                // GameObject[28], keeps its 28 nulls.
                if (f.GetValue(c) != null) continue;
                // For an array field the element type decides, so GameObject[] is filled while
                // int[] is skipped by the next check.
                var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                // Value types, strings and other asset types are skipped; only GameObject, any
                // Component subclass and AudioClip get a blank.
                if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type) && type != typeof(AudioClip)) continue;
                // A single reference gets the child named exactly after the field.
                if (!f.FieldType.IsArray) f.SetValue(c, Blank(c.transform, f.Name, type));
                else
                {
                    // Arrays are always ten long, whatever length the script expects.
                    var array = Array.CreateInstance(type, 10);
                    // Entries are named after the field plus an index, so a field named x gets
                    // children x0 through x9.
                    for (int i = 0; i < 10; i++) array.SetValue(Blank(c.transform, f.Name + i, type), i);
                    f.SetValue(c, array);
                }
            }
        }
        finally
        {
            depth--;
        }
    }

    /// <summary>
    /// Gives an AudioClip a fresh object with no parent; for any other type it reads the child of
    /// parent named name and returns either that GameObject or its component of the requested type.
    /// </summary>
    private static object Blank(Transform parent, string name, Type type)
    {
        // A clip is not a scene object, so it is made new and named after the field rather than
        // looked up.
        if (type == typeof(AudioClip)) return new AudioClip { name = name };
        // Throws if Find returns null, since gameObject is read off it directly.
        var g = parent.Find(name).gameObject;
        // Get is needed because the type is only known at run time here.
        return type == typeof(GameObject) ? g : Get(g, type);
    }

    /// <summary>
    /// Calls the generic GetComponent with the runtime type through reflection; the as cast yields
    /// null if the result is not a Component.
    /// </summary>
    private static Component Get(GameObject g, Type type)
        => g.GetType().GetMethod("GetComponent").MakeGenericMethod(type).Invoke(g, null) as Component;

    /// <summary>
    /// The path is relative to root and may cross levels with slashes, as in "sroleui/eggp".
    /// </summary>
    private static GameObject Find(GameObject root, string path) => root.transform.Find(path).gameObject;

    /// <summary>
    /// Same lookup as Find, then the component of type T on the found object.
    /// </summary>
    private static T Find<T>(GameObject root, string path) where T : Component => Find(root, path).GetComponent<T>();

    /// <summary>
    /// Returns its argument so it can wrap a lookup inline, as in Popup(Inactive(panel), ...).
    /// </summary>
    private static GameObject Inactive(GameObject g)
    {
        // Sets only the object's own active flag; Commands.Buttons skips buttons that are not
        // active in the hierarchy, so buttons under it cannot be clicked until it is shown again.
        g.SetActive(false);
        return g;
    }

    // A button whose click runs a handler, as the scene's EventDelegate would.
    private static GameObject Button(GameObject g, MonoBehaviour target, string method)
    {
        // Replaces any earlier list with this one delegate. The click command matches on the
        // target's class name and this method name, so Button(g, gm, "OnQuitClick") is reached by
        // "click Gamemanager.OnQuitClick".
        g.GetComponent<UIButton>().onClick = new List<EventDelegate> { new EventDelegate(target, method) };
        return g;
    }

    // A popup's scale tween: it grows from nothing to full size, and its end calls the handler.
    private static void Popup(GameObject g, MonoBehaviour target = null, string method = null)
    {
        // Reads the TweenScale already on g; only its start, duration and finish handler are set
        // here.
        var t = g.GetComponent<TweenScale>();
        // Starting from zero is what makes the panel grow in; the end scale is left as it is.
        t.from = Vector3.zero;
        // Any popup opened takes 0.2 s, so about 12 frames at 1/60 s, before its finish handler
        // runs.
        t.duration = 0.2f;
        // Handlers are appended, so calling Popup twice on one panel leaves both handlers on its
        // tween; with no target, as for leadpanel3, nothing is added.
        if (target != null) t.onFinished.Add(new EventDelegate(target, method));
    }

    // A panel's Close_btn, which the code hides and shows by that name.
    private static GameObject Close(GameObject panel, MonoBehaviour target, string method) => Button(Find(panel, "Close_btn"), target, method);

    // A prompt: its buttons in one row under its keyboard cursor, Sprite1.
    private static void Prompt(GameObject panel, MonoBehaviour target, params string[] handlers)
        => Cursor<TapPoint>(Find(panel, "Sprite1"), Row(panel, target, handlers));

    // A reward popup with its close button. When it closes, by the button or by itself through
    // Rewardui, it gives its panel's cursor and Close_btn back.
    private static Rewardui Reward(GameObject popup, GameObject panel, MonoBehaviour target, string method)
    {
        // Reads the Rewardui already on the popup and points it at the owning panel's cursor and
        // Close_btn, which it gives back on closing.
        var r = popup.GetComponent<Rewardui>();
        r.tappoint = Find(panel, "Sprite1");
        r.Backui = Find(panel, "Close_btn");
        r.uisound = menuSound;
        // The popup's button is its child named after the handler, wired to target rather than to
        // the Rewardui.
        Row(popup, target, method);
        // Hidden until the code opens it; its grow tween then ends in the Rewardui's
        // OnTweenfinish.
        Popup(Inactive(popup), r, "OnTweenfinish");
        return r;
    }

    // A keyboard cursor: its rows of buttons, and Return to click the selected one.
    private static void Cursor<T>(GameObject g, params GameObject[][] rows) where T : MonoBehaviour
    {
        // T is the cursor script; its fields tappos1 to tappos5 are set by name through
        // reflection, so T must declare all five.
        var cursor = g.GetComponent<T>();
        for (int i = 0; i < 5; i++)
            typeof(T).GetField("tappos" + (i + 1)).SetValue(cursor, i < rows.Length ? rows[i] : new GameObject[0]);
        // The cursor object's UIKeyBinding turns Return into a click, so "key Return" clicks
        // whatever button the cursor has selected.
        g.GetComponent<UIKeyBinding>().keyCode = KeyCode.Return;
    }

    /// <summary>
    /// Each handler name is also the name of the child that becomes its button, so the scene's
    /// object names and the handler names must agree.
    /// </summary>
    private static GameObject[] Row(GameObject panel, MonoBehaviour target, params string[] handlers)
    {
        var row = new GameObject[handlers.Length];
        for (int i = 0; i < handlers.Length; i++)
        {
            row[i] = Button(Find(panel, handlers[i]), target, handlers[i]);
            // Buttons go right to left, 100 apart: the third sits at x -200. Callers that need
            // other positions overwrite them afterwards, as Store and the chooser do.
            row[i].transform.localPosition = new Vector3(-100 * i, 0, 0);
        }
        return row;
    }

    /// <summary>
    /// The rolelist and uurolelist arrays hold 27 entries and romlist 11, each starting at zero.
    /// </summary>
    private static LoadInfos Data(GameObject g)
    {
        // Every scene gets a LoadInfos on its root object; Fill later skips these arrays because
        // they are already set.
        var data = g.AddComponent<LoadInfos>();
        data.rolelist = new int[27];
        data.uurolelist = new int[27];
        data.romlist = new int[11];
        g.AddComponent<FixRoleInfo>();
        return data;
    }

    /// <summary>
    /// The camera sits at z -10 with tag MainCamera; each type in scripts is added as one more
    /// component.
    /// </summary>
    private static GameObject Camera(params Type[] scripts)
    {
        // The tag is set in the initializer, before any component is added.
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        cam.transform.position = new Vector3(0, 0, -10);
        foreach (var t in scripts) cam.AddComponent(t);
        return cam;
    }

    /// <summary>
    /// Seven clips named UIsound0 to UIsound6, given to Gamemanager and GameInfoManager as their
    /// UIsounds.
    /// </summary>
    private static AudioClip[] Sounds()
    {
        var clips = new AudioClip[7];
        for (int i = 0; i < clips.Length; i++) clips[i] = new AudioClip { name = "UIsound" + i };
        return clips;
    }

    // The loading screen: a hint and a spinning icon.
    private static void Loader(GameObject panel)
    {
        // The tips and icon children are looked up, so the loading panel must have both.
        Find(panel, "tips").AddComponent<loadtaps>();
        // A negative speed of 180; the value is passed straight to loadiconroat.
        Find(panel, "icon").AddComponent<loadiconroat>().speed = -180;
    }

    /// <summary>
    /// Only the Loading script, its data, its start and settings panels and their cursors are set
    /// up; everything else comes from Fill.
    /// </summary>
    private static void BuildLoading()
    {
        var g = new GameObject("Loading");
        g.AddComponent<AudioSource>();
        var loading = g.AddComponent<Loading>();
        Data(g);
        // Filled now rather than from the queue, because the panels are hidden and wired in the
        // next lines; the queued Fill later finds these fields set and skips them.
        Fill(loading);
        // Thirteen panels start hidden, so nothing is clickable until the Loading script shows a
        // panel.
        foreach (var panel in new[] { loading.Settingui, loading.loadingsprite, loading.Startui, loading.bg, loading.a1, loading.a2,
                     loading.a3, loading.a4, loading.a5, loading.a6, loading.a7, loading.a8, loading.a9 })
            panel.SetActive(false);
        // Start and Seting share one cursor row: Start at x 0, Seting at the default position,
        // since Button does not move buttons.
        Cursor<TapPoint>(Find(loading.Startui, "Sprite1"),
            new[] { Button(Find(loading.Startui, "Start"), loading, "OnStartBtnClick"), Button(Find(loading.Startui, "Seting"), loading, "OnSetingButtonClick") });
        // The settings prompt: Del and Cancel under its own cursor.
        Cursor<TapPoint>(Find(loading.Settingui, "Sprite1"),
            new[] { Button(Find(loading.Settingui, "Del"), loading, "OnDelButtonClick"), Button(Find(loading.Settingui, "Cancel"), loading, "OnCancelSetingButtonClick") });
    }

    /// <summary>
    /// Builds the main menu scene around one Gamemanager object: role and room prefabs, the popups
    /// and their finish handlers, then each panel's buttons and cursor in turn.
    /// </summary>
    private static void BuildGame()
    {
        // Every script that Fill handles on this root gets its blank children under the object
        // named Gamemanager.
        var root = new GameObject("Gamemanager");
        var gm = root.AddComponent<Gamemanager>();
        // The same AudioSource serves as AudioCon's UI sound and as every Reward popup's uisound.
        var sound = menuSound = root.AddComponent<AudioSource>();
        // TweenFinish receives every popup's finish event wired below, so its panel fields must be
        // set before those Popup calls.
        var finish = root.AddComponent<TweenFinish>();
        var data = Data(root);
        root.AddComponent<AudioCon>().uisound = sound;
        // No extra scripts are added to this camera, unlike Playing's.
        Camera();
        new GameObject("SbyPort").AddComponent<SbyPort>();

        // Arrays set here are non-null, so Fill(gm) below leaves them, and their entries, as set.
        gm.UIsounds = Sounds();
        gm.role = new GameObject[28];
        gm.rom = new GameObject[11];
        gm.uprolelist = new GameObject[28];
        gm.roletops = new GameObject[28];
        // Roles are numbered 1 to 28: slot i holds role(i+1) and roletop(i+1), the latter showing
        // Skeletons[i] as its sprite.
        for (int i = 0; i < 28; i++)
        {
            var prefab = gm.uprolelist[i] = Engine.Asset("role" + (i + 1));
            // Each list prefab scrolls with a LoopMove whose index is the role number.
            var loop = prefab.AddComponent<LoopMove>();
            loop.index = i + 1;
            // The prefab must have a child named clock.
            loop.clock = Find(prefab, "clock");
            (loop.mins, loop.maxs, loop.offset) = (-28, 28, 56);
            // roletops[i] shows the skeleton name of the same slot, so roletop25 shows XMDS.
            gm.roletops[i] = Engine.Asset("roletop" + (i + 1));
            gm.roletops[i].GetComponent<UISprite>().spriteName = Skeletons[i];
        }
        // Eleven rooms, numbered 29 to 39, each with a list prefab, a help panel and an experience
        // counter.
        gm.upRomlist = new GameObject[11];
        gm.Romhelps = new GameObject[11];
        var digits = new GameObject[10];
        // Digit sprites named 0 to 9, shared by every room counter as its numbers.
        for (int i = 0; i < 10; i++) digits[i] = Engine.Asset(i.ToString());
        for (int i = 0; i < 11; i++)
        {
            // The room list shows room 29 + (k + 9) % 11 in place k, as Gei's rom[a + 2] reads it.
            int id = 29 + (i + 9) % 11;
            // Worked: place 0 gets room 29 + 9 % 11 = 38, place 1 gets 39, place 2 wraps to 29,
            // and place 10 gets 37.
            var prefab = gm.upRomlist[i] = Engine.Asset("rom" + id);
            var loop = prefab.AddComponent<LoopMove>();
            // The room's own id, not its place, goes into LoopMove and RomExpnumber.
            loop.index = id;
            loop.clock = Find(prefab, "clock");
            (loop.mins, loop.maxs, loop.offset) = (-19.25f, 19.25f, 38.5f);
            var exp = prefab.AddComponent<RomExpnumber>();
            exp.index = id;
            // Allscore rises 1000 a room: room 29 gets 0, room 38 gets 9000 and room 39 gets
            // 10000.
            exp.Allscore = (id - 29) * 1000;
            exp.numbers = digits;
            // Six score slots, left null because the array is set before Fill.
            exp.score = new GameObject[6];
            exp.pscore = Find(prefab, "pscore");
            exp.Expbar1 = Find(prefab, "Expbar1");
            gm.Romhelps[i] = Engine.Asset("romhelp" + id);
        }
        // Set before Fill(gm), so it is left as this asset rather than replaced by a blank child.
        gm.levelupeffect = Engine.Asset("levelupeffect");
        // Filled now because the lines below read gm's panels; fields set after this line replace
        // the blanks Fill made.
        Fill(gm);

        // Selectromui holds the role and room chooser; most of its parts below come from its
        // sroleui child.
        var select = gm.Selectromui;
        gm.Selectroleui = Find(select, "sroleui");
        gm.Coinnum = Find<UILabel>(gm.others, "Coinnum");
        gm.SelectCoin = Find<UILabel>(select, "SelectCoin");
        gm.eggp = Find<UILabel>(select, "sroleui/eggp");
        gm.eggnum = Find<UILabel>(select, "sroleui/eggnum");
        gm.levelnum = Find<UILabel>(select, "sroleui/levelnum");
        gm.PayCoins = Find<UILabel>(select, "sroleui/PayCoins");
        gm.BuyRolep = Find(select, "BuyRolep");
        gm.leveltop = Find(select, "leveltop");
        // The store's confirm panel serves both coin stores, the main one and the chooser's.
        gm.Suretips = Find<UILabel>(gm.Surepanel, "Suretips");
        gm.VIPbuy = Find(gm.VIPui, "VIPbuy");
        gm.Systemtap = Find(gm.Signinui, "Systemtap");
        // Ten LoadInfos labels, each read from the sroleui child of the same name and set by
        // reflection, so each name must match both a field and a child.
        foreach (var label in new[] { "Name", "Level", "Skill", "Addscore", "eggp", "fristeggp", "Roleup", "showss", "CorR", "price" })
            typeof(LoadInfos).GetField(label).SetValue(data, Find<UILabel>(select, "sroleui/" + label));
        // An object, not a label, so it is set apart from the loop.
        data.addscoreicon = Find(select, "sroleui/addscoreicon");

        // Each TweenFinish field points at the panel whose finish event it handles, so the pairs
        // below can be built from these fields.
        finish.Quitp = gm.Quitpanel;
        finish.Taskp = gm.Taskui;
        finish.Storep = gm.Storeui;
        finish.LuckP = gm.LuckyRolerui;
        finish.VIP = gm.VIPui;
        finish.Giftp = gm.Giftui;
        finish.Onlinep = gm.Onlineui;
        finish.Achp = gm.Achievementui;
        finish.Storebuyp = gm.Surepanel;
        finish.Buyvip = gm.VIPbuy;
        finish.rewardvip = Find(gm.VIPui, "rewardVIP");
        finish.Giftbuy = Find(gm.Giftui, "BuyGift");
        finish.Luck5buy = Find(gm.LuckyRolerui, "Buytap");
        finish.Lucktapbuy = Find(gm.LuckyRolerui, "Buytap1");
        finish.Signtap = gm.Systemtap;
        finish.Buyrole = gm.BuyRolep;
        finish.Buyroleway = Find(select, "BuyWaytap");
        finish.Buyegg = Find(select, "Buyegg");
        finish.Leveltop = gm.leveltop;
        finish.Leveltap = Find(select, "Buytap");
        finish.SelectromStore = Find(select, "Store1");
        finish.leadp = gm.leadpanel;
        // Each of the 22 panels is hidden and grows in over 0.2 s, its end calling the named
        // TweenFinish handler.
        foreach (var (panel, method) in new (GameObject, string)[]
                 {
                     (finish.Quitp, "OnQuitTFinished"), (finish.Taskp, "OnTaskTFinished"), (finish.Storep, "OnStoreTFinished"),
                     (finish.LuckP, "OnLuckTFinished"), (finish.VIP, "OnVIPTFinished"), (finish.Giftp, "OnGiftTFinished"),
                     (finish.Onlinep, "OnOnlineTFinished"), (finish.Achp, "OnAchTFinished"), (finish.Storebuyp, "OnStorebuyTFinished"),
                     (finish.Buyvip, "OnBuyvipTFinished"), (finish.rewardvip, "OnrewardvipTFinished"), (finish.Giftbuy, "OnGiftBuyTFinished"),
                     (finish.Luck5buy, "OnLuck5TFinished"), (finish.Lucktapbuy, "OnLuckCoinLowTFinished"), (finish.Signtap, "OnSigntapTFinished"),
                     (finish.Buyrole, "OnBuyroleTFinished"), (finish.Buyroleway, "OnBuyrolewayTFinished"), (finish.Buyegg, "OnBuyeggTFinished"),
                     (finish.Leveltop, "OnLeveltopTFinished"), (finish.Leveltap, "OnLevelCoinLowTFinished"),
                     (finish.SelectromStore, "OnSelectromStoreTFinished"), (finish.leadp, "OnleadpanelTFinished"),
                 })
            Popup(Inactive(panel), finish, method);
        // Sign-in is the one popup whose finish goes to Gamemanager rather than TweenFinish.
        Popup(Inactive(gm.Signinui), gm, "OnSigninTFinshed");
        // These are only hidden; apart from the lead panels below, none gets a grow tween.
        foreach (var panel in new[] { gm.Selectromui, gm.Settingui, gm.Romhelp, gm.loading, gm.leadpanel1, gm.leadpanel2, gm.leadpanel3 })
            panel.SetActive(false);
        // The main background's TweenPosition reports its end to Gamemanager.
        gm.MainbgUPui.onFinished.Add(new EventDelegate(gm, "OnTweenPositionFinished"));

        // The tutorial: each lead panel's shrink opens the next, as its handler's scale check reads.
        foreach (var (panel, method) in new[]
                 {
                     (gm.leadpanel, "OnLeadlabel12finished"), (gm.leadpanel, "OnLeadlabel3finished"),
                     (gm.leadpanel1, "OnLeadlabel4finished"), (gm.leadpanel2, "OnLeadlabel5finished"),
                 })
            Popup(panel, gm, method);
        // leadpanel also got TweenFinish's handler in the loop above, and Popup appends, so its
        // tween ends in three handlers; leadpanel3 grows in without one of its own.
        Popup(gm.leadpanel3);
        // Both continue buttons of the first panel sit in one row, at x 0 and x -100.
        Row(gm.leadpanel, gm, "OnLead1ContinueButtonClick", "OnLeadContinueButtonClick");
        // Each later lead panel has its own child named OnLead1ContinueButtonClick; a click
        // reaches the one on a panel that is shown.
        foreach (var panel in new[] { gm.leadpanel1, gm.leadpanel2, gm.leadpanel3 }) Row(panel, gm, "OnLead1ContinueButtonClick");

        // Start screen, settings and main menu, each with its keyboard cursor.
        Cursor<TapPoint>(Find(gm.Startui, "Sprite1"), Row(gm.Startui, gm, "OnStartBtnClick", "OnSoundButtonClick", "OnSetingButtonClick", "OnQuitClick"));
        // Outside any cursor row, and placed at x 0 like the start button, since it is laid out as
        // its own row.
        Row(gm.Startui, gm, "OnSoundopenButtonClick");
        // The Game scene's settings prompt, with its Del and Cancel buttons in one row under
        // Sprite1.
        Prompt(gm.Settingui, gm, "OnDelButtonClick", "OnCancelSetingButtonClick");
        // Two cursor rows, four buttons and then five, so the cursor's first two tappos rows hold
        // nine buttons.
        Cursor<TapPoint>(Find(gm.Mainui, "Sprite1"),
            Row(gm.Mainui, gm, "OnSelectromButtonClick", "OnTaskButtonClick", "OnStoreButtonClick", "OnSigninButtonClick"),
            Row(gm.Mainui, gm, "OnLuckyRolerButtonClick", "OnOnlineButtonClick", "OnVIPButtonClick", "OnGiftButtonClick", "OnAchievementButtonClick"));
        // Reachable by click only; it is not in the cursor's rows.
        Row(gm.Mainui, gm, "OnBackfirstButtonClick");
        // The Clcik spelling in these names must match the handler and child names exactly for the
        // click to resolve.
        Prompt(gm.Quitpanel, gm, "OnQuitpanelSureButtonClcik", "OnQuitpanelCancelButtonClcik");

        // The store, with its list that tapMove scrolls after the cursor, its confirm panel and
        // its reward popups.
        var packs = Find(gm.Storeui, "list");
        // The main store's packs are found under its list child, while its Close_btn and cursor
        // sit on the store panel itself.
        Store(gm, packs, gm.Storeui, "OnStoreCloseButtonClick");
        // tapMove moves packs to follow the cursor Sprite1.
        var scroll = gm.Storeui.AddComponent<tapMove>();
        scroll.pointtap = Find(gm.Storeui, "Sprite1");
        scroll.listss = packs;
        Prompt(gm.Surepanel, gm, "OnSureBuyButtonClick", "OnCancelBuyButtonClick");
        // Each of the four prize popups, GetReward1 to GetReward4, has its own button named
        // OnRewardBuyButtonClick and hands the store's cursor and Close_btn back.
        for (int i = 1; i <= 4; i++) Reward(Find(gm.Storeui, "GetReward" + i), gm.Storeui, gm, "OnRewardBuyButtonClick");
        gm.Storeui.AddComponent<OtherCoins>();

        // The role and room chooser: the role row (the role arrows' band), the start row (the
        // room arrows' band) and the top row, where the cursor steps from button to button.
        var chooser = select.AddComponent<SelectUI>();
        // Eleven names, one for each room.
        chooser.Romname = new[] { "房间1", "房间2", "房间3", "房间4", "房间5", "房间6", "房间7", "房间8", "房间9", "房间10", "房间11" };
        chooser.tappoint = Find(select, "Sprite1");
        // Role and room arrows share the same two keys, so one arrow key press can reach both
        // pairs.
        foreach (var (field, path, method, key) in new[]
                 {
                     ("roleforward", "sroleui/Forward_btn", "OnForwardButtonClick", KeyCode.RightArrow),
                     ("rolebackward", "sroleui/Backward_btn", "OnBackwardButtonClick", KeyCode.LeftArrow),
                     ("romforward", "RomForward", "OnRomForwardButtonClick", KeyCode.RightArrow),
                     ("rombackward", "RomBackward", "OnRomBackwardButtonClick", KeyCode.LeftArrow),
                 })
        {
            var arrow = Button(Find(select, path), gm, method);
            arrow.GetComponent<UIKeyBinding>().keyCode = key;
            // SelectUI's arrow fields are set by name, matching the field strings here.
            typeof(SelectUI).GetField(field).SetValue(chooser, arrow);
        }
        var createRow = Row(select, gm, "OnCreatenewroleButtonClick");
        var startRow = Row(select, gm, "OnStartButtonClick");
        // The top row is help, room, confirm, then Close, four buttons.
        var topRow = Row(select, gm, "OnRomhelpButtonClick", "OnRomButtonClick", "OnSelectRomSureButtonClick").Append(Close(select, gm, "OnRomBackButtonClick")).ToArray();
        // Rows keep their right-to-left spacing but each gets its own height: create at y -100,
        // start at 150, top at 250.
        foreach (var (row, y) in new[] { (createRow, -100), (startRow, 150), (topRow, 250) })
            for (int i = 0; i < row.Length; i++) row[i].transform.localPosition = new Vector3(-100 * i, y, 0);
        // The chooser's cursor sees three rows in order: create, start, top.
        Cursor<SelectRomtappoint>(chooser.tappoint, createRow, startRow, topRow);
        // The room help view's cursor: help again, or Close, leads back to the chooser.
        Cursor<SelectRomtappoint>(Inactive(Find(select, "Sprite11")), new[] { topRow[0], topRow[3] });
        // Only hidden here; its contents come from Fill.
        Inactive(Find(select, "romshow"));

        // The payment choice: the two buy buttons on one row, then its Close_btn alone on the
        // next.
        Cursor<TapPoint>(Find(finish.Buyroleway, "Sprite1"),
            new[] { Button(Find(finish.Buyroleway, "Sprite/buy1"), gm, "OnBuyWayCoinButtonClick"), Button(Find(finish.Buyroleway, "Sprite/buy2"), gm, "OnBuyWayyunbiButtonClick") },
            new[] { Close(finish.Buyroleway, gm, "OnBuyWayCloseButtonClick") });
        Prompt(gm.BuyRolep, gm, "OnBuyroleSureButtonClick", "OnBuyroleCancelButtonClick");
        Prompt(finish.Leveltap, gm, "OnSelecttapSureBtnClick", "OnSelecttapcancelBtnClick");
        Prompt(finish.Buyegg, gm, "OnBuyRomSureButtonClick", "OnBuyeggCancelButtonClick");
        Row(gm.leveltop, gm, "OnLeveltopButtonClick");
        // The chooser's store: the list and panel are the same object, so the packs and Close_btn
        // both sit under Store1.
        Store(gm, finish.SelectromStore, finish.SelectromStore, "OnSelectStore1CloseBtnClick");
        // These four prizes give back Store1's own cursor and Close_btn, not the main store's.
        for (int i = 1; i <= 4; i++) Reward(Find(finish.SelectromStore, "GetReward" + i), finish.SelectromStore, gm, "OnRewardBuyButtonClick");
        // The new role and the egg's prizes also give the role arrows back (tag "1").
        foreach (var (path, method) in new[] { ("GetReward", "OnBuyroleRewardButtonClick"), ("GetReward1", "OnBuyeggRewardButtonClick"), ("GetReward2", "OneggRewardButtonClick") })
        {
            // The three prize popups live on the chooser itself and give back its Sprite1 and
            // Close_btn.
            var r = Reward(Find(select, path), select, gm, method);
            r.tag = "1";
            r.forward = chooser.roleforward;
            r.backward = chooser.rolebackward;
        }

        // Daily tasks.
        var tasks = Find(gm.Taskui, "Sprite").AddComponent<TaskUI>();
        tasks.tappoint = Find(gm.Taskui, "Sprite1");
        tasks.signui = gm.Signinui;
        tasks.luckui = gm.LuckyRolerui;
        tasks.tasks = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each task's button is task1/Button to task3/Button and calls TaskUI's own handler,
            // OnTask1ButtonClick to OnTask3ButtonClick.
            tasks.tasks[i] = Button(Find(gm.Taskui, "Sprite/task" + (i + 1) + "/Button"), tasks, "OnTask" + (i + 1) + "ButtonClick");
            // The task rows, the buttons' parents, sit at y 141, 3 and -137, top to bottom.
            tasks.tasks[i].transform.parent.localPosition = new Vector3(0, new[] { 141, 3, -137 }[i], 0);
        }
        tasks.reward = Find(gm.Taskui, "reward");
        // The task reward hands back the task panel's cursor and Close_btn.
        Reward(tasks.reward, gm.Taskui, tasks, "OnRewardButtonClick");
        var close = Close(gm.Taskui, gm, "OnTaskCloseButtonClick");
        // The cursor rows hold task 1, then Close, then task 3, then task 2, one button each, so
        // the rows are not in screen order.
        Cursor<TapPoint>(tasks.tappoint, new[] { tasks.tasks[0] }, new[] { close }, new[] { tasks.tasks[2] }, new[] { tasks.tasks[1] });

        // Daily sign-in: the roulette's eight cells and what each pays (eggs, coins or spins).
        var signin = Find(gm.Signinui, "Sprite").AddComponent<Signin>();
        // The roulette script starts disabled.
        signin.enabled = false;
        signin.icons = new UISprite[8];
        signin.rewards = new GameObject[8];
        string[] amounts = { "1", "2000", "200", "5", "1000", "1", "5000", "3" };
        // Cell i pays the amount in amounts[i], written into its Label; icon i is the matching
        // UISprite.
        for (int i = 0; i < 8; i++)
        {
            signin.icons[i] = Find<UISprite>(gm.Signinui, "Sprite/icon" + i);
            signin.rewards[i] = Find(gm.Signinui, "Sprite/cell" + i);
            Find<UILabel>(signin.rewards[i], "Label").text = amounts[i];
        }
        signin.Getreward = Find(gm.Signinui, "Getreward");
        signin.reward = Find(signin.Getreward, "reward");
        // The prize popup closes through Signin's own handler and hands the sign-in cursor back.
        Reward(signin.Getreward, gm.Signinui, signin, "OnGetRewardSureButtonClick");
        gm.Signinui.AddComponent<SignUI>().tappoint = Find(gm.Signinui, "Sprite1");
        // The sign button on the first row, Close alone on the second.
        Cursor<TapPoint>(Find(gm.Signinui, "Sprite1"), Row(gm.Signinui, gm, "OnSigninSignButtonClick"), new[] { Close(gm.Signinui, gm, "OnSigninCloseButtonClick") });
        // Two buttons with no cursor, reachable by click when the panel is shown.
        Row(gm.Systemtap, gm, "OnSystemtapSureButtonClick", "OnSystemtapCloseButtonClick");

        // The gift pack.
        gm.Giftui.AddComponent<GiftUI>().tappoint = Find(gm.Giftui, "Sprite1");
        // The gift button on one row and Close on the next, under the gift panel's cursor.
        Cursor<TapPoint>(Find(gm.Giftui, "Sprite1"), Row(gm.Giftui, gm, "OnGiftGetgiftButtonClick"), new[] { Close(gm.Giftui, gm, "OnGiftCloseButtonClick") });
        Prompt(finish.Giftbuy, gm, "OnSurebuyGiftButtonClick", "OnCancelbuyGiftButtonClick");
        Reward(Find(gm.Giftui, "GetReward"), gm.Giftui, gm, "OnGetGiftRewardButtonClick");

        // VIP: buying it, and the gift, whose button vipUI puts under the cursor when it can be taken.
        var vip = gm.VIPui.AddComponent<vipUI>();
        vip.tappoint = Find(gm.VIPui, "Sprite1");
        // buyvip and getgif are both kept on vipUI; only buyvip and Close go into the cursor here.
        vip.buyvip = Button(Find(gm.VIPui, "buyvip"), gm, "OnVIPBuyButtonClick");
        vip.getgif = Button(Find(gm.VIPui, "getgif"), gm, "OnVIPgiftButtonClick");
        vip.ungetgift = Find(gm.VIPui, "ungetgift");
        // Row three holds ungetgift, a plain object with no button, so Return there clicks nothing
        // until the gift button replaces it.
        Cursor<TapPoint>(vip.tappoint, new[] { vip.buyvip }, new[] { Close(gm.VIPui, gm, "OnVIPCloseButtonClick") }, new[] { vip.ungetgift });
        Prompt(gm.VIPbuy, gm, "OnVIPBuySureButtonClick", "OnVIPBuyCancelButtonClick");
        Reward(Find(gm.VIPui, "GetReward"), gm.VIPui, gm, "OnVIPgiftSureButtonClick");
        Row(finish.rewardvip, gm, "OnVIPrewardSureButtonClick");
        // The three panels get a tag and a Paneldes, which tells them apart by tag.
        foreach (var (panel, tag) in new[] { (gm.Systemtap, "sign"), (finish.rewardvip, "vip"), (gm.leveltop, "level") })
        {
            panel.tag = tag;
            // Paneldes is added after the tag is set on the same line's panel.
            panel.AddComponent<Paneldes>();
        }

        // Online-time rewards: three rows, each with its reward button, its wait sign and its
        // claimed sign. Online moves the rows and puts the cursor's slots 1, 4 and 3 on them.
        var online = Find(gm.Onlineui, "Sprite").AddComponent<Online>();
        var tiers = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each tier's buttons are children of reward1 to reward3 under the Online object.
            var row = Find(online.gameObject, "reward" + (i + 1));
            // The tiers sit at y 55, -58.8 and -175.2, all at x 21.
            row.transform.localPosition = new Vector3(21, new[] { 55, -58.8f, -175.2f }[i], 0);
            // The claim button starts hidden and calls Online's OnReward1ButtonClick to
            // OnReward3ButtonClick.
            typeof(Online).GetField("getrewardbtn" + (i + 1)).SetValue(online, Inactive(Button(Find(row, "getrewardbtn"), online, "OnReward" + (i + 1) + "ButtonClick")));
            typeof(Online).GetField("geted" + (i + 1)).SetValue(online, Inactive(Find(row, "geted")));
            // The wait sign stays visible and is also kept in tiers for the cursor below.
            typeof(Online).GetField("laterbtn" + (i + 1)).SetValue(online, tiers[i] = Find(row, "laterbtn"));
        }
        // Filled after the tier fields are set by reflection, so those are kept, and before the
        // next line, which reads online.Reward.
        Fill(online);
        Reward(online.Reward, gm.Onlineui, online, "OnGetRewardBtnClick");
        online.rewardlabel = Find<UILabel>(online.Reward, "Label");
        // Slot 1 holds tier 1, slot 2 Close, slot 3 tier 3 and slot 4 tier 2.
        Cursor<TapPoint>(Find(gm.Onlineui, "Sprite1"), new[] { tiers[0] }, new[] { Close(gm.Onlineui, gm, "OnOnlineCloseButtonClick") }, new[] { tiers[2] }, new[] { tiers[1] });

        // The lucky wheel: eight sectors, each icon labelled with what it pays.
        var wheel = Find(gm.LuckyRolerui, "Roler").AddComponent<RolerStart>();
        wheel.icons = new GameObject[8];
        // Label i goes on icon i; sector 5 gets an empty label.
        string[] prizes = { "X 5000", "X 9", "X 5", "X 3000", "X 3", "", "X 1", "X 10000" };
        for (int i = 0; i < 8; i++)
        {
            wheel.icons[i] = Find(gm.LuckyRolerui, "icons/icon" + i);
            Find<UILabel>(wheel.icons[i], "Label").text = prizes[i];
        }
        wheel.icon5 = new GameObject[5];
        // Five icons, icon0 to icon4, under the GetReward5 popup.
        for (int i = 0; i < 5; i++) wheel.icon5[i] = Find(gm.LuckyRolerui, "GetReward5/icon" + i);
        wheel.reward = Find(gm.LuckyRolerui, "reward");
        wheel.icon = Find(wheel.reward, "icon");
        wheel.pointtap = Find(gm.LuckyRolerui, "Sprite1");
        wheel.once = Find<UILabel>(gm.LuckyRolerui, "once");
        // Tag "2": the wheel turns back to 0 when its prize closes.
        Reward(wheel.reward, gm.LuckyRolerui, wheel, "OnenterClick").tag = "2";
        // The five-spin prize closes through Gamemanager's handler.
        Reward(Find(gm.LuckyRolerui, "GetReward5"), gm.LuckyRolerui, gm, "OnLucklyRoler5CloseButtonClick");
        // The free spin and five spins on one row, then Close alone.
        Cursor<TapPoint>(wheel.pointtap, Row(gm.LuckyRolerui, gm, "OnLuckyRolerFreeButtonClick", "OnLucklyRoler5ButtonClick"),
            new[] { Close(gm.LuckyRolerui, gm, "OnLuckyRolerCloseButtonClick") });
        Prompt(finish.Luck5buy, gm, "OnLucklyRoler5SureButtonClick", "OnLucklyRoler5CancelButtonClick");
        Prompt(finish.Lucktapbuy, gm, "OnLucklytapSureBtnClick", "OnLucklytapcancelBtnClick");

        // Achievements: rooms opened, coins spent, pets owned, each a list of rows 117 apart from
        // y 0 down, as the claims park and raise them, with its cursor and its reward popup.
        var ach = Find(gm.Achievementui, "Sprite").AddComponent<Achievementui>();
        Close(gm.Achievementui, gm, "OnAchievementCloseButtonClick");
        // Three lists with 8, 4 and 6 rows, each a different script type whose fields are set by
        // reflection below.
        foreach (var (tab, type, count) in new[] { ("Rom1", typeof(Getach), 8), ("Buy1", typeof(GetachB), 4), ("Role1", typeof(GetachR), 6) })
        {
            var list = (MonoBehaviour)Find(gm.Achievementui, "Sprite/" + tab).AddComponent(type);
            var taps = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                // Rows step down 117 apart from y 0: row 3 sits at -351.
                var row = Find(list.gameObject, "Scroll View/taps/row" + i);
                row.transform.localPosition = new Vector3(0, -117 * i, 0);
                // Each row's button is its child named tap, calling the list's Onach1BtnClick,
                // Onach2BtnClick and so on.
                taps[i] = Button(Find(row, "tap"), list, "Onach" + (i + 1) + "BtnClick");
            }
            var cursor = Find(list.gameObject, "Panel/Sprite1");
            // The cursor gets a copy of the array, so a change to the list's taps array does not
            // move the cursor's row, and the other way round.
            Cursor<AchievementuiTap>(cursor, (GameObject[])taps.Clone());
            // AchievementuiTap scrolls the taps object after the cursor.
            cursor.GetComponent<AchievementuiTap>().listss = Find(list.gameObject, "Scroll View/taps");
            var reward = Reward(Find(list.gameObject, "reward"), gm.Achievementui, list, "OnRewardButtonClick");
            // Overrides the Sprite1 that Reward set, so this prize hands back the list's own
            // cursor.
            reward.tappoint = cursor;
            type.GetField("taps").SetValue(list, taps);
            type.GetField("tappoint").SetValue(list, cursor);
            // redpoint is set to the Gamemanager root object.
            type.GetField("redpoint").SetValue(list, root);
            // The list keeps the popup object, not its Rewardui.
            type.GetField("reward").SetValue(list, reward.gameObject);
        }
        ach.Romli = Find(gm.Achievementui, "Sprite/Rom1");
        ach.Buyli = Find(gm.Achievementui, "Sprite/Buy1");
        ach.Roleli = Find(gm.Achievementui, "Sprite/Role1");
        ach.list = new GameObject[3];
        // The three tabs, tab0 to tab2, held in ach.list.
        for (int i = 0; i < 3; i++) ach.list[i] = Find(gm.Achievementui, "Sprite/tab" + i);

        // The Game scene's loading panel gets the same hint and spinner as the Loading scene's.
        Loader(gm.loading);
    }

    // A coin store: the four packs, one a row, then its Close_btn, under the store's cursor.
    private static void Store(Gamemanager gm, GameObject list, GameObject panel, string close)
    {
        // Five rows: four packs and then Close, filling all of the cursor's tappos rows.
        var rows = new GameObject[5][];
        for (int i = 0; i < 4; i++)
        {
            // Each pack is a child of list named OnBuyCoinButtonClick1 to OnBuyCoinButtonClick4.
            rows[i] = Row(list, gm, "OnBuyCoinButtonClick" + (i + 1));
            // Packs step down 117 from y 100: 100, -17, -134 and -251.
            rows[i][0].transform.localPosition = new Vector3(0, 100 - 117 * i, 0);
        }
        rows[4] = new[] { Close(panel, gm, close) };
        // Close sits to the side, at x 300.
        rows[4][0].transform.localPosition = new Vector3(300, 0, 0);
        Cursor<TapPoint>(Find(panel, "Sprite1"), rows);
    }

    /// <summary>
    /// Builds a run: the controller and its labels, the player and its following camera, the 28
    /// role skeletons, and the pause, revive and end panels with their cursors.
    /// </summary>
    private static void BuildPlaying()
    {
        var control = new GameObject("GameControler");
        control.AddComponent<AudioSource>();
        Data(control);
        // GameInfoManager's labels are set by hand from the Playingui and Endui children; its
        // other fields come from Fill(info) below.
        var info = control.AddComponent<GameInfoManager>();
        info.Playingui = Find(control, "Playingui");
        info.Playingscore = Find<UILabel>(info.Playingui, "Playingscore");
        info.Playingcoin = Find<UILabel>(info.Playingui, "Playingcoin");
        info.Endui = Find(control, "Endui");
        info.endscore = Find<UILabel>(info.Endui, "endscore");
        info.endcoin = Find<UILabel>(info.Endui, "endcoin");
        info.explabel = Find<UILabel>(info.Endui, "explabel");
        // audioconp plays through the controller's own AudioSource.
        control.AddComponent<audioconp>().uisound = control.GetComponent<AudioSource>();
        new GameObject("SbyPort").AddComponent<SbyPort>();

        // The trigger command finds this object by the name Player and sends its BoxCollider2D to
        // the target's OnTriggerEnter2D.
        var player = new GameObject("Player") { tag = "Player" };
        // A body with gravity scale 2, so the player falls twice as fast as default gravity.
        player.AddComponent<Rigidbody2D>().gravityScale = 2;
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<SkeletonAnimation>();
        // Movement starts disabled.
        player.AddComponent<PlayerMove>().enabled = false;
        var cam = Camera(typeof(FollowTarage));
        var follow = cam.GetComponent<FollowTarage>();
        follow.player = player;
        // onlyx is set, and the follow script starts disabled like the player's movement.
        follow.onlyx = true;
        follow.enabled = false;
        follow.SRroler = Engine.Asset("SRroler");
        // The roler child of SRroler gets the script of the same name.
        Find(follow.SRroler, "roler").AddComponent<SRroler>();
        new GameObject("GameStartTrigger").AddComponent<GameStartTrigger>();

        info.player = player;
        info.UIsounds = Sounds();
        // One role per skeleton name, in the same order, so Roles[24] is XMDS and Roles[27] is
        // DSBB.
        info.Roles = new GameObject[Skeletons.Length];
        for (int i = 0; i < Skeletons.Length; i++)
        {
            info.Roles[i] = Engine.Asset(Skeletons[i]);
            // Each skeleton's data asset is a new SkeletonDataAsset named after it.
            info.Roles[i].GetComponent<SkeletonAnimation>().skeletonDataAsset = new SkeletonDataAsset { name = Skeletons[i] };
        }
        info.coinrom = Engine.Asset("coinrom");
        info.desf = Engine.Asset("desf");
        // Filled before the panels below are read; the explicit fields above are kept.
        Fill(info);
        Popup(Inactive(info.Pauseui), info, "OnPauseTfinish");
        // Both the revive purchase prompt's popup and the slide below end in OnReviveTFinished.
        Popup(Inactive(Find(info.Reviveui, "Buytap")), info, "OnReviveTFinished");
        var slide = Find<TweenPosition>(info.Reviveui, "Sprite");
        // The revive panel slides in from 600 above over 0.3 s.
        slide.from = new Vector3(0, 600, 0);
        slide.duration = 0.3f;
        slide.onFinished.Add(new EventDelegate(info, "OnReviveTFinished"));
        // coincc gets a grow tween but, unlike the other popups, is not hidden here.
        Popup(info.coincc, info, "Oncointfinish");
        foreach (var panel in new[] { info.Reviveui, info.Endui, info.loading, info.vipcoin, info.addscoin })
            panel.SetActive(false);
        // This AudioSource on the end screen is the one played when its grow tween ends.
        info.Endui.AddComponent<AudioSource>();
        // The end screen grows in when it first shows, and its end plays the end screen's sound.
        Popup(info.Endui, info, "OnEndTFinished");
        info.Endui.GetComponent<TweenScale>().PlayForward();
        Loader(info.loading);
        // The pause button is alone on Playingui, with no cursor.
        Row(info.Playingui, info, "OnPauseButtonClick");
        // Continue sits at x 0 and End at x -100.
        var pauseRow = Row(info.Pauseui, info, "OnContinueButtonClick", "OnEndgameButtonClick");
        // End also opens the end screen: the revive panel's slide goes back to its start, which
        // OnReviveTFinished reads as the revive panel closed.
        pauseRow[1].GetComponent<UIButton>().onClick.AddRange(new[] { new EventDelegate(slide, "ResetToBeginning"), new EventDelegate(info, "OnReviveTFinished") });
        Cursor<PlayingTappoint>(Find(info.Pauseui, "Sprite1"), pauseRow);
        var revive = Find(info.Reviveui, "Sprite");
        // Revive and decline in one row under the revive panel's cursor.
        Cursor<PlayingTappoint>(Find(revive, "Sprite1"), Row(revive, info, "OnReviveButtonClick", "OnUnReviveButtonClick"));
        var buy = Find(info.Reviveui, "Buytap");
        // The revive purchase prompt, under its own cursor on Buytap.
        Cursor<PlayingTappoint>(Find(buy, "Sprite1"), Row(buy, info, "OnReviveSureButtonClick", "OnReviveCancelButtonClick"));
        // Back and restart on the end screen, under its cursor.
        Cursor<PlayingTappoint>(Find(info.Endui, "Sprite1"), Row(info.Endui, info, "OnBackButtonClick", "OnReStartButtonClick"));
    }
}
