/*
 * Spins the object about a direction, ramping speed up from zero to a limit. A part not linked to
 * the engine uses its connected part's current speed times shift as that limit, so driven parts
 * follow their driver's acceleration.
 */
using UnityEngine;

public class MachineRadialMotion : MonoBehaviour {
    public float maxSpeed = 1000f;
    public float currentSpeed;
    public float increaseRate = 100f;
    public GameObject connectedPart;
    MachineRadialMotion connectedPartMotion;
    public bool isConnectedToEngine;
    public bool reverse;
    public bool isRunning = true;
    public bool isMachine;
    public float shift = 1f;
    public Vector3 direction;
    // Start is called before the first frame update
    void Start() {
        currentSpeed = 0f;
        if (!isMachine) {
            isRunning = true;
        }
        // connectedPart must be set when isConnectedToEngine is false.
        if (!isConnectedToEngine) {
            connectedPartMotion = connectedPart.GetComponent<MachineRadialMotion>();
        }
    }

    // Update is called once per frame
    void Update() {
        if (isRunning) {
            if (!isConnectedToEngine) {
                maxSpeed = connectedPartMotion.currentSpeed * shift;
            }
            // With increaseRate 100 and shift 1, speed rises 100 degrees per second, reaching a
            // maxSpeed of 1000 after 10 s.
            currentSpeed = Mathf.Clamp(currentSpeed + Time.deltaTime * shift * increaseRate * (isRunning ? 1 : -1), 0, maxSpeed);
            if (reverse) {
                transform.Rotate(direction, currentSpeed * Time.deltaTime);
            } else {
                transform.Rotate(-direction, currentSpeed * Time.deltaTime);
            }
        }
    }

}
