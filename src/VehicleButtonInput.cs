/*
 * Turns the on-screen drive flags on DriveControllerScript.instance into inputs for a
 * VehicleController each physics step. Steering ramps toward full lock instead of jumping,
 * throttle and reverse become forward drive or braking depending on the car's speed, and the
 * handbrake passes straight through. Resets asked for by the reset key or by RespawnMessage are
 * queued and applied in the next FixedUpdate.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using EVP;

public class VehicleButtonInput : MonoBehaviour, IEventSystemHandler {

	public VehicleController target;
	public KeyCode resetVehicleKey = KeyCode.Return;
	/// <summary>
	/// When true, reverse brakes while moving forward and drives backward when nearly stopped; when
	/// false, holding Shift selects reverse.
	/// </summary>
	public bool continuousForwardAndReverse = true;

	/// <summary>
	/// Steering change per second for each side; at 3.3, centre to full lock takes about 0.3 s.
	/// </summary>
	float posSens = 3.3f;
	float negSens = 3.3f;

	/// <summary>
	/// Set in Update or by RespawnMessage and consumed in FixedUpdate, so the reset happens in a
	/// physics step.
	/// </summary>
	bool m_doReset = false;
    float inputLeftSteer = 0;
    float inputRightSteer = 0;

    void OnEnable() {
		if(target == null) {
			target = GetComponent<VehicleController>();
		}
	}

	void Update() {
		if(target == null) {
			return;
		}

		if(Input.GetKeyDown(resetVehicleKey)) {
			m_doReset = true;
		}
	}

    void RespawnMessage() {
        m_doReset = true;
    }

	void FixedUpdate() {
		if(target == null) {
			return;
		}

		getSteerInput(DriveControllerScript.instance.RightSteer, DriveControllerScript.instance.LeftSteer);
        // Right steer stays in 0..1 and left steer in -1..0, so the sum is -1..1; holding both
        // buttons forces it to 0.
        float steerInput = inputRightSteer + inputLeftSteer;
        if (DriveControllerScript.instance.RightSteer && DriveControllerScript.instance.LeftSteer)
            steerInput = 0;

        float throttleInput = DriveControllerScript.instance.Throttle ? 1 : 0;
		float reverseInput = DriveControllerScript.instance.Reverse ? 1 : 0;

        // Handbrake
        float handbrakeInput = DriveControllerScript.instance.HandBreak ? 1 : 0;

        // Forward and reverse
        float forwardInput = 0;
        float brakeInput = 0;
        if (continuousForwardAndReverse) {
            float deadzone = 0.1f;
            float reverseDeadzone = 0.1f;

            // Above 0.1 forward speed reverse acts as a brake; otherwise reverse drives backward,
            // and throttle while rolling back faster than 0.1 brakes instead.
            if (target.speed > deadzone) {
                forwardInput = throttleInput;
                brakeInput = reverseInput;
            } else if (reverseInput > reverseDeadzone) {
                forwardInput = -reverseInput;
                brakeInput = 0;
            } else if (throttleInput > reverseDeadzone) {
                if (target.speed < -deadzone) {
                    forwardInput = 0;
                    brakeInput = throttleInput;
                }
                else {
                    forwardInput = throttleInput;
                    brakeInput = 0;
                }
            }

        } else {
            bool reverse = (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift));
            if (reverse == false) {
                forwardInput = throttleInput;
                brakeInput = reverseInput;
            } else {
                forwardInput = -reverseInput;
                brakeInput = 0;
            }
        }

        // Write to target's inputs
        target.steerInput = steerInput;
		target.throttleInput = forwardInput;
		target.brakeInput = brakeInput;
		target.handbrakeInput = handbrakeInput;

		// Reset vehicle
		if(m_doReset) {
			target.ResetVehicle();
			m_doReset = false;
		}
	}

    /// <summary>
    /// A held side moves toward full lock (right toward 1, left toward -1); a released side returns
    /// toward 0 at the same rate.
    /// </summary>
    void getSteerInput(bool positive, bool negative) {
        if (positive) {
            inputRightSteer += Time.deltaTime * posSens;
        } else {
            inputRightSteer -= Time.deltaTime * posSens;
        }
        inputRightSteer = Mathf.Clamp01(inputRightSteer);

        if (negative) {
            inputLeftSteer -= Time.deltaTime * negSens;
        } else {
            inputLeftSteer += Time.deltaTime * negSens;
        }
        inputLeftSteer = Mathf.Clamp(inputLeftSteer, -1, 0);
    }
}
