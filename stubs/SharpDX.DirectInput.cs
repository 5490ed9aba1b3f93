// Stand-in for SharpDX.DirectInput: the host plugs driving devices into DirectInput.Devices and sets their axes.
using System;
using System.Collections.Generic;

namespace SharpDX.DirectInput
{
    public enum DeviceType { Driving }
    public enum DeviceEnumerationFlags { AllDevices }

    public class DeviceInstance
    {
        public Guid InstanceGuid;
        public int X, Y, RotationZ;
    }

    public class DirectInput
    {
        public static readonly List<DeviceInstance> Devices = new List<DeviceInstance>();

        /// <summary>
        /// Type and flags are ignored and every added device is returned, unlike DirectInput, which
        /// lists only devices of the asked type.
        /// </summary>
        public IList<DeviceInstance> GetDevices(DeviceType type, DeviceEnumerationFlags flags) => Devices;
    }

    public class JoystickState { public int X, Y, RotationZ; }

    public class Joystick
    {
        private readonly DeviceInstance device;
        public bool IsDisposed;

        public Joystick(DirectInput input, Guid instanceGuid) => device = DirectInput.Devices.Find(d => d.InstanceGuid == instanceGuid);

        public void Acquire() { }
        public void Poll() { }

        public JoystickState GetCurrentState() => IsDisposed
            ? throw new ObjectDisposedException(nameof(Joystick))
            : new JoystickState { X = device.X, Y = device.Y, RotationZ = device.RotationZ };

        public void Dispose() => IsDisposed = true;
    }
}
