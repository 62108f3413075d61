/*
 * Sets the material's _RampTex and _RampOffset from the inspector fields, then copies each camera
 * image through that material.
 */
using UnityEngine;

[ExecuteInEditMode()]
[AddComponentMenu("Image Effects/Color Adjustments/Grayscale")]
public class GrayscaleEffect : ImageEffectBase {
	public Texture	textureRamp;
	public float	rampOffset;

	void OnRenderImage (RenderTexture source, RenderTexture destination){
		material.SetTexture("_RampTex", textureRamp);
		material.SetFloat("_RampOffset", rampOffset);
		Graphics.Blit (source, destination, material);
	}
}
