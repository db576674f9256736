/*
 * Shows a titled list of settings, each line a name, a value and an optional remark row, with left
 * and right arrows that step the value. The constructor lays out every line's rectangles from the
 * screen size, and Build creates the arrow textures. Update turns an arrow click into a call to
 * the line's handler, whose returned string becomes the shown value, and Destroy removes the
 * arrows.
 */
using UnityEngine;
using System;

public class SettingsLine {

	public string Name;
	public string Data;
	public string Remark;
	public bool HasRemark;
	public Rect NameRect;
	public Rect DataRect;
	public Rect RemarkRect;
	public Rect[] ArrowsRects;
	public GUITexture[] ArrowsGTs;
	public SettingsChange Handle;
	public SettingsLine(string _name, string _data, SettingsChange _handle) : this(_name, _data, _handle, string.Empty) {
	}
	public SettingsLine(string _name, string _data, SettingsChange _handle, string _remark) {
		Name = _name;
		Data = _data;
		Remark = _remark;
		// Any non-empty remark gets its own row under the line; the three-argument constructor
		// passes an empty one.
		HasRemark = Remark != string.Empty;
		Handle = _handle;
	}
}

public sealed class SettingsWindow : TitleExtendedWindow {

	private int CurrentPush = 0;
	private int LinesCount;
	private SettingsLine[] Lines;

	private GUIStyle NameTextStyle;
	private GUIStyle DataTextStyle;

	public SettingsWindow(string _title, SettingsLine[] _lines) : base(_title) {
		Lines = _lines;
		LinesCount = Lines.Length;
		
		float SettingsX = Position.x + 20;
		float SettingsOffset = 0.0625f*Screen.width;
		// Row height is 10.4% of the screen height but at least 40: at 360 high, the 37.4 it gives
		// is raised to 40.
		float SettingsHeight = 0.104f*Screen.height;
		float SettingsWidth = Position.width - SettingsX*2;
		if(SettingsHeight < 40) {
			SettingsHeight = 40;
		}

		for(int i=0; i < LinesCount; i++) {
			SettingsLine LineI = Lines[i];

			float SettingsY = 0;
			if(i == 0) {
				SettingsY = Position.y + 60;
				if(ScreenValues.SmallResolution) {
					SettingsY = Position.y + 40;
				}
			} else {
				SettingsLine PrevSettingsLine = Lines[i-1];
				// Each line starts one row below the previous one, or two rows below when the
				// previous line has a remark.
				SettingsY = PrevSettingsLine.NameRect.top + SettingsHeight;
				if(PrevSettingsLine.HasRemark) {
					SettingsY += SettingsHeight;
				}
			}
			Rect NameRect = LineI.NameRect = new Rect(
				SettingsX, SettingsY, SettingsWidth*0.65f, SettingsHeight
			);
			Rect DataRect = LineI.DataRect = new Rect(
				NameRect.x + SettingsOffset + NameRect.width, SettingsY, SettingsWidth - NameRect.width, SettingsHeight
			);
			if(LineI.HasRemark) {
				LineI.RemarkRect = new Rect(
					SettingsX, SettingsY + SettingsHeight, SettingsWidth, SettingsHeight
				);
			}

			LineI.ArrowsRects = new Rect[] {
				new Rect(NameRect.x + NameRect.width, Screen.height - SettingsY - SettingsOffset, SettingsOffset, SettingsOffset),
				new Rect(DataRect.x + DataRect.width, Screen.height - SettingsY - SettingsOffset, SettingsOffset, SettingsOffset)
			};
			LineI.ArrowsGTs = new GUITexture[2];
		}

		TitleRect.x = SettingsX;
		NameTextStyle = new GUIStyle(StaticWindowController.ListTextStyle);
		NameTextStyle.alignment = TextAnchor.MiddleLeft;
		DataTextStyle = new GUIStyle(StaticWindowController.ListTextStyle);
		DataTextStyle.alignment = TextAnchor.MiddleCenter;

	}

	public override void Build() {
		base.Build();

		for(int i=0; i < LinesCount; i++) {
			for(int j=0; j < 2; j++) {
				string Side = (j == 0 ? "left" : "right");
				string GOName = "LineArrow"+Side+"GO"+i;
				string TextureName = "list_arrow_"+Side;
				GameObject GO = StaticHelpFunctions.CreateGUITexture(
					4,
					GOName, TextureName, Lines[i].ArrowsRects[j]
				);
				Lines[i].ArrowsGTs[j] = GO.guiTexture;
				Lines[i].ArrowsGTs[j].color = new Color(0.5f, 0.5f, 0.5f, 0.35f);
			}
		}
	}

	public override void Update() {
		base.Update();
		if(Input.GetMouseButtonDown(0)) {
			for(int i=0; i < LinesCount; i++) {
				for(int j=0; j < 2; j++) {
					if(Lines[i].ArrowsRects[j].Contains(Input.mousePosition)) {
						CurrentPush = (i+1)*(j == 0 ? -1 : 1);
						ChangeArrowAplha(i, j, true);
					}
				}
			}
		}
		if(CurrentPush != 0 && Input.GetMouseButtonUp(0)) {
			int LineNumber = Math.Abs(CurrentPush)-1;
			int Difference = Math.Sign(CurrentPush);
			int ArrowNumber = Difference < 0 ? 0 : 1;
			if(Lines[LineNumber].ArrowsRects[ArrowNumber].Contains(Input.mousePosition)) {
				// The handler gets -1 or +1 only when the release is on the pressed arrow; the
				// arrow is dimmed again either way.
				Lines[LineNumber].Data = Lines[LineNumber].Handle(Difference);
			}
			ChangeArrowAplha(LineNumber, ArrowNumber, false);
			CurrentPush = 0;
		}
	}

	private void ChangeArrowAplha(int _line, int _arrow, bool _push) {
		GUITexture GT = Lines[_line].ArrowsGTs[_arrow];
		Color C = GT.color;
		C.a = _push ? 0.5f : 0.35f;
		GT.color = C;
	}

	public override void OnGUI() {
		base.OnGUI();

		for(int i=0; i < LinesCount; i++) {
			SettingsLine SL = Lines[i];
			GUI.Label(SL.NameRect, SL.Name, NameTextStyle);
			GUI.Label(SL.DataRect, SL.Data, DataTextStyle);
			if(SL.HasRemark) {
				GUI.Label(SL.RemarkRect, SL.Remark, NameTextStyle);
			}
		}
	}

	public override void Destroy() {
		base.Destroy();
		for(int i=0; i < LinesCount; i++) {
			for(int j=0; j < 2; j++) {
				MonoBehaviour.Destroy(Lines[i].ArrowsGTs[j].gameObject);
			}
		}
	}
}
