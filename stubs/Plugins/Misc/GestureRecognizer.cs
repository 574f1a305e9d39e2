// Replacement for GestureRecognizer's Utility (plug-in): where a drawn point (screen pixels) lies in the world, a fixed distance in front of the main camera.
using UnityEngine;

namespace GestureRecognizer
{
    public static class Utility
    {
        private const float DistanceFromCamera = 10f;

        public static Vector3 WorldCoordinateForGesturePoint(Vector3 gesturePoint)
        {
            return Camera.main.ScreenToWorldPoint(new Vector3(gesturePoint.x, gesturePoint.y, DistanceFromCamera));
        }
    }
}
