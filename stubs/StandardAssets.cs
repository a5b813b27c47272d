// Stand-in for the engine's standard assets: axes set by the host, a car that keeps its inputs.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static float GetAxis(string name) { return axes.GetValueOrDefault(name); }
    }
}

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        public float steering, accel, footbrake, handbrake;

        public void Move(float steering, float accel, float footbrake, float handbrake)
        {
            this.steering = steering; this.accel = accel; this.footbrake = footbrake; this.handbrake = handbrake;
        }
    }
}
