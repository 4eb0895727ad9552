/*
 * Checks two quality controllers against the host's reported hardware and frame timing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QualityTests : EngineTest
{
    [Fact]
    public void AutoQualityPicksTheLevelForThisMachinesMemoryAndCores()
    {
        int mem = SystemInfo.systemMemorySize, cores = SystemInfo.processorCount;
        // Mirrors the picker's rule. For example, 4 cores with 8000 MB give 6, one core under 700
        // MB gives 0, and exactly 700 MB gives 1.
        int expected = mem == 700 || cores < 1 ? 1 : cores == 1 ? (mem < 700 ? 0 : 3) : (mem < 700 ? 3 : 6);
        QualitySettings.SetQualityLevel(1);
        Play(() => Add<AutoQualitySettings>("quality"));
        EngineHost.Step();
        Assert.Equal(expected, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void FpsLabelShowsSmoothedFrameTimeAndSlowFramesDropQuality()
    {
        Text label = null;
        Play(() => label = Go("fps", null, typeof(Text), typeof(FBCapture.FPSScript)).GetComponent<Text>());
        // At the default step the label reads 20 ms and 50 fps, and quality sits at 6.
        EngineHost.Run(3);
        Assert.Equal("20.0 ms (50 fps)", label.text);
        Assert.Equal(6, QualitySettings.GetQualityLevel());
        Time.timeScale = 3;
        EngineHost.Run(9);
        // timeScale 3 triples the frame time to 60 ms, and 1000/60 rounds to 17 fps. The slow
        // frames drop quality to 0.
        Assert.Equal("60.0 ms (17 fps)", label.text);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
    }
}
