/*
 * Drives three background shader colours from one gradient, each sampled at its own looping phase
 * and speed so the colours drift independently.
 */
using UnityEngine;

[System.Serializable]
public class BackroundFX : MonoBehaviour
{
	public Gradient mainGradient;
	public float animationSpeedA;
	public float animationSpeedB;
	public float animationSpeedC = 1;

	public Material bgMaterial;
	
	/// <summary>
	/// The phases start 0.2 apart so the three colours differ even when all speeds are equal.
	/// </summary>
	float curTA = 0f;
	float curTB = 0.2f;
	float curTC = 0.4f;

	void Update()
	{
		// Repeat wraps the phase into the 0 to 1 range, so 0.95 plus 0.1 becomes 0.05 and the
		// gradient loops from its end back to its start.
		curTA = Mathf.Repeat(curTA + Time.deltaTime * animationSpeedA, 1.0f);
		curTB = Mathf.Repeat(curTB + Time.deltaTime * animationSpeedB, 1.0f);
		curTC = Mathf.Repeat(curTC + Time.deltaTime * animationSpeedC, 1.0f);

		bgMaterial.SetColor("_ColorA", mainGradient.Evaluate(curTA));
		bgMaterial.SetColor("_ColorB", mainGradient.Evaluate(curTB));
		bgMaterial.SetColor("_ColorC", mainGradient.Evaluate(curTC));
	}
}
