/*
 * Before its camera renders, copies the glow effect's post-effects render texture onto the screen.
 */
using UnityEngine;

[AddComponentMenu("Image Effects/FinalBlit")]
public class FinalBlit : MonoBehaviour
{
	public GlowEffect glowEffect;

	public void Start()
	{
	}

	public void OnPreRender()
	{
        Graphics.Blit(glowEffect.postEffectsRenderTexture, (RenderTexture)null);
	}
}
