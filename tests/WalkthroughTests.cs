/*
 * Plays the walkthrough scene frame by frame and checks, with xUnit, what each key step does to
 * visibility, transforms and cameras. Each test builds its own scene, which resets the static loop
 * and its clock, then runs frames through Play. With the stub's 1/60 s frames, expected values are
 * frame counts over 60, and the order of frames within a test matters, since each frame carries on
 * from the last.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, as the engine's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every RunFrame here is one 1/60 s frame; Press holds its key only for that frame, so each loop
/// turn is a separate press.
/// </summary>
static class Play
{
    public static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
        {
            PlayerLoop.RunFrame();
        }
    }

    public static void Press(KeyCode key, int times)
    {
        for (int press = 0; press < times; press++)
        {
            PlayerLoop.RunFrame(key);
        }
    }

    /// <summary>
    /// Relies on the Renderer that WalkthroughScene.Add gives each object; without one,
    /// GetComponent gives null and this throws.
    /// </summary>
    public static bool Shown(GameObject gameObject) => gameObject.GetComponent<Renderer>().enabled;
}

public class SwitchAndFanTests
{
    [Fact]
    public void E_FlipsTheFirstSwitchHidesTheFirstArrowStopsTheFanAndShowsTheTableArrow()
    {
        var scene = WalkthroughScene.Build();
        var rotateSwitch = scene["RotateSwitch"].transform;
        // One keyless frame first: the loop calls Awake and Start only in the first frame after a
        // component is added, so they have run before these checks.
        PlayerLoop.RunFrame();
        Assert.True(Play.Shown(scene["FirstArrow"]));
        Assert.False(Play.Shown(scene["TableArrowsSwitch"]));
        float fanAngle = scene["Fan"].transform.eulerAngles.z;

        PlayerLoop.RunFrame(KeyCode.E);
        // The E frame counts too, so the switch is checked 90 frames, 1.5 s, after the press.
        Play.Frames(89);
        Assert.Equal(90f, rotateSwitch.eulerAngles.x, 0.01f);
        Play.Frames(10);
        Assert.Equal(91f, rotateSwitch.eulerAngles.x, 0.01f);
        Assert.False(Play.Shown(scene["FirstArrow"]));
        Assert.Equal(fanAngle, scene["Fan"].transform.eulerAngles.z);
        Assert.True(Play.Shown(scene["TableArrowsSwitch"]));

        PlayerLoop.RunFrame(KeyCode.E);
        Play.Frames(100);
        Assert.Equal(0f, rotateSwitch.eulerAngles.x, 0.01f);
    }

    [Fact]
    public void Fan_SpinsFanSpeedDegreesASecondWhileOn_AndETogglesIt()
    {
        var scene = WalkthroughScene.Build();
        var fan = scene["Fan"].transform;
        // Build sets fanSpeed to 90, so these 60 frames, one second, are expected to turn the fan
        // 90 degrees.
        Play.Frames(60);
        Assert.Equal(90f, fan.eulerAngles.z, 0.01f);

        PlayerLoop.RunFrame(KeyCode.E);
        // The E frame plus 59 is another second, in which the stopped fan must not turn; after the
        // second E the same second adds 90.
        Play.Frames(59);
        Assert.Equal(90f, fan.eulerAngles.z, 0.01f);

        PlayerLoop.RunFrame(KeyCode.E);
        Play.Frames(59);
        Assert.Equal(180f, fan.eulerAngles.z, 0.01f);
    }

    [Fact]
    public void F11_SavesNumberedScreenshots()
    {
        // File.Delete on a missing file does nothing, so this only clears files left in the
        // working folder by earlier runs.
        File.Delete("picture0.png");
        File.Delete("picture1.png");
        WalkthroughScene.Build();

        PlayerLoop.RunFrame(KeyCode.F11);
        Assert.True(File.Exists("picture0.png"));
        Assert.False(File.Exists("picture1.png"));
        PlayerLoop.RunFrame(KeyCode.F11);
        Assert.True(File.Exists("picture1.png"));
    }
}

public class TableAndPanelTests
{
    [Fact]
    public void T_RaisesTheTableSwitchFromTheTenthPress()
    {
        var scene = WalkthroughScene.Build();
        var tableSwitch = scene["TableSwitch"];
        // Build sets reqPressTime to 10, so nine presses must leave the switch hidden and unmoved.
        Play.Press(KeyCode.T, 9);
        Assert.False(Play.Shown(tableSwitch));
        Assert.Equal(0f, tableSwitch.transform.position.y);

        PlayerLoop.RunFrame(KeyCode.T);
        Assert.True(Play.Shown(tableSwitch));
        Play.Frames(50);
        Assert.Equal(37 / 60f, tableSwitch.transform.position.y, 0.0001f);
    }

    [Fact]
    public void Z_TiltsTheControlPanelsApartFromTheSixthPress()
    {
        var scene = WalkthroughScene.Build();
        var controlPanel = scene["ControlPanel"].transform;
        var controlPanel2 = scene["ControlPanel2"].GetComponent<ControlPanel2>();
        // reqPressTime is 6 here; the sixth press finishes the step and, 130 frames later, the
        // panels are expected to be tilted by equal and opposite angles.
        Play.Press(KeyCode.Z, 5);
        Assert.Equal(0f, controlPanel.eulerAngles.x);
        Assert.Equal(0f, controlPanel2.transform.eulerAngles.x);
        Assert.False(controlPanel2.isStepFinished);

        PlayerLoop.RunFrame(KeyCode.Z);
        Assert.True(controlPanel2.isStepFinished);
        Play.Frames(130);
        Assert.Equal(-121f, controlPanel.eulerAngles.x, 0.01f);
        Assert.Equal(121f, controlPanel2.transform.eulerAngles.x, 0.01f);
    }
}

public class CoversChainAndKeysTests
{
    [Fact]
    public void X_ShowsTheFanCoversAndSlidesThemApart()
    {
        var scene = WalkthroughScene.Build();
        PlayerLoop.RunFrame();
        Assert.False(Play.Shown(scene["FanCovers"]));
        Assert.False(Play.Shown(scene["FanCovers2"]));

        PlayerLoop.RunFrame(KeyCode.X);
        Play.Frames(130);
        Assert.True(Play.Shown(scene["FanCovers"]));
        Assert.True(Play.Shown(scene["FanCovers2"]));
        // The two covers are expected to slide the same distance in opposite directions along z.
        Assert.Equal(121 / 60f, scene["FanCovers"].transform.position.z, 0.0001f);
        Assert.Equal(-121 / 60f, scene["FanCovers2"].transform.position.z, 0.0001f);
    }

    [Fact]
    public void C_BringsInTheChainAndTheLockpick()
    {
        var scene = WalkthroughScene.Build();
        PlayerLoop.RunFrame();
        Assert.False(Play.Shown(scene["Chain"]));
        Assert.False(Play.Shown(scene["Lockpick"]));

        PlayerLoop.RunFrame(KeyCode.C);
        Play.Frames(60);
        Assert.True(Play.Shown(scene["Chain"]));
        Assert.True(Play.Shown(scene["Lockpick"]));
        Assert.Equal(-46 / 60f, scene["Chain"].transform.position.y, 0.0001f);
        Assert.Equal(-46 / 60f, scene["Lockpick"].transform.position.z, 0.0001f);
    }

    [Fact]
    public void V_BringsInTheKeysAndHandsTheViewToTheMainCamera()
    {
        var scene = WalkthroughScene.Build();
        // Key takes one V and Key2 two, matching the reqPressTime values of 1 and 2 set in Build.
        PlayerLoop.RunFrame(KeyCode.V);
        Assert.True(Play.Shown(scene["Key"]));
        Assert.False(Play.Shown(scene["Key2"]));

        PlayerLoop.RunFrame(KeyCode.V);
        Assert.True(Play.Shown(scene["Key2"]));
        Play.Frames(130);
        Assert.Equal(-121 / 60f, scene["Key"].transform.position.x, 0.0001f);
        Assert.Equal(9 / 60f, scene["Key2"].transform.position.y, 0.0001f);
        Assert.False(scene.firstPersonCamera.enabled);
        Assert.True(scene.mainCamera.enabled);
    }

    [Fact]
    public void Key2_KeepsTheCameraUntilOneSecondAfterTheSecondV()
    {
        var scene = WalkthroughScene.Build();
        Play.Press(KeyCode.V, 2);
        // The second V falls at 2/60 s; after these 59 frames the clock reads 61/60 s, one frame
        // before a second has passed, so the view must still be first person.
        Play.Frames(59);
        Assert.True(scene.firstPersonCamera.enabled);
        Assert.False(scene.mainCamera.enabled);

        // Two frames rather than one leave a frame's margin for float error in the summed clock.
        Play.Frames(2);
        Assert.True(scene.mainCamera.enabled);
    }
}

public class ArrowTests
{
    // Over one period a shown arrow runs from its start (the origin here) to its start plus movementVector.
    private static void AssertBobs(GameObject arrow, Vector3 movementVector, int framesPerPeriod)
    {
        var heights = Enumerable.Range(0, framesPerPeriod).Select(_ =>
        {
            PlayerLoop.RunFrame();
            var position = arrow.transform.position;
            // Divides by movementVector.y, which must not be zero: with (10, 10, 10) x and z must
            // equal y each frame, and with (0, 1, 0) they must stay 0.
            Assert.Equal(position.y * movementVector.x / movementVector.y, position.x, 0.001f);
            Assert.Equal(position.y * movementVector.z / movementVector.y, position.z, 0.001f);
            return position.y;
        }).ToList();
        Assert.Equal(0f, heights.Min(), 0.01f);
        Assert.Equal(movementVector.y, heights.Max(), 0.01f);
    }

    // The last of the presses hides the arrow that is shown and shows the next one.
    private static void AssertHandsOver(KeyCode key, int presses, GameObject shown, GameObject next)
    {
        Play.Press(key, presses - 1);
        Assert.True(Play.Shown(shown));
        Assert.False(Play.Shown(next));
        PlayerLoop.RunFrame(key);
        Assert.False(Play.Shown(shown));
        Assert.True(Play.Shown(next));
    }

    [Fact]
    public void Arrows_ShowTheNextStepAndBob()
    {
        var scene = WalkthroughScene.Build();
        var tenTen = new Vector3(10f, 10f, 10f);
        AssertBobs(scene["FirstArrow"], tenTen, 120);
        AssertHandsOver(KeyCode.E, 1, scene["FirstArrow"], scene["TableArrowsSwitch"]);
        AssertBobs(scene["TableArrowsSwitch"], tenTen, 120);
        // The ten T and six Z presses match the reqPressTime values that Build sets for the table
        // and panel objects.
        AssertHandsOver(KeyCode.T, 10, scene["TableArrowsSwitch"], scene["SwitchArrows"]);
        AssertBobs(scene["SwitchArrows"], tenTen, 120);
        AssertHandsOver(KeyCode.Z, 6, scene["SwitchArrows"], scene["FanArrows"]);
        AssertBobs(scene["FanArrows"], new Vector3(0f, 1f, 0f), 90);

        PlayerLoop.RunFrame(KeyCode.X);
        Assert.False(Play.Shown(scene["FanArrows"]));
    }

    [Fact]
    public void Arrow_WithPeriodAtMostEpsilon_NeitherMovesNorShows()
    {
        var scene = WalkthroughScene.Build();
        var tableArrow = scene["TableArrowsSwitch"];
        // Mathf.Epsilon is float.Epsilon in the stub, the smallest positive float; it is set
        // before any frame runs, so it is in place before the script's Awake and Start.
        typeof(TableArrowsSwitch).GetField("period", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(tableArrow.GetComponent<TableArrowsSwitch>(), Mathf.Epsilon);

        PlayerLoop.RunFrame(KeyCode.E);
        Play.Frames(30);
        Assert.False(Play.Shown(tableArrow));
        Assert.Equal(0f, tableArrow.transform.position.y);
    }

    [Fact]
    public void Arrows_HidingWinsOverShowingInOneFrame()
    {
        var scene = WalkthroughScene.Build();
        Play.Press(KeyCode.Z, 5);
        // The sixth Z and an X share one frame: the step still finishes, but FanArrows must not be
        // shown.
        PlayerLoop.RunFrame(KeyCode.Z, KeyCode.X);
        Assert.True(scene["ControlPanel2"].GetComponent<ControlPanel2>().isStepFinished);
        Assert.False(Play.Shown(scene["FanArrows"]));

        // Here the ten T presses come before the E; in that order both table arrows are expected
        // to be hidden after the E.
        Play.Press(KeyCode.T, 10);
        PlayerLoop.RunFrame(KeyCode.E);
        Assert.False(Play.Shown(scene["TableArrowsSwitch"]));
        Assert.False(Play.Shown(scene["SwitchArrows"]));
    }
}
