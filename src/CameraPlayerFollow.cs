using UnityEngine;

public class CameraPlayerFollow : MonoBehaviour {

	public Transform player;
	public float padding;

	// Update is called once per frame
	void Update () 
	{
		float newX = player.transform.position.y;
		float newY = player.transform.position.x;
		float curX = transform.position.y;
		float curY = transform.position.x;
		float diffX = newX - curX;
		float diffY = newY - curY;

		
		// The camera stays put while the player is within padding on an axis, then trails exactly
		// padding behind.
		if (diffX < -padding) curX = newX + padding;
		if (diffX > padding) curX = newX - padding;
		if (diffY < -padding) curY = newY + padding;
		if (diffY > padding) curY = newY - padding;
		
		transform.position = new Vector3(curY, curX, 0);
	}
}
