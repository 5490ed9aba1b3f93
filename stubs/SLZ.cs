// Stand-in for the game's own types (SLZ.*).
using System.Runtime.CompilerServices;
using UnityEngine;

namespace SLZ.Marrow.Input
{
    public class XRApi { public XRController RightController; }

    public class XRController
    {
        // Not inlined, so that a patch of the setter sees every write.
        public Vector2 Joystick2DAxis { get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}

namespace SLZ.Marrow.Utilities
{
    public static class MarrowGame { public static Input.XRApi xr; }
}

namespace SLZ.Vehicle
{
    public class Seat : MonoBehaviour
    {
        public enum SeatState { Empty, Occupied }
        public SeatState seatState;
    }

    public class Atv : MonoBehaviour
    {
        public Seat driverSeat;
        public Component steeringWheel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update() { }
    }
}

namespace SLZ.Rig
{
    public class RigManager { public Vehicle.Seat activeSeat; }
}
