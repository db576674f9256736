/*
 * Shows a full-screen loading image with a spinning icon and a translated caption. The constructor
 * registers the instance as Configuration.LoadScreen. Build hides the other interface outside
 * level 0 and creates the visuals, OnGUI draws the caption, and Destroy removes the image, clears
 * the registration and brings hints and user information back.
 */
using UnityEngine;

public class LoadingScreen {

	private string LoadingText;

	private Rect LoadTextRect;
	private GUIStyle LoadTextStyle;
	
	private GameObject ScreenTextureGO;
	private GameObject ScreenLoadGO;
	
	public LoadingScreen() {
		Configuration.LoadScreen = this;
		LoadingText = Configuration.LangDictionary["LSLoadingText"];

		LoadTextRect = new Rect(
			0, Screen.height - 100, Screen.width, 60
		);
		LoadTextStyle = new GUIStyle(StaticWindowController.ListTextStyle);
		LoadTextStyle.alignment = TextAnchor.MiddleCenter;
		LoadTextStyle.normal.textColor = new Color(1, 0.305f, 0);
	}

	public void Build() {
		if(Application.loadedLevel != 0) {
			Configuration.ShowUserInformation(false);
			CreateMenu.ShowHints = false;
			StaticHelpFunctions.VisibleGUIObject(false);
			StaticHelpFunctions.VisibleOtherObjects(false);
		}
		ScreenTextureGO = StaticHelpFunctions.CreateGUITexture(
			5,
			"LoadingScreen", "wind1", new Rect(0, 0, Screen.width, Screen.height)
		);
		
		RotatableGuiItem Rotatabler = ScreenTextureGO.AddComponent<RotatableGuiItem>();
		// The icon is a tenth of the screen width: at 1280 wide it is 128 square, placed at x
		// 1172.
		float Size = Screen.width / 10f;
		Rotatabler.texture = (Texture2D)Resources.Load("load", typeof(Texture2D));
		Rotatabler.pos  = new Vector2(Screen.width - Size + 20, Screen.height - Size * 0.7f);
		Rotatabler.size = new Vector2(Size, Size);
	}
	
	public void OnGUI() {
		GUI.Label(LoadTextRect, LoadingText, LoadTextStyle);
	}

	public void Destroy() {
		MonoBehaviour.Destroy(ScreenTextureGO);
		Configuration.LoadScreen = null;
		CreateMenu.ShowHints = true;
		Configuration.ShowUserInformation(true);
	}
}
