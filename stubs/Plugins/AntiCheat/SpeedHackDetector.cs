// Replacement for Anti-Cheat Toolkit's SpeedHackDetector (plug-in): game time here is the host's fixed step, so no speed hack can be detected and the callback never fires.
using System;

namespace CodeStage.AntiCheat.Detectors
{
    public static class SpeedHackDetector
    {
        public static void StartDetection(Action detectionCallback)
        {
        }
    }
}
