// Stand-in for Microsoft.WindowsMobile.Status, the phone's state notifications. There is no phone
// here: SetIncomingCall plays a call ringing (true) or ended (false) for tests and tries.
using System.Collections.Generic;

namespace Microsoft.WindowsMobile.Status
{
    public enum SystemProperty
    {
        PhoneIncomingCallerNumber
    }

    public class ChangeEventArgs
    {
    }

    public delegate void ChangeEventHandler(object sender, ChangeEventArgs args);

    public class SystemState
    {
        private static List<SystemState> _live = new List<SystemState>();

        public event ChangeEventHandler Changed;

        public static bool PhoneIncomingCall { get; private set; }

        public SystemState(SystemProperty property)
        {
            _live.Add(this);
        }

        /// <summary>
        /// Sets PhoneIncomingCall and raises Changed on every instance made so far.
        /// </summary>
        public static void SetIncomingCall(bool ringing)
        {
            PhoneIncomingCall = ringing;
            foreach (SystemState state in _live.ToArray())
            {
                if (state.Changed != null)
                {
                    state.Changed(state, new ChangeEventArgs());
                }
            }
        }
    }
}
