/*
 * Spawns twelve traffic cars over four lanes and moves each one along the world z axis at 10 units
 * per second. Each CityTraffic clones a template at a lane marker's x, at height 50, and at the
 * marker's z plus a start offset.
 */
using System;
using UnityEngine;

public struct CityTraffic
{
	public int Line;
	public bool Forward;
	public Transform CarTransform;

	public CityTraffic(int _line, bool _forward, float _start_z)
	{
		GameObject _base = GameObject.Find ("Transport 1");

		Vector3 _pos0 = GameObject.Find ("CarPoint_" + (_line + 1)).transform.position;

		Line = _line;
		Forward = _forward;
		CarTransform = ((GameObject) MonoBehaviour.Instantiate 
		                (_base, new Vector3(_pos0.x, 50, _pos0.z + _start_z), _base.transform.rotation)).transform;
		// Destroy takes effect at frame end, so the later constructors in the same Start still
		// find the template.
		UnityEngine.Object.Destroy (_base);
	}
}

public class CarAnimation : MonoBehaviour
{
	const int TrafficCount = 12;
	CityTraffic[] Traffics = new CityTraffic[TrafficCount];
	float UpdTime = 0;

	void Start ()
	{
		System.Random r = new System.Random();
		float[] _npos = new float[4];
		for (int i = 0; i < TrafficCount; i++)
		{
			int _i = i % 4;
			bool _f = false;
			float _z = 0;
			if (i < 4)
			{
				_z = _npos[i] = r.Next(200, 400);
			}
			else
			{
				// Cars 4 to 11 start 200 to 399 units beyond the first car of their lane; for
				// example, 250 then 250 + 350 = 600.
				_z = _npos[_i] + r.Next(200, 400);
			}
		
			Traffics[i] = new CityTraffic(i % 4, _f, _z);
		}
	}
	
	void Update () 
	{
		for (int i = 0; i < TrafficCount; i++)
		{
			CityTraffic _t = Traffics[i];
			// Start sets Forward false for every car, so each one moves toward negative z with a
			// yaw of 0.
			_t.CarTransform.position += 10 * Vector3.forward * Time.deltaTime * (_t.Forward ? 1 : -1);
			_t.CarTransform.eulerAngles = new Vector3(270, _t.Forward ? 180 : 0, 0);
		}
	}
}
