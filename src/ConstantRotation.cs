/*
 * Spins the object about its local Z axis at rotationAmount degrees per second, whatever the frame
 * rate.
 */
using UnityEngine;

public class ConstantRotation : MonoBehaviour {

	public float rotationAmount = 100;

	void Update()
	{
		transform.Rotate(0, 0, rotationAmount * Time.deltaTime, Space.Self);
	}
}
