// The start: plays MelonLoader's part and, from commands on standard input, the game's.
using System;
using System.Reflection;
using BoneLib;
using BoneLib.BoneMenu;
using HarmonyLib;
using MelonLoader;
using SharpDX.DirectInput;
using SLZ.Marrow.Input;
using SLZ.Marrow.Utilities;
using SLZ.Rig;
using SLZ.Vehicle;
using UnityEngine;

// The mod's assembly is found by name; its assembly-level MelonInfo attribute gives the name,
// version, author and the mod type to create.
Assembly assembly = Assembly.Load("BoneWheel");
MelonInfoAttribute info = assembly.GetCustomAttribute<MelonInfoAttribute>();
Console.WriteLine($"{info.Name} {info.Version} by {info.Author}");
MelonMod mod = (MelonMod)Activator.CreateInstance(info.SystemType);
// Patches go in before the mod starts, so the mod and the loop below run through them from the
// first call on.
new Harmony(info.Name).PatchAll(assembly);
XRController controller = new XRController();
MarrowGame.xr = new XRApi { RightController = controller };
Player.rigManager = new RigManager();
Atv atv = new Atv { driverSeat = new Seat(), steeringWheel = new Component() };
mod.OnInitializeMelon();

DeviceInstance wheel = null;
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] a = line.Split(' ');
    switch (a[0])
    {
        case "wheel":
            // One device is made on the first wheel command and kept. Later wheel commands only
            // change its axes: "wheel 65535 0 65535" sets X and RotationZ to 65535 and Y to 0.
            if (wheel == null) DirectInput.Devices.Add(wheel = new DeviceInstance { InstanceGuid = Guid.NewGuid() });
            wheel.X = int.Parse(a[1]); wheel.Y = int.Parse(a[2]); wheel.RotationZ = int.Parse(a[3]);
            break;
        case "seat":
            // Each seat command flips sitting. A null seat counts as false, so the first command
            // seats the player in the driver seat and the next one stands up.
            bool seated = !Player.rigManager.activeSeat;
            atv.driverSeat.seatState = seated ? Seat.SeatState.Occupied : Seat.SeatState.Empty;
            Player.rigManager.activeSeat = seated ? atv.driverSeat : null;
            break;
        case "stick":
            controller.Joystick2DAxis = new Vector2(float.Parse(a[1]), float.Parse(a[2]));
            break;
        case "menu":
            // Cutting off the five-character "menu " keeps the spaces in names. "menu Max Wheel
            // Angle=90" gives "Max Wheel Angle" and "90", and a name with no '=' passes null.
            string[] choice = line.Substring(5).Split('=');
            MenuManager.Elements[choice[0]](choice.Length > 1 ? choice[1] : null);
            break;
        case "frame":
            // Runs n frames, 1 by default. "frame 0" runs none but still prints the state, and an
            // exception ends only its own frame.
            for (int n = a.Length > 1 ? int.Parse(a[1]) : 1; n-- > 0;)
                try { mod.OnUpdate(); atv.Update(); }
                catch (Exception e) { Console.WriteLine($"{e.GetType().Name}: {e.Message}"); }
            Console.WriteLine($"wheel: {(BoneWheel.BoneWheel.wheel == null ? "none" : "held")}, steering: {atv.steeringWheel.gameObject.transform.localRotation.eulerAngles.y}, joystick: {controller.Joystick2DAxis.y}");
            break;
    }
}
