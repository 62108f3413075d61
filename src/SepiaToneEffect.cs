/*
 * Copies each rendered camera image to the destination through the shader's material, with no
 * extra parameters.
 */
using UnityEngine;

[ExecuteInEditMode()]
[AddComponentMenu("Image Effects/Color Adjustments/Sepia Tone")]
public class SepiaToneEffect : ImageEffectBase {
	void OnRenderImage (RenderTexture source, RenderTexture destination){
		Graphics.Blit (source, destination, material);
	}
}
