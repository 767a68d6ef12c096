/*
 * Every spawnDelay seconds, spawns a random flourish prefab at a random screen point, converted to
 * world space 5 units in front of the main camera, with a random Z rotation.
 */
using UnityEngine;

public class FlourishSpawner : MonoBehaviour {
	public GameObject[] flourishes;

	public float spawnDelay = 5f;

	private float nextSpawn;
	private Camera cam;

	// Use this for initialization
	void Start ()
	{
		nextSpawn = Time.time + spawnDelay;
		cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Time.time >= nextSpawn)
		{
			// The integer Random.Range excludes its maximum, so points stay within 0 to width
			// minus 1 and 0 to height minus 1.
			var position = new Vector3(Random.Range(0, Screen.width), Random.Range(0, Screen.height), 5);
			var worldPosition = cam.ScreenToWorldPoint(position);

			var flourish = Instantiate(flourishes[Random.Range(0, flourishes.Length)]) as GameObject;
			flourish.transform.position = worldPosition;
			flourish.transform.Rotate(0, 0, Random.value * 360, Space.Self);
			nextSpawn = Time.time + spawnDelay;
		}
	}
}
