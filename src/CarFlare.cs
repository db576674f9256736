using UnityEngine;

/// <summary>
/// One headlight flare of a car, as FlareController keeps it.
/// </summary>
public class CarFlare
{
	public Transform TF;
	public bool Left;
	public bool Front;
	public LensFlare LensControl;
	public float StartRotY;
	public float Brightness;
}
