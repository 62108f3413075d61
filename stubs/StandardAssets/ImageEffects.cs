// Stand-in for Unity 4 Standard Assets' ImageEffects helper (Image Effects (Pro Only)), used by
// the Twirl and Vortex effects. A plain stand-in: it hands the values to the material and blits,
// and the engine stand-in keeps them and draws nothing.
using UnityEngine;

public static class ImageEffects {
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle * Mathf.Deg2Rad);
		material.SetFloat("_CenterX", center.x);
		material.SetFloat("_CenterY", center.y);
		material.SetFloat("_RadiusX", radius.x);
		material.SetFloat("_RadiusY", radius.y);
		Graphics.Blit(source, destination, material);
	}
}
