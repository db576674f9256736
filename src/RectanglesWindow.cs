/*
 * Shows a titled window split into clickable tiles, each tile given by the cells of a byte grid
 * that hold its index. The constructor turns the grid into screen rectangles and, for career
 * races, colours won races green. Build creates a texture per tile, Update reports a click to the
 * handler and closes the window, and Destroy removes the textures.
 */
using UnityEngine;
using System;

public struct Point {

	private int x;
	private int y;
	public Point(int _cx, int _cy) { x = _cx; y = _cy; }
	public int X { get { return x; } set { x = value; } }
	public int Y { get { return y; } set { y = value; } }
	public override string ToString() {
		return String.Format("X: {0}, Y: {1}", x, y);
	}
}

public sealed class RectanglesWindow : TitleExtendedWindow {

	private int RectanglesCount;
	private GUITexture[] RectanglesGTs;
	private RectanglesStruct[] RectanglesData;
	private RectangleWindowType RectWindowType;
	private RectanglesWindowHandleDelegate Handle;

	private static GUIStyle TitleStyle;
	private static GUIStyle RectangleTextStyle;
	private static GUIStyle RectangleGreenTextStyle;

	private int CurrentPush = -1;

	public RectanglesWindow(
		string _title, byte[,] _matrix, string[] _rectangles_string,
		RectangleWindowType _type, RectanglesWindowHandleDelegate _handle
	) : base(_title) {
		RectanglesCount = _rectangles_string.Length;
		RectanglesData = new RectanglesStruct[RectanglesCount];
		RectanglesGTs = new GUITexture[RectanglesCount];
		RectWindowType = _type;

		TitleRect.x = Position.x;
		TitleRect.width = Position.width;

		TitleStyle = new GUIStyle(StaticWindowController.ListTitleStyle);
		TitleStyle.alignment = TextAnchor.UpperCenter;
		RectangleTextStyle = StaticWindowController.RectangleTextStyle;
		RectangleGreenTextStyle = new GUIStyle(RectangleTextStyle);
		RectangleGreenTextStyle.normal.textColor = new Color(0.0f, 0.42f, 0.10f);

		int RowsCount = _matrix.GetLength(0);
		int ColumnsCount = _matrix.GetLength(1);
		// Row-major scan: the first cell holding k becomes P1 and the last becomes P2, so each
		// tile is the box between them. In [[0,0,1],[2,2,1]], tile 0 spans (0,0)-(1,0) and tile 1
		// spans (2,0)-(2,1); an index not in the grid leaves both points at (0,0), one cell in the
		// corner.
		for(byte k=0; k < RectanglesCount; k++) {
			RectanglesStruct R = new RectanglesStruct();
			bool IsFirstPointNotFound = true;
			Point P1 = new Point();
			Point P2 = new Point();
			for(byte i=0; i < RowsCount; i++) {
				for(byte j=0; j < ColumnsCount; j++) {
					if(_matrix[i,j] == k) {
						if(IsFirstPointNotFound) {
							P1.X = j;
							P1.Y = i;
							IsFirstPointNotFound = false;
						}
						P2.X = j;
						P2.Y = i;
					}
				}
			}

			// These test the column of the tile's last cell, that is, whether it touches the right or
			// left edge of the grid.
			bool IsLastColumn = P2.X == ColumnsCount-1;
			bool IsFirstColumn = P2.X == 0;
			int SW = 5;
			int SH = 10;
			// Tiles not in the last column lose 10 pixels of width for the gap; last-column tiles
			// gain 5.
			int SHDiscount = !IsLastColumn ? SH : -SW;

			Vector2 WSize = new Vector2(Position.width - SH*2, Position.height - 60);
			Rect RRect = new Rect(
				(float)P1.X / ColumnsCount * WSize.x,
				(float)P1.Y / RowsCount * WSize.y,
				(float)(P2.X-P1.X+1) / ColumnsCount * WSize.x,
				(float)(P2.Y-P1.Y+1) / RowsCount * WSize.y
			);
			
			R.TextStyle = RectangleTextStyle;
			if(RectWindowType == RectangleWindowType.CarrerRacesWindow) {
				int LevelNumber = StaticCarsController.UserCurrentCar.PowerLevel-1;
				// Win flags are stored per power level in blocks of LEVEL_CARRER_RACES_COUNT, and
				// k indexes into the block for the current car's level.
				bool RaceWon = Configuration.Data.CarrerRacesWin[LevelNumber*Configuration.LEVEL_CARRER_RACES_COUNT + k];
				R.Color = RaceWon ? 1 : 0;
				if(RaceWon) {
					R.TextStyle = RectangleGreenTextStyle;
				}
			}
			
			// BoundsRect is in screen space with a bottom-left origin, to match
			// Input.mousePosition, and GUIRect flips y for GUI.Label. With Screen.height 600 and a
			// tile at RRect.y 0 with height 100, BoundsRect.y = 600-0-100-50-10 = 440 with height
			// 95, and GUIRect.y = 600-440-95 = 65.
			R.BoundsRect = new Rect(
				Position.x + RRect.x + (IsFirstColumn ? SH : SW), Screen.height - RRect.y - RRect.height - 50 - SH, RRect.width - SHDiscount, RRect.height - SW
			);
			R.GUIRect = new Rect(R.BoundsRect);
			R.GUIRect.y = Screen.height - R.GUIRect.y - R.GUIRect.height;
			R.Text = _rectangles_string[k];
			RectanglesData[k] = R;
		}

		Handle = _handle;
	}

