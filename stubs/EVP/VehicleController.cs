// Stand-in for the EVP vehicle physics package (not to be had here): the vehicle's inputs and
// speed as plain fields, and a reset. No physics is simulated.
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public float speed;
        public float steerInput;
        public float throttleInput;
        public float brakeInput;
        public float handbrakeInput;

        /// <summary>Sets the vehicle upright, keeping its heading, and stops it.</summary>
        public void ResetVehicle()
        {
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
            speed = 0;
            Debug.Log("Vehicle reset at " + transform.position);
        }
    }
}
