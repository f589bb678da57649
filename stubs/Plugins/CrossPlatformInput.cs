// Replacement for Unity Standard Assets' CrossPlatformInput: virtual axes that the host's input sets and the game reads
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static CrossPlatformInputManager()
        {
            Host.reset += axes.Clear;
        }

        public static float GetAxis(string name)
        {
            axes.TryGetValue(name, out float v);
            return v;
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }
    }
}
