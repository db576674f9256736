// The assets the player registers for Resources.Load: blank placeholders for the art (textures,
// materials, boxes) and the prefabs the scripts instantiate, built with the parts they look up.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Assets
{
	/// <summary>
	/// Pixel sizes for the textures that need more than the default; any name not listed here
	/// becomes a 64 by 64 texture in Make.
	/// </summary>
	static readonly Dictionary<string, Vector2> sizes = new Dictionary<string, Vector2>
	{
		{ "GUICarInfoPanel", new Vector2(480, 100) },
		{ "GUICarInfoLine", new Vector2(100, 15) },
		{ "GUICarInfoLineFull", new Vector2(100, 15) }
	};

	/// <summary>
	/// Turns an asset name into a new object. Car names from the car database are tried first, so a
	/// car name wins over every case below. Then come the fixed prefabs, materials and cubemaps,
	/// and any other name falls through to a blank Texture2D, so Make never returns null. Make
	/// keeps no cache: each call builds a fresh object, even for a name asked for before.
	/// </summary>
	public static UnityEngine.Object Make(string _name)
	{
		foreach (CarInfo _car in new CarDataBase(28).CarsData)
		{
			if (_car.Name == _name) return Car(_car);
		}
		switch (_name)
		{
			case "FirstMenuPoint":
				GameObject _point = new GameObject(_name, typeof(GUITexture), typeof(Animation));
				// The zero scale matches the GUI objects that Scenes builds, whose on-screen size
				// comes only from their pixel inset.
				_point.transform.localScale = Vector3.zero;
				return Prefab(_point);
			case "ExhaustNitro": return Prefab(new GameObject(_name, typeof(ParticleEmitter)));
			case "LayerFlaresLens": return Prefab(new GameObject(_name, typeof(LensFlare)));
			case "SkidMarks": return Prefab(new GameObject(_name, typeof(Skidmarks)));
			case "TL_yellow":
			// Both light names share one case; each call gives a separate Diffuse material named
			// after the request.
			case "TL_green": return new Material(Shader.Find("Diffuse")) { name = _name };
			case "city_cubemap":
			case "HardStudio": return new Cubemap(64, TextureFormat.RGB24, false) { name = _name };
		}
		Vector2 _size;
		// For example, "GUICarInfoPanel" gives a 480 by 100 texture, while "wind1", which is not
		// listed, gives 64 by 64.
		if (!sizes.TryGetValue(_name, out _size)) _size = new Vector2(64, 64);
		return new Texture2D((int)_size.x, (int)_size.y) { name = _name };
	}

	/// <summary>Takes a built object out of the scene, so that it lives on as an asset.</summary>
	public static GameObject Prefab(GameObject _go)
	{
		Engine.Objects.Remove(_go);
		// The recursion also takes every child out of Engine.Objects, so no part of the built
		// object stays in the scene.
		foreach (Transform _child in _go.transform) Prefab(_child.gameObject);
		return _go;
	}

	/// <summary>A blank box: a child with a MeshRenderer and its own material.</summary>
	public static GameObject Box(string _name, Transform _parent, Vector3 _position, Vector3 _scale)
	{
		GameObject _go = new GameObject(_name, typeof(MeshRenderer));
		_go.transform.parent = _parent;
		_go.transform.localPosition = _position;
		_go.transform.localScale = _scale;
		// Every box gets its own new material, so the texture and colour changes that Car makes on
		// one box's sharedMaterial reach no other box.
		Material _m = new Material(Shader.Find("Diffuse")) { name = _name };
		_m.color = Color.white;
		_go.renderer.sharedMaterial = _m;
		return _go;
	}

	public static GameObject Empty(string _name, Transform _parent, Vector3 _position)
	{
		GameObject _go = new GameObject(_name);
		// With a null parent the object stays at the scene root, where its local position is its
		// world position.
		if (_parent != null) _go.transform.parent = _parent;
		_go.transform.localPosition = _position;
		return _go;
	}

	/// <summary>A car with the physics components and the named parts the scripts look up.</summary>
	static GameObject Car(CarInfo _info)
	{
		GameObject _car = new GameObject(_info.Name, typeof(AxisCarController), typeof(CarDynamics), typeof(Drivetrain), typeof(SoundController), typeof(Wheels), typeof(Rigidbody));
		_car.rigidbody.mass = _info.Weight;
		_car.GetComponent<SoundController>().engineThrottle = new AudioClip { name = "engine" };
		Transform _root = _car.transform;
		// Scenes.Studio finds the body box by the path Body, kit_standart, body, so these names
		// and this nesting must stay as they are.
		Transform _body = Empty("Body", _root, new Vector3(0, 0.6f, 0)).transform;
		Transform _standart = Empty("kit_standart", _body, Vector3.zero).transform;
		GameObject _bodyBox = Box("body", _standart, Vector3.zero, new Vector3(1.8f, 1.3f, 4.5f));
		// Setting _Cube, even to null, puts the property on the material, so the stub Material's
		// HasProperty answers true for it.
		_bodyBox.renderer.sharedMaterial.SetTexture("_Cube", null);
		GameObject _window = Box("window", _body, new Vector3(0, 0.5f, 0), new Vector3(1.6f, 0.5f, 2f));
		_window.renderer.sharedMaterial.SetColor("_ReflectColor", Color.grey);
		_window.renderer.sharedMaterial.SetTexture("_Cube", null);
		Box("driver", _body, new Vector3(-0.4f, 0.3f, 0), new Vector3(0.5f, 0.8f, 0.5f));
		// Bullet gets one kit more than its KitsCount. With a KitsCount of 2, Bullet gets kit01,
		// kit02 and kit03, and any other car gets only the first two.
		int _kits = _info.KitsCount + (_info.Name == "Bullet" ? 1 : 0);
		for (int k = 1; k <= _kits; k++)
		{
			Transform _kit = Empty("kit0" + k, _body, Vector3.zero).transform;
			Box("kit0" + k + "_body", _kit, Vector3.zero, new Vector3(1.85f, 1.3f, 4.6f));
			// GetChild(0) is the box just added, because each kit is new and holds only that box.
			_kit.GetChild(0).renderer.sharedMaterial.SetTexture("_Cube", null);
		}
		Transform _lights = Empty("LensLights", _root, Vector3.zero).transform;
		_lights.gameObject.AddComponent<LensBounds>();
		foreach (string _light in new string[] { "FrontLeft", "FrontRight", "BackLeft", "BackRight" })
		{
			// Left lights sit at x -0.7 and right ones at 0.7, front ones at z 2.2 and back ones
			// at -2.2; BackRight, for example, goes to (0.7, 0.7, -2.2).
			GameObject _flare = Empty(_light, _lights, new Vector3(_light.Contains("Left") ? -0.7f : 0.7f, 0.7f, _light.Contains("Front") ? 2.2f : -2.2f));
			_flare.AddComponent<LensFlare>();
			// Back flares are turned 180 degrees about y, so their forward axis points out of the
			// car's back.
			_flare.transform.localEulerAngles = new Vector3(0, _light.Contains("Front") ? 0 : 180, 0);
		}
		Transform _front = Empty("FrontElements", _root, Vector3.zero).transform;
		Box("bumper", _front, new Vector3(0, 0.3f, 2.3f), new Vector3(1.8f, 0.3f, 0.1f));
		// The bumper is the only child of FrontElements, so GetChild(0) reaches it.
		_front.GetChild(0).renderer.sharedMaterial.SetTexture("_Cube", null);
		Transform _exhausts = Empty("exhausts", _root, Vector3.zero).transform;
		Empty("exhaust1", _exhausts, new Vector3(0.5f, 0.3f, -2.3f));
		Transform _collider = Empty("Collider", _root, Vector3.zero).transform;
		Empty("box", _collider, Vector3.zero);
		Transform _wheels = Empty("wheels_kit_standart", _root, Vector3.zero).transform;
		foreach (string _w in new string[] { "FL", "FR", "RL", "RR" })
		{
			// The second letter picks the side and the first picks the axle: "RL" gives (-0.8,
			// 0.35, -1.4).
			GameObject _wheel = Empty("wheel" + _w, _wheels, new Vector3(_w[1] == 'L' ? -0.8f : 0.8f, 0.35f, _w[0] == 'F' ? 1.4f : -1.4f));
			_wheel.AddComponent<Wheel>();
			GameObject _tire = Box("Tire" + _w, _wheel.transform, Vector3.zero, new Vector3(0.25f, 0.7f, 0.7f));
			// The brake box sits inside the tire, as the tire's child.
			Box("Brake" + _w, _tire.transform, Vector3.zero, new Vector3(0.1f, 0.4f, 0.4f));
			// Only Sabre and Torino get a disk box, and it hangs from the wheel rather than from
			// the tire.
			if (_info.Name == "Sabre" || _info.Name == "Torino") Box("Disk" + _w, _wheel.transform, Vector3.zero, new Vector3(0.26f, 0.5f, 0.5f));
		}
		return Prefab(_car);
	}
}
