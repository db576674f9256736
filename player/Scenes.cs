// The scenes of the game, built in code with only the objects, components and inspector values
// that the scripts look up. The scene files themselves are not written.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Game.Start hands this method to Engine.BuildLevel. Levels 0 to 4 each build one scene, and
	/// any other number builds nothing.
	/// </summary>
	public static void Build(int _level)
	{
		switch (_level)
		{
			case 0: Loading(); break;
			case 1: Garage(); break;
			case 2: Race(); break;
			case 3: Studio(); break;
			case 4: Inventory(); break;
		}
	}

	/// <summary>
	/// A screen GUI object. GUITexture.GetScreenRect reads x and y as fractions of the screen, so
	/// (1, 1, z) is the top-right corner. The scale stays zero and the pixel inset keeps its
	/// default, and the texture comes through Resources.Load, which Game.Start points at
	/// Assets.Make.
	/// </summary>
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
		// MenuController.Awake passes these five colours on to StaticCarsController.
		_go.GetComponent<MenuController>().StandartRivalColors = new Color[] { Color.red, Color.blue, Color.black, Color.white, Color.yellow };
		return _go;
	}

	/// <summary>The user panel (top right) with its icon child.</summary>
	static void UserInfoPanel()
	{
		GameObject _panel = Gui("UserInfoPanel", new Vector3(1, 1, 3), "UserInfoPanel");
		// The icon is parented to the panel.
		Gui("UserInfoIcon", new Vector3(1, 1, 4), "UserInfoIcon").transform.parent = _panel.transform;
	}

	/// <summary>
	/// A bare marker object with a world position and an Euler rotation in degrees.
	/// </summary>
	static GameObject Place(string _name, Vector3 _position, Vector3 _euler)
	{
		GameObject _go = new GameObject(_name);
		_go.transform.position = _position;
		_go.transform.eulerAngles = _euler;
		return _go;
	}

	static void Loading()
	{
		// "wind1" is not in the size table of Assets, so this texture is a blank 64 by 64.
		GameObject _go = Gui("LoadingTexture", Vector3.zero, "wind1");
		_go.AddComponent<Animation>();
		_go.AddComponent<EmptySceneScript>();
		// The black cover carries its own script and sits at z -1.
		Gui("AgBlack", new Vector3(0, 0, -1), "black").AddComponent<AgBlack>();
	}

	static void Garage()
	{
		// The garage's main camera also carries the garage controller and the menu music.
		GameObject _camera = new GameObject("Main Camera", typeof(Camera), typeof(GUILayer), typeof(AudioSource), typeof(FPSCounter), typeof(CarCameras), typeof(GarageController));
		_camera.transform.position = new Vector3(0, 1.5f, -7);
		AudioClip _music = new AudioClip { name = "menu_music" };
		// This one clip object plays here and is also handed to the MenuSound object below.
		_camera.audio.clip = _music;
		_camera.audio.loop = true;
		Menu();
		UserInfoPanel();
		Place("CameraPositionShop", new Vector3(4, 2, -5), new Vector3(10, -40, 0));
		Place("CameraPositionVisual", new Vector3(-4, 1.5f, -4), new Vector3(10, 45, 0));
		Place("CarPoint", Vector3.zero, Vector3.zero);
		// Six fans 2 apart along x, at height 6: RoofFan1 at x -5 up to RoofFan6 at x 5.
		for (int i = 1; i <= 6; i++) Place("RoofFan" + i, new Vector3(i * 2 - 7, 6, 0), Vector3.zero);
		new GameObject("RTColorPicker", typeof(RTColorPicker));
		// The arrows box has no parent, so it sits at the root at (0, 0.01, 6).
		Assets.Box("DirectionArrows", null, new Vector3(0, 0.01f, 6), new Vector3(2, 0.01f, 1)).AddComponent<ArrowsAnimate>();
		new GameObject("EnviromentSound");
		new GameObject("MenuSound", typeof(MenuSoundController)).GetComponent<MenuSoundController>().BackgroundMusic = _music;
		GameObject _trees = new GameObject("Trees");
		// Three trees at x -4, 0 and 4, at z 12. The trigger below stands at z 10, in front of
		// them, and is given their Trees parent to act on.
		for (int i = 0; i < 3; i++) Assets.Box("Tree" + i, _trees.transform, new Vector3(i * 4 - 4, 2, 12), new Vector3(1, 4, 1));
		GameObject _trigger = new GameObject("TreesTrigger", typeof(BoxCollider), typeof(DisableObjects));
		_trigger.transform.position = new Vector3(0, 2, 10);
		_trigger.collider.isTrigger = true;
		_trigger.GetComponent<DisableObjects>().theObject = _trees;
	}

	static void Race()
	{
		// The camera chain is CameraRoot, then CameraParent, then Main Camera, each a child of the
		// one before, so moving an outer object carries the camera with it.
		GameObject _root = new GameObject("CameraRoot", typeof(CarCameras), typeof(Animation));
		GameObject _parent = new GameObject("CameraParent", typeof(Animation));
		_parent.transform.parent = _root.transform;
		GameObject _camera = new GameObject("Main Camera", typeof(Camera), typeof(MotionBlur), typeof(FPSCounter), typeof(RaceController));
		_camera.transform.parent = _parent.transform;
		GameObject _tachometer = Assets.Box("TachometerPlane", _camera.transform, new Vector3(0.9f, -0.35f, 2f), new Vector3(0.6f, 0.6f, 0.01f));
		_tachometer.transform.localEulerAngles = new Vector3(0, -180, 0);
		// The tachometer keeps its own box material in the first slot and gets a Cutout material
		// named TachometerArrow in the second.
		_tachometer.renderer.sharedMaterials = new Material[] { _tachometer.renderer.sharedMaterial, new Material(Shader.Find("Cutout")) { name = "TachometerArrow" } };
		Menu();
		Place("CarPoint_2", new Vector3(-2, 0, 0), Vector3.zero);
		Place("CarPoint_3", new Vector3(2, 0, 0), Vector3.zero);
		// The finish lines sit at z 402 and 804. Each finish camera stands 8 to the side, turned
		// -90 about y, so it looks along -x, across the strip.
		Place("FinishLine1", new Vector3(0, 0, 402), Vector3.zero);
		Place("FinishLine2", new Vector3(0, 0, 804), Vector3.zero);
		Place("FinishCamera1", new Vector3(8, 3, 402), new Vector3(10, -90, 0));
		Place("FinishCamera2", new Vector3(8, 3, 804), new Vector3(10, -90, 0));
		GameObject _light = Place("TrafficLight", new Vector3(0, 5, 10), Vector3.zero);
		Assets.Box("Light", _light.transform, Vector3.zero, Vector3.one);
		Assets.Box("StartStoppedPlane", null, new Vector3(0, 0, 3), new Vector3(8, 0.01f, 0.5f));
		City();
	}

	/// <summary>The city around the strip: the traffic template and its two outer lanes (CarPoint_2 and 3 are the inner ones).</summary>
	static void City()
	{
		// Together with CarPoint_2 and CarPoint_3 in Race, the lanes sit at x -6, -2, 2 and 6, 4
		// apart.
		Assets.Box("Transport 1", null, Vector3.zero, new Vector3(2, 1.5f, 4.5f));
		Place("CarPoint_1", new Vector3(-6, 0, 0), Vector3.zero);
		Place("CarPoint_4", new Vector3(6, 0, 0), Vector3.zero);
		new GameObject("CityTraffic", typeof(CarAnimation));
	}

	static void Studio()
	{
		new GameObject("Main Camera", typeof(Camera), typeof(AudioSource), typeof(FPSCounter), typeof(CarCameras)).transform.position = new Vector3(0, 1.5f, -7);
		Menu();
		Place("CarPoint", Vector3.zero, Vector3.zero);
		// The studio shows the player's current car, as the saved history holds it.
		HistoryController.Load();
		// Data.CurrentCar is read only after the Load call above has filled it.
		new GameObject("WhiteSceneControl", typeof(WhiteSceneControl)).GetComponent<WhiteSceneControl>()._car_id = HistoryController.Data.CurrentCar;
		// The lookup finds the camera built at the top of this method. It gets a glow effect, and
		// FinalBlit is then pointed at that effect.
		GameObject _camera = GameObject.Find("Main Camera");
		_camera.AddComponent<FinalBlit>().glowEffect = _camera.AddComponent<GlowEffect>();
		new GameObject("TestFonts", typeof(TestFonts));
		// Resources.Load reaches Assets.Make, which returns a GameObject only for a car name from
		// the car database, so the cast needs "Stratum" to be one. The copy stands at (6, 0, 4).
		GameObject _car = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Stratum"), new Vector3(6, 0, 4), Quaternion.identity);
		_car.name = "ShowroomCar";
		_car.AddComponent<GarageOptimisationTest>();
		// The path Body, kit_standart, body follows the layout that Assets.Car builds.
		_car.transform.FindChild("Body").FindChild("kit_standart").FindChild("body").gameObject.AddComponent<RealtimeReflectionTest>();
		GameObject _floor = Assets.Box("StudioFloor", null, Vector3.zero, new Vector3(30, 0.01f, 30));
		// The reflection camera marker sits 1 below the floor, at y -1.
		_floor.AddComponent<RealtimeRefl>().CameraCPosition = Place("CameraCPosition", new Vector3(0, -1, 0), Vector3.zero);
		GameObject _nodes = new GameObject("CubemapNodes", typeof(CubemapNodeContainer));
		GameObject _node = new GameObject("CubemapNode", typeof(CubemapNode));
		_node.transform.parent = _nodes.transform;
		// Asked for with the Cubemap type, "HardStudio" comes from Assets.Make as a 64-pixel
		// cubemap.
		_node.GetComponent<CubemapNode>().cubemap = (Cubemap)Resources.Load("HardStudio", typeof(Cubemap));
	}

	/// <summary>The inventory example: a database, a character with attachment points, the random-item button and the slots.</summary>
	static void Inventory()
	{
		InvDatabase _db = new GameObject("ItemDatabase", typeof(InvDatabase)).GetComponent<InvDatabase>();
		string[] _names = { "Sword", "Shield", "Helmet", "Armor" };
		InvBaseItem.Slot[] _slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head, InvBaseItem.Slot.Body };
		GameObject _character = new GameObject("Character", typeof(InvEquipment), typeof(EquipItems));
		// Items get ids from 1 in the order of the names below, so ids 1 and 3 are Sword and
		// Helmet.
		_character.GetComponent<EquipItems>().itemIDs = new int[] { 1, 3 };
		InvEquipment _equipment = _character.GetComponent<InvEquipment>();
		UIItemStorage _bag = new GameObject("Bag", typeof(UIItemStorage)).GetComponent<UIItemStorage>();
		for (int i = 0; i < _names.Length; i++)
		{
			// The model is made a prefab at once, so it lives only as the item's attachment and
			// not in the scene.
			GameObject _model = Assets.Prefab(Assets.Box(_names[i] + "Model", null, Vector3.zero, Vector3.one));
			_db.items.Add(new InvBaseItem { id = i + 1, name = _names[i], slot = _slots[i], minItemLevel = 1, maxItemLevel = 10, attachment = _model });
			// Points are named after the slot value, as in "WeaponPoint", and are stacked 0.5
			// apart upward from the character's origin.
			GameObject _point = Assets.Empty(_slots[i] + "Point", _character.transform, new Vector3(0, i * 0.5f, 0));
			_point.AddComponent<InvAttachmentPoint>().slot = _slots[i];
			// Equipment slots go at x 20 and storage slots at x 400, both at y 20, 50, 80 and 110.
			UIEquipmentSlot _slot = Place(_slots[i] + "Slot", new Vector3(20, 20 + i * 30, 0), Vector3.zero).AddComponent<UIEquipmentSlot>();
			_slot.equipment = _equipment;
			_slot.slot = _slots[i];
			UIStorageSlot _stored = Place("StorageSlot" + i, new Vector3(400, 20 + i * 30, 0), Vector3.zero).AddComponent<UIStorageSlot>();
			_stored.storage = _bag;
			// Storage slots count from 0, while item ids count from 1.
			_stored.slot = i;
		}
		new GameObject("EquipRandomItem", typeof(EquipRandomItem)).GetComponent<EquipRandomItem>().equipment = _equipment;
	}
}
