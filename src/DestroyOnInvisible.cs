/*
 * Destroys the whole top-level hierarchy once this object's renderer is no longer seen by any
 * camera.
 */
using UnityEngine;

public class DestroyOnInvisible : MonoBehaviour {

	void OnBecameInvisible() 
	{
		Debug.Log("EE");
		Destroy(transform.root.gameObject);
	}
}
