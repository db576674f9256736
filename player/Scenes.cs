// The scenes of the game, built in code with only the objects, components and inspector values
// that the scripts look up. The scene files themselves are not written.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Build(int _level)
	{
		switch (_level)
		{
			case 0: Loading(); break;
			case 1: Garage(); break;
			case 2: Race(); break;
			case 3: Studio(); break;
		}
	}

	static GameObject Gui(string _name, Vector3 _position, string _texture)
	{
		GameObject _go = new GameObject(_name, typeof(GUITexture));
		_go.transform.position = _position;
		_go.transform.localScale = Vector3.zero;
		_go.guiTexture.texture = (Texture)Resources.Load(_texture, typeof(Texture));
		return _go;
	}

	/// <summary>"MenuController", the scene's start; "Main Camera" must stand before it.</summary>
	static GameObject Menu()
	{
		GameObject _go = new GameObject("MenuController", typeof(MenuController));
		_go.GetComponent<MenuController>().StandartRivalColors = new Color[] { Color.red, Color.blue, Color.black, Color.white, Color.yellow };
		return _go;
	}

	/// <summary>The user panel (top right) with its icon child.</summary>
	static void UserInfoPanel()
	{
		GameObject _panel = Gui("UserInfoPanel", new Vector3(1, 1, 3), "UserInfoPanel");
		Gui("UserInfoIcon", new Vector3(1, 1, 4), "UserInfoIcon").transform.parent = _panel.transform;
	}

	static GameObject Place(string _name, Vector3 _position, Vector3 _euler)
	{
		GameObject _go = new GameObject(_name);
		_go.transform.position = _position;
		_go.transform.eulerAngles = _euler;
		return _go;
	}

	static void Loading()
	{
		GameObject _go = Gui("LoadingTexture", Vector3.zero, "wind1");
		_go.AddComponent<Animation>();
		_go.AddComponent<EmptySceneScript>();
	}

	static void Garage()
	{
		GameObject _camera = new GameObject("Main Camera", typeof(Camera), typeof(GUILayer), typeof(AudioSource), typeof(FPSCounter), typeof(CarCameras), typeof(GarageController));
		_camera.transform.position = new Vector3(0, 1.5f, -7);
		Menu();
		UserInfoPanel();
		Place("CameraPositionShop", new Vector3(4, 2, -5), new Vector3(10, -40, 0));
		Place("CameraPositionVisual", new Vector3(-4, 1.5f, -4), new Vector3(10, 45, 0));
		Place("CarPoint", Vector3.zero, Vector3.zero);
		for (int i = 1; i <= 6; i++) Place("RoofFan" + i, new Vector3(i * 2 - 7, 6, 0), Vector3.zero);
		new GameObject("RTColorPicker", typeof(RTColorPicker));
	}

	static void Race()
	{
		GameObject _root = new GameObject("CameraRoot", typeof(CarCameras), typeof(Animation));
		GameObject _parent = new GameObject("CameraParent", typeof(Animation));
		_parent.transform.parent = _root.transform;
		GameObject _camera = new GameObject("Main Camera", typeof(Camera), typeof(MotionBlur), typeof(FPSCounter), typeof(RaceController));
		_camera.transform.parent = _parent.transform;
		GameObject _tachometer = Assets.Box("TachometerPlane", _camera.transform, new Vector3(0.9f, 0f, 2f), new Vector3(0.6f, 0.6f, 0.01f));
		_tachometer.transform.localEulerAngles = new Vector3(0, -180, 0);
		_tachometer.renderer.sharedMaterials = new Material[] { _tachometer.renderer.sharedMaterial, new Material(Shader.Find("Cutout")) { name = "TachometerArrow" } };
		Menu();
		Place("CarPoint_2", new Vector3(-2, 0, 0), Vector3.zero);
		Place("CarPoint_3", new Vector3(2, 0, 0), Vector3.zero);
		Place("FinishLine1", new Vector3(0, 0, 402), Vector3.zero);
		Place("FinishLine2", new Vector3(0, 0, 804), Vector3.zero);
		Place("FinishCamera1", new Vector3(8, 3, 402), new Vector3(10, -90, 0));
		Place("FinishCamera2", new Vector3(8, 3, 804), new Vector3(10, -90, 0));
		GameObject _light = Place("TrafficLight", new Vector3(0, 5, 10), Vector3.zero);
		Assets.Box("Light", _light.transform, Vector3.zero, Vector3.one);
		Assets.Box("StartStoppedPlane", null, new Vector3(0, 0, 3), new Vector3(8, 0.01f, 0.5f));
	}

	static void Studio()
	{
		new GameObject("Main Camera", typeof(Camera), typeof(AudioSource), typeof(FPSCounter), typeof(CarCameras)).transform.position = new Vector3(0, 1.5f, -7);
		Menu();
		Place("CarPoint", Vector3.zero, Vector3.zero);
		new GameObject("WhiteSceneControl", typeof(WhiteSceneControl)).GetComponent<WhiteSceneControl>()._car_id = 12;
	}
}
