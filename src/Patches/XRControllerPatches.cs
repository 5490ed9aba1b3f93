using BoneLib;
using HarmonyLib;
using SLZ.Marrow.Input;
using UnityEngine;
namespace BoneWheel.Patches
{
	[HarmonyPatch(typeof(XRController))]
	internal class XRControllerPatches
	{
		[HarmonyPatch("Joystick2DAxis", MethodType.Setter)]
		[HarmonyPrefix]
		public static bool Joystick2DAxisSetterPrefix(Vector2 value)
		{
			// While seated with a live wheel, only writes carrying the marker x reach the setter; returning false
			// drops other writes, so controller input can't override the wheel.
			if (Player.rigManager.activeSeat && (bool)BoneWheel.Settings["Enabled"] && BoneWheel.wheel?.IsDisposed == false)
			{
				if(value.x == float.Epsilon) 
					return true;
				else
					return false;
			}
			else
				return true;
		}
	}
}
