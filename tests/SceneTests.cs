/*
 * Loads whole scenes by number and checks what their scripts do over time or on a message. Scene 0
 * is loading, 1 the garage, 2 a race, 3 the studio and 4 the inventory. The checks cover spinning
 * and scrolling items, flares, triggers, traffic, shared reflection cubemaps and inventory slots.
 * Part walks a slash-separated child path from a car's root.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests
{
	static string OwnedCar()
	{
		return Run.Owning(30, 1, new[] { "Admiral!!" });
	}

	static Transform Part(GameObject car, string path)
	{
		Transform t = car.transform;
		// Each name is looked up under the previous transform, as in FrontElements/bumper.
		foreach (string name in path.Split('/')) t = t.FindChild(name);
		return t;
	}

	[Fact]
	public void LoadingSceneStretchesTheBlackOverTheScreenAndTurnsTheSpinner()
	{
		Run run = new Run();
		Assert.Contains("texture AgBlack [0,0 1024x600] black", run.Screen());
		RotatableGuiItem spinner = GameObject.Find("LoadingTexture").GetComponent<RotatableGuiItem>();
		float angle = spinner.angle;
		run.Do("wait 0.4");
		// The spinner turns at 67.5 degrees a second, so 0.4 s adds 27 degrees.
		Assert.Equal(angle + 67.5f * 0.4f, spinner.angle, 2);
	}

	[Fact]
	public void GarageTurnsTheFansAndScrollsTheArrows()
	{
		Run run = new Run(1, OwnedCar());
		Transform fan = GameObject.Find("RoofFan1").transform;
		Material arrows = GameObject.Find("DirectionArrows").renderer.material;
		float y = fan.eulerAngles.y;
		Assert.Equal(0.2f, arrows.GetTextureOffset("_MainTex").x, 3);
		run.Do("wait 0.6");
		// The fan turns between 30 and 60 degrees a second, so 0.6 s adds 18 to 36 degrees.
		Assert.InRange(fan.eulerAngles.y - y, 0.6f * 30, 0.6f * 60);
		Assert.Equal(0.4f, arrows.GetTextureOffset("_MainTex").x, 3);
	}

	[Fact]
	public void HeadlightFlaresFadeWithTheCameraAngle()
	{
		Run run = new Run(1, OwnedCar());
		run.Do("wait 1");
		Transform lights = Part(StaticCarsController.UserCurrentCar.CarGO, "LensLights");
		LensFlare back = lights.FindChild("BackRight").GetComponent<LensFlare>();
		Assert.True(back.gameObject.active);
		Assert.Equal(1f, back.brightness, 3);
		Assert.False(lights.FindChild("FrontLeft").gameObject.active);
		// Opening the body tuning page moves the camera, and the rear flare fades to 0.
		run.Do("tap Point1", "wait 1", "tap Point2", "wait 1");
		Assert.Equal("car_body_tuning", CreateMenu.PointsGT[0].texture.name);
		Assert.Equal(0f, back.brightness, 3);
		Assert.DoesNotContain("Exception", run.Out.ToString());
	}

	[Fact]
	public void TriggerEntryHidesTheTreesAndExitShowsThem()
	{
		Run run = new Run(1, OwnedCar());
		GameObject trigger = GameObject.Find("TreesTrigger");
		Renderer[] trees = GameObject.Find("Trees").GetComponentsInChildren<Renderer>();
		// The messages are sent without a collider, so only the show and hide of the tree
		// renderers is checked.
		trigger.SendMessage("OnTriggerEnter");
		Assert.All(trees, r => Assert.False(r.enabled));
		trigger.SendMessage("OnTriggerExit");
		Assert.All(trees, r => Assert.True(r.enabled));
	}

	[Fact]
	public void RaceTrafficMovesAndTheReflectionsFollowTheStart()
	{
		Run run = new Run(2, OwnedCar());
		Transform traffic = GameObject.Find("Transport 1(Clone)").transform;
		float z = traffic.position.z;
		run.Do("wait 1");
		// The spawned traffic moves 10 units down z in one second. The source object is not left
		// in the scene.
		Assert.Equal(z - 10, traffic.position.z, 1);
		Assert.Null(GameObject.Find("Transport 1"));
		Texture cube = StaticCarsController.UserCurrentCar.BodyGO.renderer.material.GetTexture("_Cube");
		Material bumper = Part(StaticCarsController.RivalCurrentCar.CarGO, "FrontElements/bumper").renderer.material;
		Assert.True(((RenderTexture)cube).isCubemap);
		// Before the start, the player's body and the rival's bumper share one live cubemap.
		Assert.Same(cube, bumper.GetTexture("_Cube"));
		run.Do("click 512 300", "wait 1", "tap PedalGasGO", "wait 5");
		Assert.True(CarDragControllerClass.RaceStartBool);
		// After the start, the bumper takes the static city cubemap, while the rival's body keeps
		// the live one.
		Assert.Equal("city_cubemap", bumper.GetTexture("_Cube").name);
		Assert.Same(cube, StaticCarsController.RivalCurrentCar.BodyGO.renderer.material.GetTexture("_Cube"));
	}

	[Fact]
	public void StudioShowsItsCarAndRunsItsScripts()
	{
		Run run = new Run(3, Run.Owning(30, 1, new[] { "Admiral!0,0,1,1,1,1,!" }));
		string screen = run.Do("wait 1", "screen");
		Assert.Contains("label [0,0 200x200] 100", screen);
		CurrentCarInfo car = StaticCarsController.UserCurrentCar;
		Assert.Equal("Admiral", car.CarGO.name.Replace("(Clone)", ""));
		// The first three colour values in the car entry, 0,0,1, come out as blue on the body.
		Assert.Equal(Color.blue, car.BodyGO.renderer.material.color);
		Assert.False(car.CarGO.GetComponent<TestAddBlobs>().SoundEnable);
		Assert.Equal("HardStudio", car.BodyGO.renderer.material.GetTexture("_Cube").name);
		GameObject showroom = GameObject.Find("ShowroomCar");
		Assert.Null(showroom.rigidbody);
		Assert.False(showroom.GetComponent<Drivetrain>().enabled);
		Assert.Equal(2, showroom.GetComponentsInChildren<Renderer>().Single(r => r.name == "TireFL").gameObject.layer);
		Texture cube = Part(showroom, "Body/kit_standart/body").renderer.sharedMaterial.GetTexture("_Cube");
		Assert.True(((RenderTexture)cube).isCubemap);
		Assert.Same(cube, Part(showroom, "Body/window").renderer.sharedMaterial.GetTexture("_SpecCubeIBL"));
		Assert.True(((RenderTexture)GameObject.Find("StudioFloor").renderer.material.GetTexture("_Cube")).isCubemap);
		GameObject.Find("CubemapNode").SendMessage("OnDrawGizmos");
		// The gizmo and pre-render hooks are called directly, so any exception from them shows up
		// in the output.
		GameObject.Find("Main Camera").GetComponent<FinalBlit>().OnPreRender();
		Assert.DoesNotContain("Exception", run.Out.ToString());
		run = run.Restart(1);
		Assert.Equal("Admiral", StaticCarsController.UserCurrentCar.CarGO.name.Replace("(Clone)", ""));
	}

	[Fact]
	public void InventoryEquipsTheListedItemsAndARandomOneOnATap()
	{
		Run run = new Run(4);
		InvEquipment equipment = GameObject.Find("Character").GetComponent<InvEquipment>();
		Assert.Null(equipment.GetComponent<EquipItems>());
		Assert.Equal("Sword", equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
		Assert.Equal("Helmet", equipment.GetItem(InvBaseItem.Slot.Head).baseItem.name);
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Body));
		Assert.Equal("SwordModel(Clone)", Part(equipment.gameObject, "WeaponPoint").GetChild(0).name);
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head, InvBaseItem.Slot.Body };
		InvGameItem[] before = slots.Select(equipment.GetItem).ToArray();
		run.Do("tap EquipRandomItem");
		// Single fails unless exactly one of the four slots changed after the tap.
		int changed = Enumerable.Range(0, slots.Length).Single(i => equipment.GetItem(slots[i]) != before[i]);
		Assert.Equal(slots[changed], equipment.GetItem(slots[changed]).baseItem.slot);
		// The slot name plus Point, such as WeaponPoint, is where the item's model is attached.
		Assert.Equal(1, Part(equipment.gameObject, slots[changed] + "Point").childCount);
	}

	[Fact]
	public void SlotsSwapTheirItemWithTheHeldOneAndRefuseAnItemOfAnotherSlot()
	{
		Run run = new Run(4);
		Transform weaponPoint = GameObject.Find("WeaponPoint").transform;
		// The sword's display name is read from the screen so that it can be followed between
		// slots.
		string sword = run.Screen().Split('\n').First(l => l.Contains("WeaponSlot:")).Split(": ")[1];
		run.Do("tap WeaponSlot", "tap HeadSlot");
		string screen = run.Screen();
		Assert.Contains("WeaponSlot: empty", screen);
		// The head slot refuses the held sword and keeps its own item, so the sword stays held.
		Assert.Contains("HeadSlot: ", screen);
		Assert.DoesNotContain("HeadSlot: empty", screen);
		Assert.Equal(0, weaponPoint.childCount);
		screen = run.Do("tap StorageSlot2", "screen");
		Assert.Contains("StorageSlot2: " + sword, screen);
		// Picking the sword up from storage and tapping the weapon slot puts it back and restores
		// its model.
		screen = run.Do("tap StorageSlot2", "tap WeaponSlot", "screen");
		Assert.Contains("StorageSlot2: empty", screen);
		Assert.Contains("WeaponSlot: " + sword, screen);
		Assert.Equal(1, weaponPoint.childCount);
	}
}
