// Stand-in plumbing for the device services (ad SDKs, channel SDK, sign-in; not rebuilt): their answers reach the game on the next engine frame, as native callbacks would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StandIn
{
    internal static class Device
    {
        static List<Action> pending = new List<Action>();

        static Device()
        {
            UnityHost.FrameStarted += Deliver;
            UnityHost.Resetting += () => pending.Clear();
        }

        // The answer is delivered at the start of the next frame.
        internal static void Post(Action answer)
        {
            pending.Add(answer);
        }

        static void Deliver()
        {
            List<Action> now = pending;
            pending = new List<Action>();
            foreach (Action answer in now)
            {
                try { answer(); }
                catch (Exception e) { Engine.Report(null, "device answer", e); }
            }
        }
    }
}
