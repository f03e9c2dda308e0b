// Stand-in for the car-controller asset, which can't be had here: only the two fields that the
// steering choice (test) sets. It drives nothing; the host moves the car.
public class RCCCarControllerV2 : UnityEngine.MonoBehaviour {
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
}
