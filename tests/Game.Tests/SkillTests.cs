/*
 * Checks room hazards, room dressing and pet skills inside a running game. Each test starts a run,
 * takes parts out of numbered rooms, sets their fields, advances time and asserts on positions,
 * active states, the player's tag, gravity and the game state. The info object returned by Run is
 * shared state. Tests change its romnum to switch the room tier partway through a test, and they
 * read isSkill, isskill, gamestate and SLskillrevive from it. The pet under test is chosen with
 * Skeleton before any of its parts are touched.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rooms' hazards and dressing, and the pets' skills.</summary>
public class SkillTests : RunTests
{
    [Fact]
    public void BeesPatrolFlipAtTheEndsAndDoubleAtTheTopTier()
    {
        var info = Run();
        var bee = Part<BeeMove>(Room("2"), "bee");
        // Starting the bee at local x 5 with its copy off means it must turn within half a second:
        // its scale x becomes -1, it stays below 5.6, and at this tier the copy stays hidden.
        bee.transform.localPosition = new Vector3(5, 0, 0);
        bee.copy.SetActive(false);
        Frames(0.5f);
        Assert.Equal(-1, bee.transform.localScale.x);
        Assert.True(bee.transform.localPosition.x < 5.6f);
        Assert.False(bee.copy.activeInHierarchy);

        // Raising romnum to 9 and then taking a fresh bee is the top-tier case: its speed
        // magnitude must be 6 and its hidden copy must be switched back on.
        info.romnum = 9;
        var fast = Part<BeeMove>(Room("2"), "bee");
        fast.copy.SetActive(false);
        Frames(0.1f);
        Assert.Equal(6, Math.Abs(fast.speed));
        Assert.True(fast.copy.activeInHierarchy);
    }

    [Fact]
    public void PiecesShiftByTierAndBob()
    {
        var info = Run();
        info.romnum = 6;
        var piece = Part<PosRandom>(Room("2"), "piece");
        // At tier 6 a piece tagged d must turn its uppart on and settle at local x -1 or 0.
        piece.tag = "d";
        piece.uppart.SetActive(false);
        // These two npcs differ only in romnumber: after half a second the one with 1 has bobbed
        // above y 0.5, while the one with 2 stays at y 0.
        var npc = Part<NpcMove>(Room("2"), "npc");
        npc.romnumber = 1;
        var still = Part<NpcMove>(Room("2"), "npc2");
        still.romnumber = 2;
        Frames(0.1f);
        Assert.True(piece.uppart.activeInHierarchy);
        Assert.Contains(piece.transform.localPosition.x, new[] { -1f, 0f });
        Frames(0.5f);
        Assert.True(npc.transform.localPosition.y > 0.5f);
        Assert.Equal(0, still.transform.localPosition.y);
    }

    [Fact]
    public void RoomsPickOneOfTheirVariants()
    {
        Run();
        var npcs = Part<NpcRandem>(Room("2"), "npcs");
        npcs.tag = "9";
        var ground = Part<GroundRandem>(Room("3"), "ground");
        // Every variant is switched off first, so any variant that is active afterwards was chosen
        // by the component itself.
        foreach (var g in npcs.Npcs.Concat(ground.s1)) g.SetActive(false);
        Frames(0.1f);
        // With tag 9, exactly one npc ends up active, and it lies among the first four.
        Assert.Single(npcs.Npcs, n => n.activeInHierarchy);
        Assert.Contains(npcs.Npcs.Take(4), n => n.activeInHierarchy);
        Assert.Single(ground.s1, n => n.activeInHierarchy);
        Assert.False(ground.bgs.activeInHierarchy);
    }

    [Fact]
    public void BackgroundsKeepUpWithThePlayerAndCamera()
    {
        Run();
        Land();
        var bg = new GameObject("bg").AddComponent<BgMove>();
        bg.player = Player;
        var ground = Part<GroundRandem>(Room("3"), "ground");
        ground.bg.transform.position = new Vector3(-1, 0, 0);
        // With bgsetnum 100 and the bg at x -1, the ground's bg must end up parented to the main
        // camera. Separately, the BgMove must sit at x 51.2, to three decimals, with the player at
        // x 30.
        ground.bgsetnum = 100;
        Player.transform.position = new Vector3(30, 0, 0);
        Frames(0.1f);
        Assert.Equal(51.2f, bg.transform.position.x, 3);
        Assert.Same(GameObject.Find("Main Camera").transform, ground.bg.transform.parent);
    }

    [Fact]
    public void LadderHintHoldsThePlayerOnceAndIsStoredAsSeen()
    {
        var info = Run();
        Land();
        var hint = Part<Ladertips>(Room("2"), "hint");
        hint.index = 30;
        Frames(0.1f);
        // The save entry for index 30 already reads False after one frame, before the player ever
        // enters the hint.
        Assert.Equal("False", Read("30", "isfirst"));
        Enter(hint);
        Assert.True(hint.tips.activeInHierarchy);
        // While the hint is shown, the player is held with gravity 0 and PlayerMove disabled.
        // After 4.1 seconds the hint hides and gravity 2 and movement come back.
        Assert.Equal((0f, false), (Body.gravityScale, Player.GetComponent<PlayerMove>().enabled));
        Frames(4.1f);
        Assert.False(hint.tips.activeInHierarchy);
        Assert.Equal((2f, true), (Body.gravityScale, Player.GetComponent<PlayerMove>().enabled));

        var again = Part<Ladertips>(Room("2"), "hint");
        again.index = 30;
        Frames(0.1f);
        // Unity's overloaded == is true for a destroyed object, so this asserts that a second hint
        // with the same index removes itself.
        Assert.True(again == null);
    }

    private static (SkillTrigger, GameObject) SkillWheel(GameObject room)
    {
        // Returns the room's skill trigger together with its wheel, with the wheel switched off,
        // so that tests can watch it appear when the player enters.
        var trigger = Part<SkillTrigger>(room, "skill");
        trigger.skillroler.SetActive(false);
        trigger.skillroler.transform.Find("roler").GetComponent<Skillroler1>();
        return (trigger, trigger.skillroler);
    }

    [Fact]
    public void BlflWheelSetsAnAutopilotForSomeRooms()
    {
        var info = Run();
        Land();
        Skeleton("BLFL");
        var room = Room("10");
        var (trigger, wheel) = SkillWheel(room);
        var next = Part<TriggerEnterRom10>(room, "enter");
        Frames(0.1f);
        Enter(trigger);
        Assert.True(wheel.activeInHierarchy);
        // Entering the trigger shows the wheel and stops the player's movement until the spin
        // ends, about seven seconds later.
        Assert.False(Player.GetComponent<PlayerMove>().enabled);
        Frames(7);
        var roler = wheel.transform.Find("roler").GetComponent<Skillroler1>();
        Assert.InRange(roler.gorom, 1, 3);
        // This is the lowercase tag, unlike the capitalised Player that the FLKBB test expects
        // once its wheel is done.
        Assert.Equal("player", Player.tag);
        Assert.True(info.isSkill && Player.GetComponent<PlayerMove>().enabled);

        Enter(next);
        // The enter part sets the autopilot directly: gravity 0 and a velocity of 0.5 across and
        // -7 down, and it also fills the door's enter.
        Assert.Equal((0f, 0.5f, -7f), (Body.gravityScale, Body.velocity.x, Body.velocity.y));
        Assert.NotNull(next.door.enter);

        // Switching to room tier 4 must clear isSkill and hide the wheel.
        info.romnum = 4;
        Frames(0.1f);
        Assert.False(info.isSkill || wheel.activeInHierarchy);
    }

    [Fact]
    public void FlkbbWheelShrinksThePlayer()
    {
        Run();
        Land();
        Skeleton("FLKBB");
        var (trigger, wheel) = SkillWheel(Room("2"));
        Frames(0.1f);
        Enter(trigger);
        Frames(7);
        int gorom = wheel.transform.Find("roler").GetComponent<Skillroler1>().gorom;
        // The wheel's result maps to a scale: gorom 1, 2 and 3 give 0.8, 0.65 and 0.5. For
        // example, gorom 2 picks index 1 and gives 0.65.
        Assert.Equal(new[] { 0.8f, 0.65f, 0.5f }[gorom - 1], Player.transform.localScale.x);
        Assert.False(wheel.activeInHierarchy);
        Assert.Equal("Player", Player.tag);
    }

    [Fact]
    public void DswnShieldTakesOneHit()
    {
        var info = Run();
        Land();
        Skeleton("DSWN");
        Enter(Part<SkillTrigger>(Room("2"), "skill"));
        // The DSWN skill shows the player's child named defs as its shield.
        Assert.True(Player.transform.Find("defs").gameObject.activeInHierarchy);
        var first = Obstacle();
        var second = Obstacle();
        Frames(0.1f);
        Enter(first);
        // The first hit is absorbed: the player is placed at (50, 2.5) and isskill, a separate
        // field from isSkill, drops to false.
        Assert.Equal((50f, 2.5f), (Player.transform.position.x, Player.transform.position.y));
        Assert.False(info.isskill);
        Frames(2.1f);
        Assert.Equal(GameState.Playing, info.gamestate);
        Enter(second);
        // With the shield used up, the second obstacle sends the game to Revive.
        Assert.Equal(GameState.Revive, info.gamestate);
    }

    [Fact]
    public void SlReviveWheelDecidesBetweenRespawnAndDeath()
    {
        var info = Run();
        Land();
        Skeleton("SL");
        var hit = Obstacle();
        Frames(0.1f);
        Enter(hit);
        Assert.Equal(GameState.Slskill, info.gamestate);
        // The SL wheel is a spawned clone that exists only while the game is in Slskill.
        Assert.NotNull(GameObject.Find("SRroler(Clone)"));
        Frames(6);
        Assert.Null(GameObject.Find("SRroler(Clone)"));
        // The wheel's outcome is not fixed, so each branch checks the result that SLskillrevive
        // reports.
        if (info.SLskillrevive)
        {
            Assert.Equal(GameState.Playing, info.gamestate);
            Assert.Equal(50, Player.transform.position.x);
        }
        else
        {
            Assert.Equal(GameState.Revive, info.gamestate);
            Assert.True(info.Reviveui.activeInHierarchy);
        }
    }

    [Fact]
    public void PetsPassTheObstaclesTheyAreImmuneTo()
    {
        var info = Run();
        Land();
        // Each entry pairs a skill component type, the pet it belongs to and the obstacle tag it
        // guards. With that pet chosen, the component switches the obstacle off, so entering it
        // keeps the game Playing.
        foreach (var (skill, pet, tag) in new[]
                 {
                     (typeof(RoleSkill), "GKT", "1"), (typeof(RoleSkillRom4), "CCXRZ", "4"), (typeof(RoleSkillRom7), "SRS", "7"),
                     (typeof(RoleSkillRom8), "XXF", "8"), (typeof(RoleSkillRom11), "HCXS", "11"),
                 })
        {
            Skeleton(pet);
            var hit = Obstacle(tag);
            hit.gameObject.AddComponent(skill);
            Frames(0.1f);
            Assert.False(hit.enabled);
            Enter(hit);
            Frames(0.1f);
            Assert.Equal(GameState.Playing, info.gamestate);
        }

        // FTY is the counter-case: the guard switches itself off instead, the obstacle stays live,
        // and hitting it leads to Revive.
        Skeleton("FTY");
        var plain = Obstacle("1");
        var guard = plain.gameObject.AddComponent<RoleSkill>();
        Frames(0.1f);
        Assert.True(plain.enabled);
        Assert.False(guard.enabled);
        Enter(plain);
        Assert.Equal(GameState.Revive, info.gamestate);
    }

    [Fact]
    public void AnimationEventsSpawnTextAndRemoveTheirObject()
    {
        Run();
        var owner = new GameObject("effect").AddComponent<animationEvent>();
        owner.transform.position = new Vector3(3, 1, 0);
        owner.text = Engine.Asset("text");
        // SendMessage calls the methods by name, the way an animation event would.
        owner.gameObject.SendMessage("instateother");
        // With the owner at y 1, the spawned text clone sits at y 2.
        Assert.Equal(2, GameObject.Find("text(Clone)").transform.position.y);
        owner.gameObject.SendMessage("Desitself");
        // Unity destroys objects at the end of a frame, so a frame must pass before the object can
        // no longer be found.
        Frames(0.05f);
        Assert.Null(GameObject.Find("effect"));
    }
}
