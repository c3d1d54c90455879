/*
 * Tests components that need no game scene: the API component writing a sample roles file, Spine's
 * RotateTimeline applied to a one-bone skeleton, and UIViewport sizing its camera from two corner
 * transforms. Each test builds its objects by hand and steps the engine one frame at a time where
 * a component has to run.
 */
using System.IO;
using System.Xml.Linq;
using Spine;
using UnityEngine;
using Xunit;

/// <summary>The parts that need no scene: API's sample data, the Spine timeline, the viewport.</summary>
public class StandaloneTests : GameTest
{
    [Fact]
    public void ApiWritesTheSampleRolesOnceAndLeavesAnExistingFileAlone()
    {
        new GameObject("API").AddComponent<API>();
        Engine.Frame();
        // The first run creates data2.xml with these four roles in order. The second run finds the
        // file already there and must leave its contents untouched.
        string path = Path.Combine(Application.dataPath, "data2.xml");
        var roles = XDocument.Load(path).Root.Elements();
        Assert.Equal(new[] { "发条猿", "猫中猫", "树小姐", "牛奶牛" }, System.Linq.Enumerable.Select(roles, r => (string)r.Attribute("name")));

        File.WriteAllText(path, "<objects />");
        new GameObject("API").AddComponent<API>();
        Engine.Frame();
        Assert.Equal("<objects />", File.ReadAllText(path));
    }

    // Keys one second apart from firstKey: 0, then 170, then -170 degrees.
    private static (RotateTimeline, Bone, Skeleton) Timeline(float setup, float start, float firstKey = 0)
    {
        var timeline = new RotateTimeline(3);
        timeline.SetFrame(0, firstKey, 0);
        timeline.SetFrame(1, firstKey + 1, 170);
        timeline.SetFrame(2, firstKey + 2, -170);
        // The data rotation is the setup pose, while rotation is the bone's current value that
        // Apply blends from.
        var bone = new Bone { data = new BoneData { rotation = setup }, rotation = start };
        return (timeline, bone, new Skeleton { bones = new ExposedList<Bone> { Items = new[] { bone } } });
    }

    [Fact]
    public void RotateTimelineTurnsTheShortWayBetweenKeysAndHoldsTheLast()
    {
        var (timeline, bone, skeleton) = Timeline(0, 0);
        timeline.Apply(skeleton, 0, 1.5f, null, 1);
        // At 1.5 the bone is between 170 and -170. The -340 gap wraps to +20, so half of it gives
        // 170 + 10 = 180 instead of 0.
        Assert.Equal(180, bone.rotation, 3);

        timeline.Apply(skeleton, 0, 0.5f, null, 1);
        Assert.Equal(85, bone.rotation, 3);

        timeline.Apply(skeleton, 0, 5, null, 1);
        // Past the last key the timeline holds -170. From the 85 left by the previous apply, the
        // -255 gap wraps to 105, so the bone ends at 190.
        Assert.Equal(190, bone.rotation, 3);
    }

    [Fact]
    public void RotateTimelineLeavesTheBoneBeforeTheFirstKeyAndBlendsByAlpha()
    {
        var (timeline, bone, skeleton) = Timeline(10, 40, 1);
        timeline.Apply(skeleton, 0, 0.5f, null, 1);
        // Time 0.5 falls before the first key at 1, so the bone keeps its 40.
        Assert.Equal(40, bone.rotation);

        timeline.Apply(skeleton, 0, 1.5f, null, 0.5f);
        // At alpha 0.5 the bone moves halfway from 40 toward the setup 10 plus the keyed 85: 40 +
        // 55 × 0.5 = 67.5.
        Assert.Equal(40 + (10 + 85 - 40) * 0.5f, bone.rotation, 3);
    }

    [Fact]
    public void ViewportSetsItsCameraRectFromTheCornersAsTheSourceCameraSeesThem()
    {
        // The source camera sees 16 by 9 units of the 1280 by 720 screen.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().orthographicSize = 4.5f;
        var view = new GameObject("View");
        var viewport = view.AddComponent<UIViewport>();
        var camera = view.GetComponent<Camera>();
        // With sourceCamera left null, the corners are measured through the camera tagged
        // MainCamera made above.
        viewport.sourceCamera = null;
        viewport.topLeft = new GameObject("TopLeft").transform;
        viewport.bottomRight = new GameObject("BottomRight").transform;
        viewport.topLeft.position = new Vector3(-4, 2.25f, 0);
        viewport.bottomRight.position = new Vector3(0, -2.25f, 0);
        viewport.fullSize = 2;
        Engine.Frame();
        // The corners span x -4 to 0 and y -2.25 to 2.25 of a 16 by 9 view centred on 0. That
        // gives x (−4 + 8) / 16 = 0.25, width 4 / 16 = 0.25, y (−2.25 + 4.5) / 9 = 0.25 and height
        // 4.5 / 9 = 0.5.
        Assert.True(camera.rect == new Rect(0.25f, 0.25f, 0.25f, 0.5f), "rect");
        Assert.Equal(1, camera.orthographicSize, 4);

        viewport.topLeft.gameObject.SetActive(false);
        Engine.Frame();
        // Once a corner is inactive, the viewport turns its camera off.
        Assert.False(camera.enabled);
    }
}
