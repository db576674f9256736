/*
 * Pages through several lists one at a time in a titled window, with left and right arrows to the
 * neighbouring list. Each page is its own window: turning a page destroys the current one and
 * builds a new one for the next index. Build lays out the columns and arrows and hides user
 * information until Destroy shows it again. With a close callback, any mouse release closes the
 * window and calls it.
 */
using UnityEngine;

public sealed class ThumbedThroughWindow : TitleExtendedWindow {

	private int ListsCount;
	private WindowListStruct[] ListsStructs;	
	private WindowListStruct CurrentListStruct;
	private int ColumnsCount;

	private int CurrentListNumber;

	private bool CloseAtClick;
	private CallbackVoid CloseAtClickCB;

	private Rect[] ArrowsRects;
	private GUITexture[] ArrowsGTs;

	private Rect[] ColumnsRect;
	private string[] ColumnsStrings;

	private GUIStyle ListTextStyle;

	public ThumbedThroughWindow(WindowListStruct[] _lists_structs) : this(0, _lists_structs, null) {
	}

	public ThumbedThroughWindow(int _start_list_index, WindowListStruct[] _lists_structs) : this(_start_list_index, _lists_structs, null) {
	}

	public ThumbedThroughWindow(int _start_list_index, WindowListStruct[] _lists_structs, CallbackVoid _close_at_click_cb) {
		ListsCount = _lists_structs.Length;
		// An out-of-range start index falls back to the first list.
		if(_start_list_index < 0 || _start_list_index >= ListsCount) {
			_start_list_index = 0;
		}
		CurrentListNumber = _start_list_index;

		if(_close_at_click_cb != null) {
			CloseAtClick = true;
			CloseAtClickCB = _close_at_click_cb;
		}
		ListsStructs = _lists_structs;
		CurrentListStruct = ListsStructs[CurrentListNumber];
		ColumnsCount = CurrentListStruct.ColumnsCount;
		ColumnsStrings = CurrentListStruct.ColumnsStrings;
		ColumnsRect = new Rect[ColumnsCount];
		Title = CurrentListStruct.Title;

		ListTextStyle = StaticWindowController.ListTextStyle;
	}

	private int ArrowPush = -1;
	public override void Build() {
		base.Build();

		Configuration.ShowUserInformation(false);

		float ASize = 0.08f*Screen.width;
		// The arrow width, 8% of the screen, is shared out as a trim on each column: at 1000 wide
		// with two columns each loses 40, so a column of 0.5 in an 800-wide window gets 360.
		float AOffset = ASize/ColumnsCount;
		for(int i=0; i < ColumnsCount; i++) {
			float ColumnWidth = CurrentListStruct.ColumnsWidths[i]*Position.width - AOffset;
			float x = Position.x;
			float y = Position.y + 20 + (ScreenValues.SmallResolution ? 15 : 30);
			if(i != 0) {
				Rect PR = ColumnsRect[i-1];
				// This equals PR.x + PR.width, so each column starts where the previous one ends;
				// the first column starts after the left arrow's width.
				x += PR.x + PR.width - Position.x;
			} else {
				x += ASize;
			}
			ColumnsRect[i] = new Rect(x, y, ColumnWidth, Position.y);
		}

		float Top = Screen.height - Position.y - 32 - Position.height/2;
		ArrowsRects = new Rect[] {
			new Rect(Position.x, Top, ASize, ASize),
			new Rect(Position.x + Position.width - ASize, Top, ASize, ASize)
		};
		ArrowsGTs = new GUITexture[2];
		// No arrow is made at the first or last list, so ArrowsGTs keeps nulls there, and Update
		// and Destroy check for them.
		bool[] ArrowsInactive = { CurrentListNumber == 0, CurrentListNumber == ListsCount-1 };
		for(int i=0; i < 2; i++) {
			if(!ArrowsInactive[i]) {
				
				string Side = (i == 0 ? "left" : "right");
				string GOName = "ListArrow"+Side+"GO";
				string TextureName = "list_arrow_"+Side;
				GameObject GO = StaticHelpFunctions.CreateGUITexture(
					4,
					GOName, TextureName, ArrowsRects[i]
				);
				ArrowsGTs[i] = GO.guiTexture;
				ArrowsGTs[i].color = new Color(0.5f, 0.5f, 0.5f, 0.35f);
			}
		}
	}

	public override void Update() {
		if(Input.GetMouseButtonDown(0)) {
			for(int i=0; i < 2; i++) {
				if(ArrowsGTs[i] != null) {
					if(ArrowsRects[i].Contains(Input.mousePosition)) {
						ArrowPush = i;
						ChangeArrowAlpha(i, true);
					}
				}
			}
		}
		if(Input.GetMouseButtonUp(0)) {
			if(ArrowPush != -1) {
				if(ArrowsRects[ArrowPush].Contains(Input.mousePosition)) {
					// SwitchList builds the new window without a close callback.
					SwitchList(ArrowPush == 0 ? -1 : 1);
				} else {
					ChangeArrowAlpha(ArrowPush, false);
					ArrowPush = -1;
				}
			}
			// Runs after the arrow check, on every release wherever the mouse is.
			if(CloseAtClick) {
				Destroy();
				CloseAtClickCB();
			}
		}
	}

	public override void OnGUI() {
		base.OnGUI();

		for(int i=0; i < ColumnsCount; i++) {
			GUI.Label(ColumnsRect[i], ColumnsStrings[i], ListTextStyle);
		}
	}

	public override void Destroy() {
		base.Destroy();
		for(int i=0; i < 2; i++) {
			if(ArrowsGTs[i] != null) {
				MonoBehaviour.Destroy(ArrowsGTs[i].gameObject);
			}
		}
		Configuration.ShowUserInformation(true);
	}

	private void SwitchList(int _difference) {
		int NewStartId = CurrentListNumber + _difference;
		// A step past either end does nothing.
		if(NewStartId >= 0 && NewStartId < ListsCount) {
			Destroy();
			new ThumbedThroughWindow(NewStartId, ListsStructs).Build();
		}
	}

	private void ChangeArrowAlpha(int _index, bool _touch) {
		Color C = ArrowsGTs[_index].color;
		C.a = _touch ? 0.5f : 0.35f;
		ArrowsGTs[_index].color = C;
	}
}
