/*
 * Switches the visible body kit of a car among index 0 (the standard kit) and 1 to 4, and moves
 * the standard wheels to match. Init must run first: it caches the standard kit, the standard
 * wheel group, which wheel kits exist and the original wheel positions. ChangeKit then swaps body
 * kits and copies wheel positions from the matching wheel kit.
 */
using UnityEngine;

public class BodyKitsController : MonoBehaviour
{
	private CurrentCarInfo CarInfo;
	private int _cur = 0;
	private Transform PreTransform;
	private Transform SWheelsTransform;
	/// <summary>
	/// Entry i records whether wheel kit i+1 exists.
	/// </summary>
	private bool[] WKits = new bool[4];
	private Vector3[] WheelsPosition;

	public void Init (CurrentCarInfo _car)
	{
		CarInfo = _car;
		_cur = 0;
		PreTransform = CarInfo.RecursiveFindTransform ("kit_standart");
		SWheelsTransform = CarInfo.RecursiveFindTransform ("wheels_kit_standart");

		WheelsPosition = new Vector3[4];
		for (int i = 0; i < 4; i++)
		{
			Transform WheelsKit = CarInfo.RecursiveFindTransform ("wheels_kit0" + (i + 1));
			WKits[i] = WheelsKit != null;
			// The first four children must be in the same order as FL, FR, RL, RR, or restoring
			// positions later moves the wrong wheels.
			WheelsPosition[i] = SWheelsTransform.GetChild (i).localPosition;
		}
	}

	public void ChangeKit(int _kit)
	{
		StaticHelpFunctions.VisibleMultiChildren (PreTransform, false);

		_cur = _kit;
		// Clamps to 0..4, so stepping past either end keeps the end kit.
		if (_cur > 4) { _cur = 4; };
		if (_cur < 0) { _cur = 0; }

		PreTransform = ReturnBodyKit ();

		Transform WheelsNewKit = ReturnWheelsKit ();

		StaticHelpFunctions.VisibleMultiChildren (PreTransform, true);

		ChangeWheelsPosition (WheelsNewKit);
	}

	void Update () 
	{
		bool u = Input.GetKeyDown (KeyCode.T);
		bool d = Input.GetKeyDown (KeyCode.G);
		if (u || d)
		{
			ChangeKit (_cur + (u ? 1 : -1));
		}
	}

	private Transform ReturnBodyKit ()
	{
		string _name_k = "kit_standart";

		if (_cur > 0)
		{
			_name_k = "kit0" + _cur;
		}

		return CarInfo.RecursiveFindTransform (_name_k);
	}

	private Transform ReturnWheelsKit ()
	{
		string _name_w = "wheels_kit_standart";
		
		if (_cur > 0)
		{
			// A kit without its own wheel kit falls back to the standard wheels; for example, kit
			// 3 with no wheels_kit03.
			if (WKits [_cur - 1])
			{
				_name_w = "wheels_kit0" + _cur;
			}
		}
		
		return CarInfo.RecursiveFindTransform (_name_w);
	}
	
	private void ChangeWheelsPosition (Transform _new)
	{
		string[] _names = new string[]{"FL", "FR", "RL", "RR"};

		Transform Cur = SWheelsTransform;
		for (int i = 0; i < 4; i++)
		{
			Vector3 _pos = Vector3.zero;
			// Only the standard wheels move: they take another kit's positions, or get their
			// cached ones back when the standard kit is chosen again.
			if (Cur != _new)
			{
				_pos = _new.FindChild ("wheel" + _names [i]).localPosition;
			}
			else
			{
				_pos = WheelsPosition [i];
			}

			Cur.FindChild ("wheel" + _names [i]).localPosition = _pos;
		}
	}
}
