// Stand-in for the absent image effects; state only.
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
	public RenderTexture postEffectsRenderTexture;
}
