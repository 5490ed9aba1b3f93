/*
 * After each Atv Update, while enabled, the wheel is live and the driver seat is occupied, turns
 * the steering model by the device's X axis and writes a throttle value to the right controller
 * stick.
 */
using HarmonyLib;
using SharpDX.DirectInput;
using SLZ.Marrow.Input;
using SLZ.Marrow.Utilities;
using SLZ.Vehicle;
using System;
using UnityEngine;

namespace BoneWheel.Patches
{
    [HarmonyPatch(typeof(Atv))]
    internal class AtvPatches
    { 
        private static XRApi xr = MarrowGame.xr;

        [HarmonyPatch("Update")]
        [HarmonyPostfix]
        public static void Postfix(Atv __instance)
        {
            if (!(bool)BoneWheel.Settings["Enabled"]) return;

            if (xr == null && MarrowGame.xr != null)
                xr = MarrowGame.xr;
            
            if (BoneWheel.wheel?.IsDisposed == false && __instance.driverSeat.seatState == Seat.SeatState.Occupied)
            {
                Quaternion l = __instance.steeringWheel.gameObject.transform.localRotation;

                __instance.steeringWheel.gameObject.transform.localRotation = Quaternion.Euler
                (
                    l.eulerAngles.x,
                    (BoneWheel.wheel.GetCurrentState().X - 32767f) / 32768f * (int)BoneWheel.Settings["MaxWheelAngle"],
                    l.eulerAngles.z
                );

                JoystickState state = BoneWheel.wheel.GetCurrentState();

                // The epsilon x marks this write for the setter prefix. For example,
                // RotationZ=65535 gives 2.5−1.5=1, so Y=0 yields 1.
                xr.RightController.Joystick2DAxis = new Vector2(float.Epsilon, (float)(-1 * (state.Y / 65535f - Math.Max(0, state.RotationZ / 65535f * 2.5 - 1.5))));
            }
        }
    }
}
