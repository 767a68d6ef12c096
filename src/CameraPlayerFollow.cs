/*
 * Keeps the camera inside a dead zone around the player: on each axis the camera moves only once
 * the player is more than padding away.
 */
using UnityEngine;

public class CameraPlayerFollow : MonoBehaviour {

	public Transform player;
	public float padding;

	// Update is called once per frame
	void Update () 
	{
		float newY = player.transform.position.y;
		float newX = player.transform.position.x;
		float curY = transform.position.y;
		float curX = transform.position.x;
		float diffY = newY - curY;
		float diffX = newX - curX;

		
		// The camera is clamped to the dead-zone edge rather than centred; with padding 2 and the
		// player 5 above, the camera moves up 3.
		if (diffY < -padding) curY = newY + padding;
		if (diffY > padding) curY = newY - padding;
		if (diffX < -padding) curX = newX + padding;
		if (diffX > padding) curX = newX - padding;
		
		transform.position = new Vector3(curX, curY, 0);
	}
}
