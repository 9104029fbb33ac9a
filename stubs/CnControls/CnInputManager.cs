// Stand-in for the CnControls joystick asset: the on-screen joystick sets an axis and the
// scripts read it. Here the host's move command plays the joystick.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>What the joystick last set for this axis, 0 before.</summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        /// <summary>The joystick's side.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }
}
