/*
 * Keeps one bottom-bar menu at a time in static state. Init copies a Menu's buttons, hints and
 * widths and lays out a centred row of button textures over a base panel, with a back button when
 * the menu has a parent. Update, run each frame, turns a press and a matching release into the
 * menu's handlers. OnGUI draws the held button's hint or the menu description, and Destroy removes
 * the row. Destroyed gates Update and OnGUI, and CurrentPush carries a press across frames to its
 * release.
 */
using UnityEngine;

public static class CreateMenu {

	public static Color[] BackButtonColors = new Color[] {
		new Color(0xAD/255f, 0x8E/255f, 0, 0.5f), new Color(0.5f, 0.5f, 0.5f, 0.5f)
	};
	/// <summary>
	/// Init fills only indices 0 and 1, from scene objects, and only outside Race and Studio modes;
	/// ChangeCameraPosition reads them by index.
	/// </summary>
	public static Transform[] CameraPositions = new Transform[3];

	/// <summary>
	/// Destroy reads this flag before Init resets it, so an old menu is torn down with the
	/// animation setting it was built with.
	/// </summary>
	public static bool AnimationEnabled = true;
	public static bool ShowUnionMenu = true;
	public static bool Destroyed = true;
	public static bool ShowHints = true;
	public static GUIStyle HintStyle;
	
	/// <summary>
	/// Текущий объект меню
	/// </summary>
	public static Menu Reference;

	public static Rect[] PointsRects, HintsRects;
	/// <summary>
	/// Увеличение размера кнопки
	/// </summary>
	public static int[] PointsWidth;
	public static GameObject[] Points;
	public static GUITexture[] PointsGT;

	public static int CurrentPush = -1;
	public static int OldCurrentPush = -1;

	/// <summary>
	/// Камера сцены
	/// </summary>
	public static Camera CurrentCamera;
	public static GameObject BasePanelGO;
	public static GameObject BackButtonGO;

	public static GameObject PointsParentGO;
	public static Rect BackButtonRect;

	public static Rect MenuDescriptionRect;
	public static string MenuName;
	public static int PointsCount;
	public static float AnimationWait;
	public static float SwitchUnionTime;
	public static string[] PointsStrings;
	public static string[] PointsButtons;
	public static SideList CSideList;