	private static Color[] RectangleColors = new Color[] { new Color(0.5f, 0.5f, 0.5f), new Color(0.0f, 0.35f, 0.0f) };
	public override void Build() {
		base.Build();

		for(int i=0; i < RectanglesCount; i++) {
			RectanglesStruct R = RectanglesData[i];
			RectanglesGTs[i] = StaticHelpFunctions.CreateGUITexture(
				4,
				"Rectangle"+i, "window", R.BoundsRect
			).guiTexture;
			RectanglesGTs[i].color = RectangleColors[R.Color];
			ChangeRectangleAlpha(i, false);
		}
	}

	public override void Update() {
		if(Input.GetMouseButtonDown(0)) {
			// The loop does not break, so where tiles overlap, the one with the highest index
			// takes the press.
			for(int i=0; i < RectanglesCount; i++) {
				if(RectanglesData[i].BoundsRect.Contains(Input.mousePosition)) {
					CurrentPush = i;
					ChangeRectangleAlpha(i, true);
				}
			}
		}
		// The handler runs before Destroy. A release outside the pressed tile only restores its
		// transparency.
		if(CurrentPush != -1 && Input.GetMouseButtonUp(0)) {
			if(RectanglesData[CurrentPush].BoundsRect.Contains(Input.mousePosition)) {
				Handle(CurrentPush);
				Destroy();
			} else {
				ChangeRectangleAlpha(CurrentPush, false);
				CurrentPush = -1;
			}
		}
	}

	public override void OnGUI() {
		GUI.Label(TitleRect, Title, TitleStyle);
		for(int i=0; i < RectanglesCount; i++) {
			RectanglesStruct R = RectanglesData[i];
			GUI.Label(R.GUIRect, R.Text, R.TextStyle);
		}
	}

	public override void Destroy() {
		base.Destroy();
		for(int i=0; i < RectanglesCount; i++) {
			MonoBehaviour.Destroy(RectanglesGTs[i].gameObject);
		}
	}

	/// <summary>
	/// Keeps the tint set in Build and changes only alpha: 0.5 while pressed, 0.25 at rest.
	/// </summary>
	private void ChangeRectangleAlpha(int _number, bool _touch) {
		Color C = RectanglesGTs[_number].color;
		C.a = _touch ? 0.50f : 0.25f;
		RectanglesGTs[_number].color = C;
	}
}
