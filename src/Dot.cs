/*
 * Dots form a chain of targets. SpawnNext clones the current dot and places the copy
 * distanceToNext from the player's dot in a random direction that avoids pointing back toward the
 * previous dot. It then fades the copy in and tells it its move number. Kill turns off the
 * collider, fades the sprite out and then destroys it. NextParams carries the move number and the
 * player's dot into SpawnNext.
 */
using UnityEngine;
using System.Collections;

public class NextParams
{
	public int moveNumber;
	public Transform playerDot;
	
	public NextParams(int moveNumber, Transform playerDot)
	{
		this.moveNumber = moveNumber;
		this.playerDot = playerDot;
	}
}

public class Dot : MonoBehaviour {

	public SpriteRenderer renderer;
	public GameObject firstText;
	public float distanceToNext = 6f;
	/// <summary>
	/// This is the vector from this dot back to the dot that spawned it, and SpawnNext sets it on
	/// each clone.
	/// </summary>
	public Vector3 toPrevious = Vector3.right;
	public float fadeTime = 1f;
	
	public void SetNumber(int dotNumber)
	{	
		// Only dot number 0 shows firstText.
		firstText.SetActive( dotNumber == 0 );
	}
	
	public void Kill()
	{
		gameObject.GetComponent<Collider2D>().enabled = false;
		StartCoroutine(FadeOut());
	}
	
	public void DoFadeIn() 
	{
		StartCoroutine(FadeIn());
	}
	
	IEnumerator FadeOut()
	{
		float startAlpha = 1;
		float endAlpha = 0;
		
		float startTime = Time.time;
		// Alpha follows the elapsed fraction of fadeTime. The last frame's t can stay below 1, so
		// the assignment after the loop pins alpha to endAlpha.
		while(startTime + fadeTime > Time.time)
		{
			float t = (Time.time - startTime) / (fadeTime);
			
			renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, Mathf.Lerp(startAlpha, endAlpha, t));
			
			yield return null;
		}
		
		renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, endAlpha);
		
		Destroy(gameObject);
	}
	
	IEnumerator FadeIn()
	{
		float startAlpha = 0;
		float endAlpha = 1;
		
		float startTime = Time.time;
		while(startTime + fadeTime > Time.time)
		{
			float t = (Time.time - startTime) / (fadeTime);
			
			renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, Mathf.Lerp(startAlpha, endAlpha, t));
			
			yield return null;
		}
		
		renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, endAlpha);
	}
	
	public void SpawnNext(NextParams nextParams)
	{
		GameObject newDot = Object.Instantiate(gameObject) as GameObject;
		// A random unit-sphere point is flattened onto the XY plane. It is zero when the point
		// lies on the Z axis, which is why the fallback follows.
		var pos = Random.onUnitSphere;
		pos.z = 0;
		pos = pos.normalized * distanceToNext;
		if(pos == Vector3.zero)
		{
			pos = new Vector3(distanceToNext, 0, 0);
		}
		
		// Both are normalised, so only the angle counts: within about 41° of the previous dot the
		// next one is put on the far side instead.
		if(Vector3.Dot(toPrevious.normalized, pos.normalized) > 0.75f)
		{
			pos = -toPrevious.normalized * distanceToNext;
		}
		
		// The offset is measured from the player's dot, not from this dot, and is pushed 4 units
		// along Z.
		newDot.transform.position = nextParams.playerDot.position + pos + new Vector3(0, 0, 4);
		newDot.GetComponent<Dot>().toPrevious = transform.position - newDot.transform.position;
		// SendMessage calls these methods on the clone's components by name.
		newDot.SendMessage("DoFadeIn");
		newDot.SendMessage("SetNumber", nextParams.moveNumber);
	}
}