	/// <summary>
	/// Создание нового меню
	/// </summary>
	public static void Init(Menu _reference) {
		// When an old menu exists its objects are torn down and the base panel is kept, unless
		// Destroy took it too (animation off); a missing panel is created.
		if(PointsParentGO != null) {
			Destroy();
		}
		if(PointsParentGO == null || !AnimationEnabled) {
			BasePanelGO = StaticHelpFunctions.CreateGUITexture(
				0,
				"GUIBasePanel", "GUIBasePanel",
				new Rect(0, 0, Screen.width, ScreenValues.MenuHeight)
			);
		}

		Destroyed = false;
		AnimationEnabled = true;
		if(Configuration.Mode == GameModeE.Race) {
			AnimationEnabled = false;
		}

		MenuName = _reference.MenuName;
		PointsButtons = _reference.PointsButtons;
		PointsCount = PointsButtons.Length;
		PointsStrings = new string[PointsCount];
		PointsWidth = _reference.PointsWidths;

		// Only the hint strings are copied. PointsButtons and PointsWidth share the Menu's arrays,
		// and ChangeButton writes only to the copy.
		System.Array.Copy(_reference.PointsStrings, PointsStrings, PointsCount);

		Points = new GameObject[PointsCount];
		PointsGT = new GUITexture[PointsCount];
		PointsRects = new Rect[PointsCount];

		PointsParentGO = new GameObject("Menu:"+MenuName);

		HintsRects = new Rect[PointsCount];

		Reference = _reference;
		if(Reference.Parent != null) {
			BackButtonRect = ScreenValues.BackButtonRect;
			BackButtonGO = StaticHelpFunctions.CreateGUITexture(
				1,
				"BackButton",
				"back", BackButtonRect
			);
			BackButtonGO.transform.parent = PointsParentGO.transform;
			BackButtonGO.guiTexture.color = BackButtonColors[1];
		}

		GameObject MenuPointPrefab = (GameObject)Resources.Load("FirstMenuPoint", typeof(GameObject));
		GUITexture MenuPointPrefabGT = MenuPointPrefab.GetComponent<GUITexture>();

		float PointSize = ScreenValues.MenuPointSize;
		float MY = Screen.height - ScreenValues.MenuHeight;

		// Centres a row of default-size points: a screen 1280 wide with 4 points of size 100 gives
		// 440 as the left edge.
		float PointX = (Screen.width - PointsCount*PointSize)/2f;
		for(int i=0; i < PointsCount; i++) {
			// Calculate size and position of button
			float PointCustomSize = PointSize;
			float OY = 0;
			if(PointsWidth[i] != 0) {
				// A non-zero width is a percentage added to the size: PointSize 100 and width 20
				// give 120, drop the button by 120/4.5 ≈ 26.7 and move PointX left by 60.
				PointCustomSize += PointCustomSize/100f*PointsWidth[i];
				OY = PointCustomSize/4.5f;
				PointX -= PointCustomSize/2f;
			}
			float PointXOffset = PointX;
			// After the first point, each one starts where the previous texture ends, so PointX
			// only places the first point.
			if(i > 0) {
				PointXOffset = PointsGT[i-1].pixelInset.x + PointsGT[i-1].pixelInset.width;
			}

			// Instantiate prefab
			Points[i] = (GameObject)Object.Instantiate(
				MenuPointPrefab,
				new Vector3(0, 0, 1),
				new Quaternion()
			);
			GameObject CurrentGO = Points[i];
			CurrentGO.name = "Point"+i;
			CurrentGO.transform.parent = PointsParentGO.transform;
			GUITexture CurrentGT = CurrentGO.guiTexture;
			CurrentGT.pixelInset = new Rect(
				PointXOffset, -OY, PointCustomSize, PointCustomSize
			);
			PointsGT[i] = CurrentGT;
			CurrentGT.texture = (Texture)Resources.Load(PointsButtons[i], typeof(Texture));

			// Interactive zone
			float ZoneX = PointX;
			// The click zone chains the same way but keeps y at 0, because it is tested against
			// Input.mousePosition, whose origin is the bottom-left corner.
			if(i > 0) {
				ZoneX = PointsRects[i-1].x + PointsRects[i-1].width;
			}
			PointsRects[i] = new Rect(ZoneX, 0, PointCustomSize, PointCustomSize);
			// A zero-height rect as wide as the menu bar, centred horizontally on the button's
			// texture and vertically on MY.
			HintsRects[i] = new Rect(0, 0, ScreenValues.MenuHeight, 0);
			HintsRects[i].center = new Vector2(CurrentGT.pixelInset.center.x, MY);

			// Animation
			CurrentGO.active = true;
			if(AnimationEnabled) {
				CurrentGO.animation.Play("ButtonFromLeft");
			}
		}
		MenuDescriptionRect = new Rect(0, MY, Screen.width, 30);

		if(Configuration.Mode != GameModeE.Race && Configuration.Mode != GameModeE.Studio) {
			CameraPositions[0] = GameObject.Find("CameraPositionShop").transform;
			CameraPositions[1] = GameObject.Find("CameraPositionVisual").transform;
		}
	}

