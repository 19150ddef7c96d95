/*
 * Builds a small machine room and runs it: an engine with its own sound and animator, a boiler
 * with a steam clip, a flywheel and a reversed gear turning about z, and a piston tied to the
 * flywheel. The gear is linked to the flywheel with a shift of 2. The stub frame loop then steps
 * all five parts through 25 seconds at 30 frames a second, and the script prints a status line
 * once a second.
 */
using UnityEngine;

var engine = new GameObject().AddComponent<SteamEngine>();
var engineAudio = engine.gameObject.AddComponent<AudioSource>();
var animator = engine.gameObject.AddComponent<Animator>();
engine.engineStartClip = new AudioClip { length = 5f };
engine.engineLoopClip = new AudioClip { length = 2f };
var boiler = new GameObject().AddComponent<Boiler>();
var boilerAudio = boiler.gameObject.AddComponent<AudioSource>();
boiler.steam = new AudioClip { length = 1f };
var flywheel = new GameObject().AddComponent<MachineRadialMotion>();
var gear = new GameObject().AddComponent<MachineRadialMotion>();
flywheel.isConnectedToEngine = gear.reverse = true;
flywheel.maxSpeed = 360f;
flywheel.direction = gear.direction = new Vector3(0f, 0f, 1f);
gear.connectedPart = flywheel.gameObject;
gear.shift = 2f;
var piston = new GameObject().AddComponent<MachineLinearMotion>();
piston.radialMotion = flywheel;
piston.min = new Vector3(-1f, 0f, 0f);
piston.max = new Vector3(1f, 0f, 0f);
for (var frame = 1; frame <= 25 * 30; frame++)
{
    // The order of the parts here is the order in which Start and Update run each frame, so the
    // flywheel is updated before the gear and the piston that read it.
    Engine.Frame(1f / 30f, engine, boiler, flywheel, gear, piston);
    // Frame 15 of each 30 falls at Time.time 0.5, 1.5, 2.5 s and so on, which gives 25 lines in
    // mid-second.
    if (frame % 30 == 15)
        Console.WriteLine($"{Time.time:0.0} s  engine {animator.GetFloat("speed"):0.000} {(engineAudio.clip == engine.engineStartClip ? "start" : "loop")} boiler {(boilerAudio.isPlaying ? "hiss" : "-")} flywheel {flywheel.currentSpeed:0} {flywheel.transform.eulerAngles.z:0} gear {gear.currentSpeed:0} {gear.transform.eulerAngles.z:0} piston {piston.transform.position.x:0.00}");
}
