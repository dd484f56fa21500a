// Replacement for the touch controls library's TCKInput (not here). The host stands in for the touch
// screen and sets what each control reports.
using System.Collections.Generic;

namespace TouchControlsKit
{
    public static class TCKInput
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string controlName, string axisName)
        {
            return axes.TryGetValue(controlName + "/" + axisName, out float value) ? value : 0f;
        }

        public static void SetAxis(string controlName, string axisName, float value)
        {
            axes[controlName + "/" + axisName] = value;
        }
    }
}
