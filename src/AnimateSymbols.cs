using UnityEngine;

/// <summary>
/// Pulses a symbol's scale between minSize and maxSize using only the x scale as the measure.
/// </summary>
public class AnimateSymbols : MonoBehaviour 
{
	public float maxSize,minSize;
	public float growFactor;
	
	void Update () 
	{
	
		// While below max it grows and while above min it shrinks, so between the bounds both
		// apply in one frame.
		if(maxSize>transform.localScale.x)
		{
			transform.localScale+=(Vector3.one)*Time.deltaTime*growFactor;
		}
		
		if(minSize<transform.localScale.x)
		{
			transform.localScale-=(Vector3.one)*Time.deltaTime*growFactor;
		}
	}
}
