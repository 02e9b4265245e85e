using UnityEngine;

/// <summary>
/// Pulses a symbol's scale between minSize and maxSize using only the x scale as the measure.
/// </summary>
public class AnimateSymbols : MonoBehaviour 
{
	public float maxSize,minSize;
	public float growFactor;
	bool shrinking;
	
	void Update () 
	{
	
		// Grows up to maxSize, then shrinks down to minSize, then grows again.
		if(maxSize>transform.localScale.x && !shrinking)
		{
			transform.localScale+=(Vector3.one)*Time.deltaTime*growFactor;
		}
		else if(minSize<transform.localScale.x)
		{
			shrinking = true;
			transform.localScale-=(Vector3.one)*Time.deltaTime*growFactor;
		}
		else
		{
			shrinking = false;
		}
	}
}
