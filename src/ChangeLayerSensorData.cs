using UnityEngine;

/// <summary>
/// On an object tagged ChangeLayerSensor: the z that a vehicle passing it moves to.
/// </summary>
public class ChangeLayerSensorData : MonoBehaviour
{
	public float z;
}
