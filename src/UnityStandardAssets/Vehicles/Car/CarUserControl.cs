using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.Vehicles.Car
{
    [RequireComponent(typeof (CarController))]
    public class CarUserControl : MonoBehaviour
    {
        private CarController m_Car; // the car controller we want to use


        private void Awake()
        {
            // get the car controller
            m_Car = GetComponent<CarController>();
        }


        /// <summary>
        /// This car reads the second set of axes, Horizontal2 and Vertical2, while the handbrake
        /// still shares Jump.
        /// </summary>
        private void FixedUpdate()
        {
            // pass the input to the car!
            float h = CrossPlatformInputManager.GetAxis("Horizontal2");
            float v = CrossPlatformInputManager.GetAxis("Vertical2");
            float handbrake = CrossPlatformInputManager.GetAxis("Jump");
            // Vertical is passed as both accelerator and footbrake, so one axis drives forward and
            // brakes or reverses.
            m_Car.Move(h, v, v, handbrake);
        }
    }
}
