using UnityEngine;

/// <summary>
/// Per-car settings added to each race car and to the studio car. The engine sound starts here,
/// once the fields have been set.
/// </summary>
public class TestAddBlobs : MonoBehaviour
{
	public bool RivalCar;
	public bool SoundEnable;
	public bool FrontLightsEnable;
	public bool ShadowEnable;

	void Start ()
	{
		if (SoundEnable)
		{
			GetComponent<SoundController>().InitSound();
		}
	}
}
