/*
 * Drives each machine part through the stub frame loop with fixed frame lengths and checks speeds,
 * angles, positions and sounds against hand-traced values. Run advances Time.time by whole frames,
 * so each expected number depends on the frame length as well as the total time. Part puts every
 * component on a fresh GameObject, and parts passed together share frames in the order given.
 */
using UnityEngine;
using Xunit;

public class MachineRoomTests
{
    static void Run(float seconds, float frame, params MonoBehaviour[] parts)
    {
        // The frame count is seconds divided by frame length, for example 5.25 / 0.25 = 21 and 3 /
        // 0.375 = 8; these values are exact in binary, so there is no extra frame.
        for (var i = 0; i < seconds / frame; i++) Engine.Frame(frame, parts);
    }

    static T Part<T>() where T : Component, new() => new GameObject().AddComponent<T>();

    [Fact]
    public void SteamEngineStartsThenLoops()
    {
        var engine = Part<SteamEngine>();
        var audio = engine.gameObject.AddComponent<AudioSource>();
        var animator = engine.gameObject.AddComponent<Animator>();
        engine.engineStartClip = new AudioClip { length = 3f };
        engine.engineLoopClip = new AudioClip { length = 1f };
        // Twenty-one frames leave Time.time at 5.25 s, two and a quarter seconds past the end of
        // the 3 s start clip.
        Run(5.25f, 0.25f, engine);
        // 9 frames on the start clip: 0.1 + 9 x 0.0007.
        Assert.True(audio.isPlaying);
        Assert.Equal(0.1063f, animator.GetFloat("speed"), 5);
    }

    [Fact]
    public void BoilerHissesAfterTwoSecondsThenEveryTwenty()
    {
        var boiler = Part<Boiler>();
        var audio = boiler.gameObject.AddComponent<AudioSource>();
        boiler.steam = new AudioClip { length = 1f };
        var playing = "";
        for (var frame = 1; frame <= 92; frame++)
        {
            Engine.Frame(0.25f, boiler);
            // A 1 s clip at 0.25 s frames stays playing for four frames, so each hiss shows up as
            // four consecutive frame numbers.
            if (audio.isPlaying) playing += frame + " ";
        }
        // Frame 1 starts it; 2 s on is frame 9, 22 s on frame 89.
        Assert.Equal("9 10 11 12 89 90 91 92 ", playing);
    }

    [Fact]
    public void RadialPartsSpinUpToTheirCap()
    {
        var wheel = Part<MachineRadialMotion>();
        var gear = Part<MachineRadialMotion>();
        var stopped = Part<MachineRadialMotion>();
        wheel.isConnectedToEngine = stopped.isConnectedToEngine = stopped.isMachine = gear.reverse = true;
        stopped.isRunning = false;
        wheel.maxSpeed = 50f;
        wheel.direction = gear.direction = new Vector3(0f, 0f, 1f);
        gear.connectedPart = wheel.gameObject;
        gear.shift = 2f;
        // Four frames of 0.25 s give the wheel (25 + 50 + 50 + 50) × 0.25 = 43.75 degrees and the
        // gear (50 + 100 + 100 + 100) × 0.25 = 87.5 degrees.
        Run(1f, 0.25f, wheel, gear, stopped);
        // The wheel gains 25 a frame to 50; the gear gains 50 and is held to twice the wheel.
        Assert.Equal(-43.75f, wheel.transform.eulerAngles.z);
        Assert.Equal(87.5f, gear.transform.eulerAngles.z);
        Assert.Equal(0f, stopped.currentSpeed);
    }

    [Fact]
    public void PistonTravelsFromMinToMaxAndBackWhileItsWheelRuns()
    {
        var piston = Part<MachineLinearMotion>();
        var idle = Part<MachineLinearMotion>();
        piston.radialMotion = Part<MachineRadialMotion>();
        idle.radialMotion = Part<MachineRadialMotion>();
        idle.radialMotion.isRunning = false;
        // The assertions treat min and max as offsets from this starting x of 1: 1 + 2 gives 3
        // after the first eight frames, and 1 - 1 gives 0 after the next eight.
        piston.transform.position = new Vector3(1f, 0f, 0f);
        piston.min = idle.min = new Vector3(-1f, 0f, 0f);
        piston.max = new Vector3(2f, 0f, 0f);
        Run(3f, 0.375f, piston, idle);
        Assert.Equal(3f, piston.transform.position.x);
        Run(3f, 0.375f, piston, idle);
        Assert.Equal(0f, piston.transform.position.x);
        // The idle piston's wheel is not running, so it stays at its starting x of 0 rather than
        // reaching its min.
        Assert.Equal(0f, idle.transform.position.x);
    }
}
