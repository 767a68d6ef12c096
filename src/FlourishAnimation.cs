/*
 * Flips through sorted sprite keyframes back and forth at fps, pausing on the last keyframe, at a
 * random scale, then destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class FlourishAnimation : MonoBehaviour {
	public List<Sprite> animationKeyframes;

	public float fps = 30f;
	public float pauseTime = 3f;

	public float minScale = 1;
	public float maxScale = 5;

	private float lastFrameTime;
	private int curFrame = 0;
	private int numFrames;
	private SpriteRenderer spriteRenderer;

	void Start()
	{
		// Sorting by name means the frame order comes from how the sprites are named.
		animationKeyframes = animationKeyframes.OrderBy(o => o.name).ToList();
		numFrames = animationKeyframes.Count * 2;
		spriteRenderer = GetComponent<SpriteRenderer>();
		transform.localScale = Vector3.one * Random.Range(minScale, maxScale);
	}

	void Update ()
	{
		if (Time.time >= lastFrameTime + (1f / fps))
		{
			lastFrameTime = Time.time;
			curFrame++;
			if (curFrame > numFrames)
			{
				Destroy(gameObject);
			}
			else
			{
				// With 4 keyframes numFrames is 8, and PingPong turns curFrame 1 to 8 into frames
				// 1,2,3,2,1,0,1,2 before destruction at 9.
				spriteRenderer.sprite = animationKeyframes[(int) Mathf.PingPong(curFrame, animationKeyframes.Count - 1)];
				if (spriteRenderer.sprite == animationKeyframes[animationKeyframes.Count - 1])
				{
					// Moving lastFrameTime ahead delays the next frame, which holds the last
					// keyframe on screen.
					lastFrameTime += pauseTime;
				}
			}
		}
	}
}