	public static void Update() {
		Window CW = StaticWindowController.CurrentWindow;
		if(!Destroyed) {
			// While the current window darkens the menu, all menu input, including Escape, is
			// ignored.
			if(CW == null || CW != null && !CW.DarkMenu) {
				if(Input.GetMouseButtonDown(0)) {
					int MenuPointByClick = CheckMouseClick();
					if(MenuPointByClick != -1) {
						CurrentPush = MenuPointByClick;
						PointsGT[MenuPointByClick].color = BackButtonColors[0];
						PointsGT[MenuPointByClick].transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
					}
					if(BackButtonGO != null && BackButtonRect.Contains(Input.mousePosition)) {
						BackButtonGO.guiTexture.color = BackButtonColors[0];
					}
				}
				if(Input.GetMouseButtonUp(0)) {
					int MenuPointByClick = CheckMouseClick();
					// A click counts only when the press and the release land on the same point.
					if(MenuPointByClick != -1 && MenuPointByClick == CurrentPush) {
						// Points flagged in PointsShifts destroy this menu before their handler
						// runs, so the handler can build the next one.
						if(Reference.PointsShifts[CurrentPush]) {
							Destroy();
						} else if(AnimationEnabled) {
							PointsGT[MenuPointByClick].color = BackButtonColors[1];
							PointsGT[MenuPointByClick].transform.localScale = Vector3.zero;
							SwitchUnionTime = 1f;
							OldCurrentPush = CurrentPush;
						} else {
							PointsGT[CurrentPush].color = BackButtonColors[1];
							PointsGT[CurrentPush].transform.localScale = Vector3.zero;
						}
						// A SharedHandle, when set, replaces every per-point handler.
						if(Reference.SharedHandle != null) {
							Reference.SharedHandle();
						} else {
							Reference.PointsHandles[MenuPointByClick]();
						}
					} else if(CurrentPush != -1) {
						if(AnimationEnabled) {
							PointsGT[CurrentPush].color = BackButtonColors[1];
							PointsGT[CurrentPush].transform.localScale = Vector3.zero;
							SwitchUnionTime = 1f;
							OldCurrentPush = CurrentPush;
						} else {
							PointsGT[CurrentPush].color = BackButtonColors[1];
							PointsGT[CurrentPush].transform.localScale = Vector3.zero;
						}
					}
					if(BackButtonGO != null) {
						if(BackButtonRect.Contains(Input.mousePosition)) {
							Reference.BackButtonHandler();
						} else {
							BackButtonGO.guiTexture.color = BackButtonColors[1];
						}
					}
					CurrentPush = -1;
				}
				if(Input.GetKeyUp(KeyCode.Escape) && Reference != null) {
					Reference.BackButtonHandler();
				}
				if(CSideList != null) {
					CSideList.Update();
				}
			}
		}
	}

	public static void OnGUI() {
		if(ShowHints && !Destroyed && Reference != null) {
			// A held point shows its hint in place of the menu description. LoadingScreen turns
			// ShowHints off while it is up.
			if(CurrentPush != -1) {
				GUI.Label(HintsRects[CurrentPush], PointsStrings[CurrentPush], HintStyle);
			} else {
				GUI.Label(MenuDescriptionRect, Reference.MenuDescription, HintStyle);
			}
			if(CSideList != null) {
				CSideList.OnGUI();
			}
		}
	}

	public static int CheckMouseClick() {
		// Only clicks below 150 pixels from the bottom of the screen are tested. The first zone
		// that contains the mouse wins, and -1 means no point.
		if(Input.mousePosition.y < 150) {
			for(int i=0; i < PointsCount; i++) {
				if(PointsRects[i].Contains(Input.mousePosition)) {
					return i;
				}
			}
		} else {
			return -1;
		}
		return -1;
	}

	/// <summary>
	/// _id must lie within the current menu's PointsCount. The texture is loaded by name from
	/// Resources, and the new hint shows the next time the point is held.
	/// </summary>
	public static void ChangeButton(int _id, string _button, string _hint) {
		PointsGT[_id].texture = (Texture)Resources.Load(_button, typeof(Texture));
		PointsStrings[_id] = _hint;
	}

	/// <summary>
	/// An id of -1 hands the camera back to CarCameras. Any other id turns that script off and
	/// moves CurrentCamera to the stored transform, so CurrentCamera must be set and the index must
	/// have been filled by Init.
	/// </summary>
	public static void ChangeCameraPosition(int id) {
		CarCameras CC = GameObject.Find("Main Camera").GetComponent<CarCameras>();
		if(CC != null) {
			if(id != -1) {
				CC.enabled = false;
				CurrentCamera.transform.position = CameraPositions[id].position;
				CurrentCamera.transform.rotation = CameraPositions[id].rotation;
			} else {
				CC.enabled = true;
			}
		}
	}

	/// <summary>
	/// Удалить меню (объекты + все дочерние объекты)
	/// </summary>
	public static void Destroy() {
		float DestroyDelay = 2;
		Destroyed = true;
		// With animation, each point plays its exit clip, the parent object lives two more seconds
		// and the base panel is kept for the next menu. Without animation, the panel and the
		// points go at once.
		if(AnimationEnabled) {
			for(int i=0; i < PointsCount; i++) {
				if(Points[i] != null) {
					Points[i].animation.Play("ButtonToRight");
				}
			}
		} else {
			DestroyDelay = 0;
		}
		if(!AnimationEnabled) {
			Object.Destroy(BasePanelGO, DestroyDelay);
		}
		Object.Destroy(PointsParentGO, DestroyDelay);
		if(BackButtonGO != null) {
			Object.Destroy(BackButtonGO);
		}
	}
}
