/*
 * Builds a BoneMenu category whose settings write into the shared static Settings dictionary, and
 * connects a DirectInput driving device as the static Joystick that the Harmony patches read.
 * While enabled and no wheel is held, OnUpdate retries device discovery periodically, and
 * ReloadWheel does the same on demand. Each enumerated driving device replaces the previous one,
 * so the last one found ends up in wheel.
 */
using BoneLib;
using BoneLib.BoneMenu.Elements;
using MelonLoader;
using SharpDX.DirectInput;
using System.Collections.Generic;
using UnityEngine;

namespace BoneWheel
{
    /// <summary>
    ///     A MelonMod that runs on initialization.
    /// </summary>
    public class BoneWheel : MelonMod
    {
        #region Melon Mod Overrides
        /// <summary>
        /// Frame counter that throttles device discovery in OnUpdate.
        /// </summary>
        private int frames = 0;
        internal static MenuCategory category;
        internal static SubPanelElement settings;

        public override void OnInitializeMelon()
        {
            category = BoneLib.BoneMenu.MenuManager.CreateCategory("BoneWheel", new Color(0, 0xEE / 255f, 1));
            settings = category.CreateSubPanel("Settings", new Color(1, 0x9B / 255f, 0));

            settings.CreateBoolElement("Enabled", Color.white, true, (value) => { Settings["Enabled"] = value; });
            
            // Slider from 0 to 900 in steps of 5, starting at 45; the callback stores the degrees
            // that the Atv patch scales the steering input by.
            IntElement ie_maxWheelAngle = settings.CreateIntElement("Max Wheel Angle", Color.white, 45, 5, 0, 900, (value) => { Settings["MaxWheelAngle"] = value; });
            // The slider only moves in steps of 5, so this button reaches the values in between.
            settings.CreateFunctionElement("Wheel Angle +1", Color.white, () => { ie_maxWheelAngle.SetValue(ie_maxWheelAngle.GetValue() + 1); });

            settings.CreateFunctionElement("Reload Wheel", Color.yellow, () => ReloadWheel());
            settings.CreateFunctionElement("(!) Dispose Wheel", Color.red, () => DisposeWheel());
            settings.CreateFunctionElement("^ Disables Wheel Setup Functionality", Color.red, () => {});
        }

        public override void OnUpdate()
        {
            if ((bool)Settings["Enabled"] && wheel == null)
            {
                frames++;
                // Discovery runs on the 31st frame, then the counter restarts.
                if (frames > 30)
                {
                    foreach (DeviceInstance device in input.GetDevices(DeviceType.Driving, DeviceEnumerationFlags.AllDevices))
                    {
                        DisposeWheel();
                        wheel = new Joystick(input, device.InstanceGuid);
                        wheel.Acquire();
                        wheel.Poll();
                    }
                    frames = 0;
                }
            }
        }

        #endregion

        #region Static Variables

        private static DirectInput input = new DirectInput();
        public static Joystick wheel = null;
        /// <summary>
        /// Values are boxed, and readers cast them straight back to bool or int, so each key and
        /// its type must stay as seeded here.
        /// </summary>
        internal static Dictionary<string, object> Settings = new Dictionary<string, object>()
        {
            { "Enabled", true },
            { "MaxWheelAngle", 45 }
        };

        #endregion Static Variables

        #region Static Methods

        public static void DisposeWheel()
        {
            // The disposed object stays in wheel, so OnUpdate's null check fails and automatic
            // discovery stops until ReloadWheel finds a device.
            wheel?.Dispose();
        }

        /// <summary>
        ///     Dispose the old variable and storing a new instance of it under the SAME variable name.
        /// </summary>
        public static void ReloadWheel()
        {
            DisposeWheel();

            foreach (DeviceInstance device in input.GetDevices(DeviceType.Driving, DeviceEnumerationFlags.AllDevices))
            {
                DisposeWheel();
                wheel = new Joystick(input, device.InstanceGuid);
                wheel.Acquire();
                wheel.Poll();
            }
        }

        #endregion
    }
}
