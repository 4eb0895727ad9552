/*
 * Drives the path demo components through keyboard and GUI input on a simulated engine. Walker
 * gives each test the same straight two-point spline, so positions and progress values can be
 * checked against a known tween. Key presses and GUI clicks are fed in between frames, and
 * GuiShown holds the labels drawn.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

public class PathDemoTests : EngineTest
{
    // A 10 m path walked at 5 m/s: a 2 s tween.
    static GameObject Walker(params System.Type[] components)
    {
        GameObject go = Go("walker", null, components);
        SWS.splineMove m = go.AddComponent<SWS.splineMove>();
        m.waypoints = new[] { Vector3.zero, new Vector3(10, 0, 0) };
        return go;
    }

    [Fact]
    public void CameraWaitsWithItsInfoBoxUntilUpResumesIt()
    {
        CameraInputDemo cam = null;
        Play(() => cam = Walker().AddComponent<CameraInputDemo>());
        Step();
        cam.ShowInformation("camera 2");
        Step();
        // The info box draws an empty label and the camera name, and the camera has not moved
        // while it shows.
        Assert.Equal(new[] { "", "camera 2" }, GuiShown);
        Assert.Equal(Vector3.zero, cam.transform.position);
        PressKey(KeyCode.UpArrow);
        Step();
        Step();
        // 0.2 m equals 5 m/s over 0.04 s, and the box is gone once walking resumes.
        Assert.Equal(0.2f, cam.transform.position.x, 3);
        Assert.Empty(GuiShown);
    }

    [Fact]
    public void ArrowsMoveWithinTheTweenAndWalkSpeedOnlyWhileMoving()
    {
        PathInputDemo demo = null;
        Animator anim = null;
        Play(() =>
        {
            demo = Walker(typeof(Animator)).AddComponent<PathInputDemo>();
            demo.speedMultiplier = 100;
            anim = demo.GetComponent<Animator>();
        });
        void Hold(KeyCode key, int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                PressKey(key);
                Step();
            }
        }
        Hold(KeyCode.RightArrow, 5);
        // Five held frames reach progress 1, half of the 2 s tween, so x is 5 and each frame adds
        // 0.2.
        Assert.Equal(1f, demo.progress, 3);
        Assert.Equal(5f, demo.transform.position.x, 3);
        Assert.Equal(5f, anim.GetFloat("Speed"));
        Step();
        // A frame with no key drops Speed to 0.
        Assert.Equal(0f, anim.GetFloat("Speed"));
        Hold(KeyCode.RightArrow, 10);
        // Ten more frames would pass 2, so progress clamps at the tween's end. Speed stays 0
        // because nothing moves.
        Assert.Equal(2f, demo.progress);
        Assert.Equal(10f, demo.transform.position.x, 3);
        Assert.Equal(0f, anim.GetFloat("Speed"));
        Hold(KeyCode.LeftArrow, 1);
        // One left frame takes 0.2 off and turns the walker round to yaw 180.
        Assert.Equal(1.8f, demo.progress, 3);
        Assert.Equal(5f, anim.GetFloat("Speed"));
        Assert.Equal(180f, demo.transform.localEulerAngles.y, 1);
        Hold(KeyCode.LeftArrow, 10);
        Assert.Equal(0f, demo.progress);
        Assert.Equal(0f, anim.GetFloat("Speed"));
    }

    [Fact]
    public void ShowcaseButtonsStepThroughEightScenesAndWrapAround()
    {
        // Clears the GUI's private static instance, so each run starts with none kept.
        typeof(ShowcaseGUI).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // Only the first scene has the GUI; the kept one serves the others.
        System.Action tiles = () => Go("tile", Go("Floor_Tile").transform).SetActive(false);
        Play(() =>
        {
            Add<ShowcaseGUI>("gui");
            tiles();
        });
        // Seven more scenes, eight in all, each with a hidden tile under a Floor_Tile parent.
        for (int i = 1; i < 8; i++) AddScene("s" + i, tiles);
        void Shows(string button, int index)
        {
            if (button != null) ClickGui(button);
            Step();
            Step();
            // The label is one-based, so index 7 reads "8 / 8". Going back from the first scene
            // wraps to it, and going forward from it wraps to the first.
            Assert.Contains("Scene:\n" + (index + 1) + " / 8", GuiShown);
            Assert.True(GameObject.Find("tile"));
            Assert.Single(Objects(), g => g.GetComponent<ShowcaseGUI>());
        }
        Shows(null, 0);
        Shows(">", 1);
        Shows("<", 0);
        Shows("<", 7);
        Shows(">", 0);
    }
}
