/*
 * One MenuController per scene feeds the static menu classes. Awake copies its inspector styles
 * and rival colours into StaticWindowController, CreateMenu, Configuration and
 * StaticCarsController, and gives CreateMenu the main camera. Update advances the shared game
 * clock and steps the menu and windows, and OnGUI draws everything while GUIEnabled is true. The
 * statics outlive the component, so a later scene's controller overwrites them in its own Awake.
 */
using UnityEngine;

/// <summary>
/// The start of each game scene: sets up the screen values and the shared styles, then runs the
/// menus, windows and race HUD every frame.
/// </summary>
public class MenuController : MonoBehaviour
{
	/// <summary>
	/// Static, so it keeps counting across scenes; nothing here resets it.
	/// </summary>
	public static float GameTime;
	public static bool GUIEnabled = true;
	/// <summary>
	/// When set, this car's HUD is drawn last in OnGUI, over the menus and windows.
	/// </summary>
	public static CarDragControllerClass UserCarController;

	public GUIStyle TextStyle;
	public GUIStyle ListTitleStyle;
	public GUIStyle ListTextStyle;
	public GUIStyle RectangleTextStyle;
	public GUIStyle HintStyle;
	public GUIStyle UserInfoTextStyle;
	public Color[] StandartRivalColors;

	void Awake ()
	{
		ScreenValues.Init();
		StaticWindowController.TextStyle = TextStyle;
		StaticWindowController.ListTitleStyle = ListTitleStyle;
		StaticWindowController.ListTextStyle = ListTextStyle;
		StaticWindowController.RectangleTextStyle = RectangleTextStyle;
		CreateMenu.HintStyle = HintStyle;
		Configuration.UserInfoTextStyle = UserInfoTextStyle;
		StaticCarsController.StandartRivalColors = StandartRivalColors;
		// GameObject.Find returns null when no object is named "Main Camera", and reading camera
		// then throws, so that camera must exist before this Awake runs.
		CreateMenu.CurrentCamera = GameObject.Find("Main Camera").camera;
	}

	void Update ()
	{
		GameTime += Time.deltaTime;
		CreateMenu.Update();
		StaticWindowController.Update();
	}

	void OnGUI ()
	{
		// This one flag hides all drawing; Update still runs while it is false.
		if (GUIEnabled)
		{
			Configuration.OnGUI();
			StaticCarsController.OnGUI();
			CreateMenu.OnGUI();
			StaticWindowController.OnGUI();
			if (Configuration.LoadScreen != null)
			{
				Configuration.LoadScreen.OnGUI();
			}
			if (UserCarController != null)
			{
				UserCarController.OnGUI();
			}
		}
	}

	public void LoadScene (int _id)
	{
		// Each call builds a new AsyncLoader object to carry out the load.
		new GameObject("AsyncLoader", typeof(AsyncLoader)).GetComponent<AsyncLoader>().LoadScene(_id);
	}
}
