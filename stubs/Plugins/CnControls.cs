// Replacement for CnControls' d-pad: the helper toggled with pause, the axis a finger holds
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace CnControls
{
    public class DpadInputHelper : MonoBehaviour { }

    public class DpadAxis : MonoBehaviour
    {
        public string AxisName = "Vertical";
        public int LastFingerId = -1;

        // the finger that held this axis lets go: the axis goes back to rest
        public void TryRelease(int fingerId)
        {
            if (fingerId != LastFingerId)
                return;
            LastFingerId = -1;
            CrossPlatformInputManager.SetAxis(AxisName, 0);
        }
    }
}
