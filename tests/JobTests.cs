/*
 * Runs the example as a child process, writes the commands to its standard input and checks what
 * it prints. Output returns the raw text. Run drops the start line and keeps one short entry per
 * frame command, joined by " | ", so each expected string has one entry per frame, in order.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

// Each test runs the example, which joins the mod, in a fresh process.
public class JobTests
{
    static string Output(params string[] commands)
    {
        Process example = Process.Start(new ProcessStartInfo("dotnet", "example.dll") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardInput = true, RedirectStandardOutput = true });
        example.StandardInput.Write(string.Join("\n", commands) + "\n");
        // Closing the input makes the example's ReadLine return null, which ends its loop; without
        // it ReadToEnd would wait for ever.
        example.StandardInput.Close();
        // Reading all output before WaitForExit keeps a full output pipe from blocking the child.
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        return output;
    }

    // The lines after the start line, a frame's as "held|none steering joystick".
    static string Run(params string[] commands) => string.Join(" | ", Output(commands).Trim().Split('\n').Skip(1)
        .Select(l => l.Replace("wheel: ", "").Replace(", steering:", "").Replace(", joystick:", "")));

    [Fact]
    public void LoadsUnderBuildInfo() => Assert.StartsWith("BoneWheel 1.0.0 by Alex Doe\n", Output());

    [Fact]
    public void EnabledTogglesSearchAndSteering() => Assert.Equal("none 0 0.5 | held 45 1 | held 45 1",
        Run("wheel 65535 0 65535", "seat", "menu Enabled=false", "stick 0 0.5", "frame 31", "menu Enabled=true", "frame 31", "menu Enabled=false", "wheel 0 0 65535", "frame"));

    [Fact]
    public void MaxWheelAngleAndPlusOneHeldAt900() => Assert.Equal("held 90 1 | held 91 1 | held 900 1",
        Run("wheel 65535 0 65535", "seat", "menu Max Wheel Angle=90", "frame 31", "menu Wheel Angle +1", "frame", "menu Max Wheel Angle=899", "menu Wheel Angle +1", "menu Wheel Angle +1", "frame"));

    /// <summary>
    /// After 30 frames nothing is held and the next frame finds the wheel, so the wheel is searched
    /// for on the 31st frame; other tests use "frame 31" for this.
    /// </summary>
    [Fact]
    public void WheelFoundOnThe31stFrame() => Assert.Equal("none 0 0 | held 0 0", Run("wheel 0 0 0", "frame 30", "frame"));

    [Fact]
    public void ReloadWheelPicksUpAtOnce() => Assert.Equal("none 0 0 | held 0 0",
        Run("menu Reload Wheel", "frame 0", "wheel 0 0 0", "menu Reload Wheel", "frame 0"));

    [Fact]
    public void DisposeWheelReleasesItUntilReload() => Assert.Equal("held 0 0 | held 0 0.5 | held 45 1",
        Run("wheel 65535 0 65535", "frame 31", "menu (!) Dispose Wheel", "seat", "stick 0 0.5", "frame", "menu Reload Wheel", "frame"));

    [Fact]
    public void SeatedWheelSteers() => Assert.Equal("held -44.998627 1 | held 45 1", Run("wheel 0 0 65535", "seat", "frame 31", "wheel 65535 0 65535", "frame"));

    [Fact]
    public void SeatedPedalsDrive() => Assert.Equal("held 0 1 | held 0 -1", Run("wheel 32767 0 65535", "seat", "frame 31", "wheel 32767 65535 0", "frame"));

    [Fact]
    public void SeatedDropsControllerJoystick() => Assert.Equal("held 45 1 | held 45 1 | held 45 0.5",
        Run("wheel 65535 0 65535", "seat", "frame 31", "stick 0 0.5", "frame 0", "seat", "stick 0 0.5", "wheel 0 65535 0", "frame"));
}
