/*
 * Drives each room's scripted mechanic inside a started run: a test opens the run, stands the
 * player with Land, and builds the room's root. It then fetches the trigger and control scripts
 * under the room's "rom" and wires their object fields by hand. Contacts, key taps and frame time
 * follow, sent the way Unity's loop would send them. Most tests disable a room's control script
 * first, so the assertions can show an entry trigger turning it on. The results are read back from
 * the player's body, parents, animation names and spawned "(Clone)" objects.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using Xunit;

/// <summary>Each room's mechanic, driven as Unity would drive the room's prefab: triggers, keys,
/// frames. Each test builds only the objects that the room's scripts look up.</summary>
public class RoomTests : RunTests
{
    /// <summary>
    /// Loads the named asset and adds T to it, so a room script can be handed it as the thing it
    /// spawns. Its clones then appear under the asset's name plus "(Clone)", which is how the tests
    /// find them.
    /// </summary>
    private static GameObject Prefab<T>(string name) where T : Component
    {
        var prefab = Engine.Asset(name);
        prefab.AddComponent<T>();
        return prefab;
    }

    [Fact]
    public void Rom1PlatformCarriesThePlayerDownWhileTheSledgeSlams()
    {
        // info is the run's GameInfoManager, kept so romnum can be read after the platform is
        // reached.
        var info = Run();
        Land();
        var room = Room("1");
        var stand = Part<PlayerStand>(room, "stand");
        var level = Part<Level1Groundmove>(room, "level1");
        var ground = Part<GroundDown>(room, "ground");
        var sledge = Part<SledgeMove>(room, "sledge");
        // Switched off so the later assertion can show that standing on the platform is what turns
        // all three on.
        level.enabled = ground.enabled = sledge.enabled = false;
        (stand.level1, stand.Ground1, stand.sledge) = (level.gameObject, ground.gameObject, sledge.gameObject);
        (ground.Level1, ground.sledge) = (level.gameObject, sledge.gameObject);
        // The sledge starts 1.15 up; the loop below records its lowest local y, which must reach
        // -1.5 during the slam.
        sledge.Sledge.transform.localPosition = new Vector3(0, 1.15f, 0);
        // Every contact in these tests follows a short run of frames, so the trigger receives it
        // in a scene that is already updating.
        Frames(0.1f);
        Enter(stand);
        // Standing on the platform throws the player into a (4, 8) jump and counts the room,
        // moving romnum to 2; the stand's door also gets a spawned next room.
        Assert.Equal((4f, 8f, "JUMP", 2), (Body.velocity.x, Body.velocity.y, Animation, info.romnum));
        Assert.NotNull(stand.door.enter);
        Land();
        Frames(0.1f);
        Assert.Equal("STAND", Animation);
        Assert.True(level.enabled && ground.enabled && sledge.enabled);
        // A tap while on the platform drives the player backward at -3 on x.
        Run("key Return");
        Assert.Equal(-3, Body.velocity.x);

        // Starting at 2, above the sledge's 1.15, means the first frame already lowers the
        // minimum; 300 single frames give the slam time to bottom out.
        float lowest = 2;
        for (int i = 0; i < 300; i++)
        {
            Engine.Frame();
            lowest = System.Math.Min(lowest, sledge.Sledge.transform.localPosition.y);
        }
        Assert.Equal(-1.5f, lowest, 3);
        // The ground stops at local y -2.39. With the ride over, running comes back while the
        // level and sledge scripts switch themselves off.
        Assert.Equal(-2.39f, ground.transform.localPosition.y);
        Assert.True(Player.GetComponent<PlayerMove>().enabled);
        Assert.False(level.enabled || sledge.enabled);

        // The exit needs the sledge, the level and the room itself, because it tidies up the ride
        // and marks the room for removal.
        var exit = Part<PlayerLeft>(room, "exit");
        (exit.sledge, exit.rom1, exit.R1) = (sledge.gameObject, level.gameObject, room);
        Frames(0.1f);
        Enter(exit);
        Assert.Equal("RUN", Animation);
        // isdes marks the room for removal; the door test in RunTests shows a marked room gone
        // between 11 and 12.1 seconds later.
        Assert.True(room.GetComponent<DestoryItself>().isdes);
    }

    [Fact]
    public void Rom3CarCarriesThePlayerJumpsAndIsLeftAtTheExit()
    {
        var info = Run();
        Land();
        var room = Room("3");
        var drive = Part<PlayerControlRom3>(room);
        drive.enabled = false;
        // Gravity off keeps the car in place before boarding; the tap later gives it a gravity of
        // 2.
        drive.car.GetComponent<Rigidbody2D>().gravityScale = 0;
        var seat = Part<InCar>(room, "car/seat");
        seat.rom3 = Rom(room);
        var wheel = room.transform.Find("rom/car/whell").gameObject;
        // Tagged "whell" because the road and exit triggers below are sent this wheel's collider
        // as their contact, not the player's.
        wheel.tag = "whell";
        var entry = Part<TriggerJump>(room, "jump");
        Frames(0.1f);
        Enter(entry);
        Assert.Equal(("JUMP", 8f), (Animation, Body.velocity.y));
        Land();
        Enter(seat);
        // Boarding parents the player to the car, so the car's motion carries the player.
        Assert.Same(drive.car.transform, Player.transform.parent);
        Assert.True(drive.enabled && info.isrom3);
        // This is the player's offset from the car at boarding. It is unchanged after a second of
        // driving, which shows the player rides rather than runs.
        float seated = Player.transform.position.x - drive.car.transform.position.x;
        Frames(1);
        // After one second the car stands near x 4.
        Assert.InRange(drive.car.transform.position.x, 3.9f, 4.1f);
        Assert.Equal(seated, Player.transform.position.x - drive.car.transform.position.x, 3);

        Run("key Return");
        // A tap tilts the car to 30 degrees and gives it a gravity of 2. isjump stays false until
        // the car's bottom touches something tagged "ground".
        Assert.Equal((30f, 2f), (drive.car.transform.eulerAngles.z, drive.car.GetComponent<Rigidbody2D>().gravityScale));
        Assert.False(drive.isjump);
        var bottom = Part<cardown>(room, "car/bottom");
        bottom.rom3 = Rom(room);
        // A bare object tagged "ground" stands in for the road that the bottom touches.
        Enter(bottom, new GameObject("road") { tag = "ground" });
        Assert.True(drive.isjump);

        var exit = Part<TriggerLeftRom3>(room, "exit");
        (exit.rom3, exit.R3) = (Rom(room), room);
        Frames(0.1f);
        // The exit is touched by the wheel. It unparents the player, launches it at (4, 6) and
        // switches off both the drive and isrom3.
        Enter(exit, wheel);
        Assert.Null(Player.transform.parent);
        Assert.Equal((4f, 6f), (Body.velocity.x, Body.velocity.y));
        Assert.False(drive.enabled || info.isrom3);
        float carX = drive.car.transform.position.x;
        // With the drive off, the car stays where it is while the launched player passes it.
        Frames(0.5f);
        Assert.Equal(carX, drive.car.transform.position.x);
        Assert.True(Player.transform.position.x > carX);

        // Pause freezes the player again once the car is left.
        Run("click GameInfoManager.OnPauseButtonClick");
        // Both read 0 even though the exit had just given the player a y velocity of 6.
        Assert.Equal((0f, 0f), (Body.velocity.y, Body.gravityScale));
    }

    [Fact]
    public void Rom4CaskFiresThePlayerOnATapOrAfterThreeSeconds()
    {
        var info = Run();
        Land();
        var room = Room("4");
        var fire = Part<PlayerControlRom4>(room);
        fire.enabled = false;
        // The smoke asset is what a shot spawns; a "smoke(Clone)" after the tap shows the shot
        // fired.
        fire.shoot = Prefab<SpriteRenderer>("smoke");
        // Both casks are wired alike: tag Cask1, the room's rom, and CaskMove off. The tap is
        // later checked to leave CaskMove off.
        var casks = new[] { "cask1", "cask2" }.Select(name =>
        {
            var into = Part<IntoCask>(room, name);
            into.tag = "Cask1";
            into.rom4 = Rom(room);
            into.GetComponent<CaskMove>().enabled = false;
            return into;
        }).ToArray();
        Frames(0.1f);
        // Getting into a cask parents the player to it, sets isrom4 and readies the shot.
        Enter(casks[0]);
        Assert.Same(casks[0].transform, Player.transform.parent);
        Assert.True(info.isrom4 && fire.isready);
        Frames(0.5f);
        // Half a second in, the loaded cask stands at local y 1.
        Assert.Equal(1, casks[0].transform.localPosition.y, 2);
        Run("key Return");
        // A tap fires the player at 15 on x with a gravity of 1, ends isrom4 and spawns the smoke.
        Assert.Equal((15f, 1f), (Body.velocity.x, Body.gravityScale));
        Assert.False(info.isrom4 || casks[0].GetComponent<CaskMove>().enabled);
        Assert.NotNull(GameObject.Find("smoke(Clone)"));

        // The second cask gets no tap. The shot still comes by itself between 2.9 and 3.1 seconds,
        // which fits a three-second timer.
        Enter(casks[1]);
        Frames(2.9f);
        Assert.Equal(0, Body.velocity.x);
        Frames(0.2f);
        Assert.Equal(15, Body.velocity.x);

        var exit = Part<TriggerLeftRom4>(room, "exit");
        (exit.rom4, exit.R4) = (Rom(room), room);
        Frames(0.1f);
        // Leaving unparents the player and puts its gravity back to 2.
        Enter(exit);
        Assert.Null(Player.transform.parent);
        Assert.Equal(2, Body.gravityScale);
    }

    [Fact]
    public void Rom5AllowsTwoJumpsBetweenLandingsAndSwingsThePicture()
    {
        Run();
        Land();
        var room = Room("5");
        var entry = Part<TriggerEnter>(room, "enter");
        entry.rom5 = Rom(room);
        var jumps = Part<PlayerControl>(room);
        jumps.enabled = false;
        // The picture comes from the entry's field. Its speed is set to 1 and its gravity to 0, so
        // it moves only by its script.
        var picture = entry.picture.GetComponent<PictureMove>();
        picture.enabled = false;
        picture.Speed = 1;
        picture.GetComponent<Rigidbody2D>().gravityScale = 0;
        Frames(0.1f);
        Enter(entry);
        Assert.True(jumps.enabled && picture.enabled);
        // The first tap jumps and the second, 0.2 s later, jumps again. The check adds back
        // 2*9.81/60 of speed lost to gravity since the second tap, so that tap had set y velocity
        // to 8.
        Run("key Return", "wait 0.2", "key Return");
        Assert.Equal(8f, Body.velocity.y + 2 * 9.81f / 60, 3);
        Assert.Equal("JUMP", Animation);
        // A third tap before landing leaves y velocity under 5, so only two jumps count between
        // landings.
        Run("wait 0.2", "key Return");
        Assert.True(Body.velocity.y < 5);
        Land();
        // After Land, a single tap jumps at 8 again.
        Run("wait 0.1", "key Return");
        Assert.Equal(8f, Body.velocity.y);

        Frames(0.5f);
        // After half a second of PictureMove, the Rdraw child's x scale is 0.5 and the picture has
        // moved right of 0.
        Assert.Equal(0.5f, picture.transform.Find("center/Rdraw").localScale.x);
        Assert.True(picture.transform.position.x > 0);

        var exit = Part<TriggerLeftRom5>(room, "exit");
        (exit.rom5, exit.R5) = (Rom(room), room);
        Enter(exit);
        Assert.False(jumps.enabled);
    }

    [Fact]
    public void Rom6LauncherFliesThePlayerAndShootsTheChasingBoss()
    {
        var info = Run();
        Land();
        var room = Room("6");
        var entry = Part<TriggerEnterRom6>(room, "enter");
        entry.rom6 = Rom(room);
        var fly = Part<PlayerControlRom6>(room);
        fly.enabled = false;
        // The flight control shares the entry's launcher object, tagged "xcq" because the boss is
        // later sent that object's collider.
        fly.xcq = entry.xcq;
        entry.xcq.tag = "xcq";
        var boss = Part<npcTrigger>(room, "boss");
        boss.rom6 = Rom(room);
        // At x 20 the boss is ahead of the player; the next test puts it 2 behind to end the run.
        boss.transform.position = new Vector3(20, 0, 0);
        Frames(0.1f);
        Enter(entry);
        // Entering parents the wing and the launcher to the player, plays "xi" and launches the
        // player at (3, 5).
        Assert.Same(Player.transform, entry.wing.transform.parent);
        Assert.Same(Player.transform, entry.xcq.transform.parent);
        Assert.Equal(("xi", 3f, 5f), (entry.xcq.GetComponent<SkeletonAnimation>().AnimationName, Body.velocity.x, Body.velocity.y));
        Frames(0.5f);
        Run("key Return");
        // A tap sets y velocity to 5; the sum adds back one 1/60-second frame of gravity at the
        // body's current scale.
        Assert.Equal(5f, Body.velocity.y + 9.81f * Body.gravityScale / 60, 3);

        Enter(boss, entry.xcq);
        // Touched by the launcher, the boss plays BEIXI and is gone within 0.6 s.
        Assert.Equal("BEIXI", boss.GetComponent<SkeletonAnimation>().AnimationName);
        Frames(0.6f);
        Assert.Null(GameObject.Find("boss"));

        var exit = Part<TriggerLeftRom6>(room, "exit");
        (exit.rom6, exit.R6, exit.xcq, exit.wing) = (Rom(room), room, entry.xcq, entry.wing);
        Frames(0.1f);
        Enter(exit);
        Frames(0.1f);
        // Compared with == so Unity's destroyed-object equality reads the launcher as null once
        // the exit has destroyed it.
        Assert.True(entry.xcq == null);
        // The wing goes back under the room's rom.
        Assert.Same(Rom(room).transform, entry.wing.transform.parent);
        Assert.Equal(GameState.Playing, info.gamestate);
    }

    [Fact]
    public void Rom6BossThatFallsBehindEndsTheRun()
    {
        var info = Run();
        Land();
        var room = Room("6");
        var boss = Part<npcTrigger>(room, "boss");
        boss.rom6 = Rom(room);
        // Two units behind the player's x; within 0.1 s the boss script sets the game to Revive
        // and stops the running.
        boss.transform.position = new Vector3(Player.transform.position.x - 2, 0, 0);
        Frames(0.1f);
        Assert.Equal(GameState.Revive, info.gamestate);
        Assert.False(Player.GetComponent<PlayerMove>().enabled);
    }

    [Fact]
    public void Rom7SwimFloatsDivesOnATapAndSplashes()
    {
        Run();
        Land();
        var room = Room("7");
        var entry = Part<TriggerEnterRom7>(room, "enter");
        entry.rom7 = Rom(room);
        var swim = Part<PlayerControlRom7>(room);
        swim.enabled = false;
        // The splash asset, animated as "water", is what a dive spawns.
        swim.water = Prefab<waterdes>("splash");
        var splash = swim.water.GetComponent<SkeletonAnimation>();
        splash.AnimationName = "water";
        Frames(0.1f);
        Enter(entry);
        // Taken at entry. Half a second later the swimmer is more than 1 further on, floats up
        // with gravity near -1 and plays SWIM.
        float x = Player.transform.position.x;
        Frames(0.5f);
        Assert.Equal(-1, Body.gravityScale, 1);
        Assert.Equal("SWIM", Animation);
        Assert.True(Player.transform.position.x > x + 1);
        Assert.True(Body.velocity.y > 0);
        // A tap spawns the splash, and one frame later the swimmer dives faster than -2.5.
        Run("key Return");
        Assert.NotNull(GameObject.Find("splash(Clone)"));
        Engine.Frame();
        Assert.True(Body.velocity.y < -2.5f);
        // Within 1.1 s the splash clone has removed itself and the swimmer rises again.
        Frames(1.1f);
        Assert.Null(GameObject.Find("splash(Clone)"));
        Assert.True(Body.velocity.y > 0);

        // Paodes on the bubble removes that object within 1.3 s.
        var bubble = Part<Paodes>(room, "bubble");
        Frames(1.3f);
        Assert.Null(GameObject.Find("bubble"));

        var exit = Part<TriggerLeftRom7>(room, "exit");
        (exit.rom7, exit.R7) = (Rom(room), room);
        Frames(0.1f);
        Enter(exit);
        // The exit turns swimming off and leaves gravity at -2.
        Assert.False(swim.enabled);
        Assert.Equal(-2, Body.gravityScale);
    }

    [Fact]
    public void Rom8LiftRaisesThePlayerWhileTheKeyIsHeld()
    {
        Run();
        Land();
        var room = Room("8");
        var entry = Part<TriggerEnterRom8>(room, "enter");
        var lift = Part<TriggerEnterRom8Bhome>(room, "lift");
        // The lift is disabled with zero gravity so only its script moves it; the entry is pointed
        // at the lift.
        lift.enabled = false;
        lift.GetComponent<Rigidbody2D>().gravityScale = 0;
        entry.rom8 = lift.gameObject;
        Frames(0.1f);
        Enter(entry);
        // Entering turns on the lift and the coins and jumps the player at (3, 8).
        Assert.True(lift.enabled && entry.coins.GetComponent<CoinsMove>().enabled);
        Assert.Equal((3f, 8f), (Body.velocity.x, Body.velocity.y));
        Frames(0.1f);
        Enter(lift);
        Frames(0.5f);
        // Half a second after boarding, the lift is between 1 and 1.5 and the player rides within
        // 0.1 above it.
        Assert.InRange(Player.transform.position.y - lift.transform.position.y, 0, 0.1f);
        Assert.InRange(lift.transform.position.y, 1, 1.5f);
        float top = lift.transform.position.y;
        // With Return held, the lift climbs a further 2.3 to 2.5 in half a second while the player
        // stays on it.
        Engine.Press(KeyCode.Return, 30);
        Frames(0.5f);
        Assert.InRange(lift.transform.position.y - top, 2.3f, 2.5f);
        Assert.InRange(Player.transform.position.y - lift.transform.position.y, 0, 0.1f);

        // At the top the lift stops and throws the player off once.
        lift.transform.localPosition = new Vector3(lift.transform.localPosition.x, 22.6f, 0);
        // The lift is placed at local y 22.6 directly rather than ridden up. It then no longer
        // rises, and the player's y velocity ends between 0 and 3.
        Engine.Press(KeyCode.Return, 15);
        Frames(0.25f);
        Assert.True(lift.GetComponent<Rigidbody2D>().velocity.y <= 0);
        Assert.InRange(Body.velocity.y, 0, 3);
    }

    [Fact]
    public void Rom9SharkSwimsAndTurnsTheFishItHitsIntoBubbles()
    {
        Run();
        Land();
        var room = Room("9");
        var entry = Part<TriggerEnterRom9>(room, "enter");
        entry.rom9 = Rom(room);
        // Room 9 uses the swim control PlayerControlRom7, disabled so the entry can be seen
        // turning it on.
        Part<PlayerControlRom7>(room).enabled = false;
        var shark = entry.Shark.GetComponent<SharkMove>();
        shark.enabled = false;
        shark.tag = "Shark";
        shark.GetComponent<Rigidbody2D>().gravityScale = 0;
        var fish = Part<FishMove>(room, "fish");
        // The pao asset, given speed 1, is what a struck fish turns into.
        fish.pao = Prefab<PaoMove>("pao");
        fish.pao.GetComponent<PaoMove>().speed = 1;
        Frames(0.1f);
        Enter(entry);
        Assert.True(shark.enabled && Part<PlayerControlRom7>(room).enabled);
        Frames(1);
        // After a second the shark is near x 2.
        Assert.Equal(2, shark.transform.position.x, 1);
        // The fish is sent the shark's collider. Within 0.05 s the fish is gone and a bubble clone
        // stands at y 0.05, which fits one unit per second for 0.05 s.
        Enter(fish, shark.gameObject);
        Frames(0.05f);
        Assert.Null(GameObject.Find("fish"));
        Assert.Equal(0.05f, GameObject.Find("pao(Clone)").transform.position.y, 3);
    }

    [Fact]
    public void Rom10RopeChangesSideOnEachTap()
    {
        Run();
        Land();
        var room = Room("10");
        var entry = Part<TriggerEnterRom10>(room, "enter");
        var line = Part<LineTriggerEnterRom10>(room, "line");
        line.rom10 = Rom(room);
        var rope = Part<PlayerControlRom10>(room);
        rope.enabled = false;
        // offset 1 is the side step each tap makes.
        rope.offset = 1;
        Frames(0.1f);
        Enter(entry);
        // The entry jumps the player at 5 on x and counts the room, read here from the singleton.
        Assert.Equal(("JUMP", 5f, 2), (Animation, Body.velocity.x, GameInfoManager._instance.romnum));
        Frames(0.1f);
        Enter(line);
        // Catching the line parents the roll to the player and sets gravity to 0 with a steady -2
        // slide.
        Assert.Same(Player.transform, line.roll.transform.parent);
        Assert.Equal((0f, -2f), (Body.gravityScale, Body.velocity.y));
        float x = Player.transform.position.x;
        // Each tap moves the player by the offset and flips localScale.x. The first tap gives x-1
        // and -1; the second gives x and 1 again.
        Run("key Return");
        Assert.Equal((x - 1, -1f), (Player.transform.position.x, Player.transform.localScale.x));
        Run("key Return");
        Assert.Equal((x, 1f), (Player.transform.position.x, Player.transform.localScale.x));

        var end = Part<LineEndTriggerRom10>(room, "end");
        (end.rom10, end.R10, end.roll) = (Rom(room), room, line.roll);
        Frames(0.1f);
        Enter(end);
        Assert.False(rope.enabled);
        // The end hands the player back at (4, 1) with a gravity of 2 and returns the roll under
        // rom.
        Assert.Equal((4f, 1f, 2f), (Body.velocity.x, Body.velocity.y, Body.gravityScale));
        Assert.Same(Rom(room).transform, line.roll.transform.parent);
    }

    [Fact]
    public void Rom11LineDivesOnTheKeyUnderTheShootingFlowers()
    {
        Run();
        Land();
        var room = Room("11");
        var end = Part<EndTriggerRom11>(room, "Trigger_Rom11_3");
        (end.rom11, end.R11) = (Rom(room), room);
        var line = Part<LineTriggerEnterRom11>(room, "line");
        line.rom11 = Rom(room);
        line.jam = Prefab<JlsMove>("jam");
        var dive = Part<PlayerControlRom11>(room);
        dive.enabled = false;
        // tmin and tmax are both 0.5, which fixes the flower's delay. The flower is placed at
        // local x -3.
        var flower = Part<FlowerAtack>(room, "flower");
        (flower.tmin, flower.tmax, flower.rom11) = (0.5f, 0.5f, Rom(room));
        flower.Shell = Prefab<ShellMove>("shell");
        flower.transform.localPosition = new Vector3(-3, 0, 0);
        Frames(0.1f);
        // The jump into the room has stopped the running.
        Player.GetComponent<PlayerMove>().enabled = false;
        Enter(line);
        Assert.True(dive.enabled);
        // Catching the line sets a steady dive of -1.3.
        Assert.Equal(-1.3f, Body.velocity.y);
        // A tap speeds the dive to -3; within 0.05 s it is back to -1.3, and a jam clone sits
        // about 0.5 above the player.
        Run("key Return");
        Assert.Equal(-3, Body.velocity.y);
        Run("wait 0.05");
        Assert.Equal(-1.3f, Body.velocity.y);
        var jam = GameObject.Find("jam(Clone)");
        Assert.Equal(Player.transform.position.y + 0.5f, jam.transform.position.y, 1);

        Frames(0.5f);
        // The flower is attacking by 0.6 s, and by 1.3 s a shell has been spawned that then moves
        // toward +x.
        Assert.Equal("ATTACK", flower.GetComponent<SkeletonAnimation>().AnimationName);
        Frames(0.7f);
        var shell = GameObject.Find("shell(Clone)");
        float sx = shell.transform.position.x;
        Frames(0.2f);
        Assert.True(shell.transform.position.x > sx);

        Enter(end);
        Frames(0.1f);
        // The end removes the jam, turns off the dive and puts gravity back to 2.
        Assert.Null(GameObject.Find("jam(Clone)"));
        Assert.False(dive.enabled);
        Assert.Equal(2, Body.gravityScale);
    }

    [Fact]
    public void Level3WingFlapsOnEachTapAndFliesOffAtTheExit()
    {
        var info = Run();
        Land();
        var room = Room("2");
        var wing = Part<WingEnter>(room, "enter");
        wing.Level3 = Rom(room);
        var flap = Part<PlayerControlLevel3>(room);
        flap.enabled = false;
        var more = Part<TriggerEnterLevel3>(room, "more");
        // The "more" trigger spawns this Level3 asset, found afterwards as "Level3(Clone)".
        more.nextlevel = Engine.Asset("Level3");
        Frames(0.1f);
        Enter(wing);
        Assert.True(flap.enabled);
        Assert.Same(Player.transform, wing.wing.transform.parent);
        Frames(0.5f);
        // Half a second after entering, the player is falling.
        Assert.True(Body.velocity.y < 0);
        Run("key Return");
        // A tap sets y velocity to 3; the sum adds back one 1/60-second frame of gravity at scale
        // 1.
        Assert.Equal(3, Body.velocity.y + 9.81f / 60, 3);
        Enter(more);
        Assert.NotNull(GameObject.Find("Level3(Clone)"));

        var exit = Part<TriggerLeftLevel3>(room, "exit");
        (exit.level3, exit.wing, exit.R2) = (Rom(room), wing.wing, room);
        Frames(0.1f);
        Enter(exit);
        Assert.False(flap.enabled);
        // Three seconds after the exit the wing has been destroyed; == gives Unity's
        // destroyed-object equality.
        Frames(3);
        Assert.True(wing.wing == null);
    }

    [Fact]
    public void Rom0ExitGivesRunningBackAfterTheLanding()
    {
        Run();
        // The player stands at y 3, level with the exit placed below.
        Land(3);
        var room = Room("0");
        var exit = Part<TriggerLeftRom0>(room, "exit");
        (exit.rom0, exit.R0) = (Rom(room), room);
        exit.transform.position = new Vector3(0, 3, 0);
        // Running is off, so the test can show the exit restoring it only after a landing.
        Player.GetComponent<PlayerMove>().enabled = false;
        Frames(0.1f);
        Enter(exit);
        Assert.True(room.GetComponent<DestoryItself>().isdes);
        Frames(0.1f);
        // The exit marks the room, yet running stays off until Land(1) and one more frame.
        Assert.False(Player.GetComponent<PlayerMove>().enabled);
        Land(1);
        Frames(0.1f);
        Assert.True(Player.GetComponent<PlayerMove>().enabled);
        Assert.Equal("RUN", Animation);
    }
}

/// <summary>The rooms' side parts: hazards on the car's road, the cask room's doors, and the
/// exits that hand the player back.</summary>
public class RoomPartTests : RunTests
{
    [Fact]
    public void Rom3RoadLowersGravityTossesTheCarOnAHazardAndEndsTheJumps()
    {
        // There is no Land here: every contact below comes from the car's wheel.
        Run();
        var room = Room("3");
        var drive = Part<PlayerControlRom3>(room);
        var wheel = room.transform.Find("rom/car/whell").gameObject;
        wheel.tag = "whell";
        var slope = Part<UpGravityDown>(room, "slope");
        var hazard = Part<SadRomdem>(room, "hazard");
        // All four rom fields point at the room's rom.
        var end = Part<TriggerLeftRom31>(room, "end");
        (slope.rom3, hazard.rom3, end.rom3, end.Rom3) = (Rom(room), Rom(room), Rom(room), Rom(room));
        Frames(0.1f);
        Enter(slope, wheel);
        // The slope gives the car a gravity of 0.5, speed 5 and isup, and removes itself within
        // 0.05 s.
        Assert.Equal((0.5f, 5f, true), (drive.car.GetComponent<Rigidbody2D>().gravityScale, drive.speed, drive.isup));
        Frames(0.05f);
        Assert.Null(GameObject.Find("slope"));

        Enter(end, wheel);
        // The end stops the jumps and switches off the rom's box collider.
        Assert.False(drive.isjump || Rom(room).GetComponent<BoxCollider2D>().enabled);
        Enter(hazard, wheel);
        // The hazard turns off the drive and its own collider, tilts the car to 36 degrees and
        // tosses it up at 4.
        Assert.False(drive.enabled || hazard.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal((36f, 4f), (drive.car.transform.eulerAngles.z, drive.car.GetComponent<Rigidbody2D>().velocity.y));
    }

    [Fact]
    public void Rom4DoorSpawnsTheNextRoomSizesThePetAndTheCameraFollows()
    {
        var info = Run();
        Land();
        // With the "RG" skeleton, entering the cask room scales the player to 0.65 on x.
        Skeleton("RG");
        var room = Room("4");
        var door = Part<TriggerEnterRom4>(room, "door");
        var into = Part<EnterRom4>(room, "into");
        into.rom4 = Rom(room);
        var bouncing = Part<Caskmove3s>(room, "cask");
        Frames(0.1f);
        Enter(door);
        Enter(into);
        Assert.Equal((2, 0.65f), (info.romnum, Player.transform.localScale.x));
        Assert.True(Part<PlayerControlRom4>(room).enabled);
        Frames(0.2f);
        var camera = GameObject.Find("Main Camera").transform.position;
        // The camera trails the player on x by up to 0.1 and matches its y.
        Assert.InRange(Player.transform.position.x - camera.x, 0, 0.1f);
        Assert.Equal(Player.transform.position.y, camera.y);
        // Caskmove3s stays at 0 while romnum is 2; once romnum is 12 the cask is at 1.5 half a
        // second later.
        Assert.Equal(0, bouncing.transform.localPosition.y);
        info.romnum = 12;
        Frames(0.5f);
        Assert.Equal(1.5f, bouncing.transform.localPosition.y, 2);
    }

    [Fact]
    public void Rom5PictureStopsAtTheWallAndWhenThePlayerArrives()
    {
        Run();
        var room = Room("5");
        var wall = Part<TriggerLeft>(room, "wall");
        var picture = wall.picture.GetComponent<PictureMove>();
        picture.GetComponent<Rigidbody2D>().gravityScale = 0;
        picture.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        wall.picture.transform.localPosition = new Vector3(36, 2.76f, 0);
        Frames(0.2f);
        // From 36 at 5 units a second, 0.2 s would carry the picture to 37; it stands at 36.5
        // instead.
        Assert.Equal(36.5f, wall.picture.transform.localPosition.x);
        Enter(wall);
        // The player reaching the wall switches PictureMove off.
        Assert.False(picture.enabled);
    }

    [Fact]
    public void ExitsHandThePlayerBackAfterSwimmingAndTheLift()
    {
        Run();
        Land();
        var swim = Room("9");
        // exit9's rom7 field is given room 9's rom.
        var exit9 = Part<TriggerLeftRom9>(swim, "exit");
        (exit9.rom7, exit9.R9) = (Rom(swim), swim);
        var follow = Part<bgFollowRom7>(Room("7"), "bg");
        // The background starts at x -1; within 0.1 s it has been parented to the Main Camera.
        follow.bg.transform.position = new Vector3(-1, 0, 0);
        var lift = Room("8");
        var exit8 = Part<TriggerLeftRom8>(lift, "exit");
        (exit8.rom8, exit8.R8) = (Part<TriggerEnterRom8Bhome>(lift, "lift").gameObject, lift);
        Frames(0.1f);
        Assert.Same(GameObject.Find("Main Camera").transform, follow.bg.transform.parent);

        Enter(exit9);
        // Room 9's exit sets gravity to -2, and it turns to 2 within 0.6 s.
        Assert.Equal(-2, Body.gravityScale);
        Frames(0.6f);
        Assert.Equal(2, Body.gravityScale);
        Enter(exit8);
        // Room 8's exit switches the lift script off, and both exits mark their rooms for removal.
        Assert.False(exit8.rom8.GetComponent<TriggerEnterRom8Bhome>().enabled);
        Assert.True(lift.GetComponent<DestoryItself>().isdes && swim.GetComponent<DestoryItself>().isdes);
    }

    [Fact]
    public void Rom11ExitClearsTheJamAndJumpsOut()
    {
        var info = Run();
        Land();
        var room = Room("11");
        var exit = Part<TriggerEnterRom11>(room, "exit");
        // A bare object stands in for the jam; == reads it as null once the exit has destroyed it.
        var jam = exit.jam = new GameObject("jam");
        Frames(0.1f);
        Enter(exit);
        Frames(0.05f);
        Assert.True(jam == null);
        // The exit jumps the player, counts the room to 2 and starts the coins.
        Assert.Equal(("JUMP", 2), (Animation, info.romnum));
        Assert.True(exit.coins.GetComponent<CoinsMove>().enabled);
    }
}
