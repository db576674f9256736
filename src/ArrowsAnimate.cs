/*
 * Scrolls the renderer's main texture sideways by Offset every Interval seconds, and wraps the
 * offset to zero once it reaches 1.
 */
using UnityEngine;

public class ArrowsAnimate : MonoBehaviour
{
	public float Interval = 0.5f;
	public float Offset = 0.2f;

	/// <summary>
	/// Starting at zero makes the first step happen on the first Update.
	/// </summary>
	private float IntervalEnd = 0;
	private float OffsetX = 0;
	private Material AnimatedMaterial;

	void Start()
	{
		AnimatedMaterial = renderer.material;
	}

	void Update()
	{
		IntervalEnd -= Time.deltaTime;
		if (IntervalEnd <= 0)
		{
			OffsetX += Offset;
			if (OffsetX >= 1)
			{
				OffsetX = 0;
			}

			AnimatedMaterial.SetTextureOffset("_MainTex", new Vector2(OffsetX, 0));

			IntervalEnd = Interval;
		}
	}
}
