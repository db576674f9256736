using UnityEngine;
/// <summary>
/// Hint zone made of a translucent touch rect, an arrow and a label; a negative ArrowRect.x means a
/// left arrow drawn in red.
/// </summary>
public class TutorialZone
{
		// Current touch area
		public Rect TouchArea;
		// Touch area color
		public Color TouchColor;
		// Touch area gameobject
		public GameObject TouchGO;
		// Information text of current zone
		public string Text;
		// Rectangle with text
		public Rect GUIRect;
		// Text style
		public GUIStyle TextStyle;
		// Arrow rect
		public Rect ArrowRect;
		// Arrow color
		public Color ArrowColor;
		// Gameobject of arrow
		public GameObject ArrowGO;
		
		//	TutorialZone constructor
		public TutorialZone (string _text, Rect _touch_area, Rect _arrow_rect)
		{
				//	Set input values
				Text = _text;
				TouchArea = _touch_area;
				ArrowRect = _arrow_rect;
				//	Get arrow direction
				bool _to_left = (ArrowRect.x < 0);
				//	Build text style
				TextStyle = new GUIStyle (StaticWindowController.RectangleTextStyle);
				if (_to_left) {
						// Set red text color 
						TextStyle.normal.textColor = new Color (1f, 0f, 0f);
				} else {
						// Set white text color
						TextStyle.normal.textColor = new Color (1f, 1f, 1f);
				}
				// The font scales with screen width: 800 px gives 16, and 1280 px gives a factor
				// of 0.6, so round(1.2 * 16) = 19. Small resolutions always use 10.
				float _factor = (Screen.width / 800f - 1f);
				int _font_size = System.Convert.ToInt32 (Mathf.Round ((1f + _factor / 3f) * 16f));
				if (ScreenValues.SmallResolution) {
						_font_size = 10;
				}
				TextStyle.fontSize = _font_size;
				TextStyle.alignment = TextAnchor.UpperLeft;
		}
		//	Build current tutorial zone
		public void Build ()
		{
				TouchGO = StaticHelpFunctions.CreateGUITexture (2, "TouchArea", "window", TouchArea);
				//	Build arrow rect
				float _arrow_width, _arrow_height, _arrow_x, _arrow_y;
				bool _to_left = (ArrowRect.x < 0);
				if (_to_left) {
						//	to left (for tachometer texture)
						_arrow_width = ArrowRect.width * Screen.width;
						_arrow_height = _arrow_width / ArrowRect.height;
						_arrow_x = TouchArea.xMin + TouchArea.width * 1.1f;
						_arrow_y = TouchArea.yMin - _arrow_height / 2f + TouchArea.height * ArrowRect.y;
				} else {
						//	to right 
						_arrow_width = -ArrowRect.width * Screen.width;
						_arrow_height = -_arrow_width / ArrowRect.height;
						_arrow_x = TouchArea.xMin - 50f;
						_arrow_y = TouchArea.yMin + TouchArea.height * ArrowRect.y - _arrow_height / 2f;
				}
				Rect _arrow_rect = new Rect (_arrow_x, _arrow_y, _arrow_width, _arrow_height);
				ArrowGO = StaticHelpFunctions.CreateGUITexture (2, "Arrow", "arrow", _arrow_rect);
				//	Change zones transparence and colors
				if (_to_left) {
						ArrowColor = new Color (1f, 0f, 0f, 0.2f);
						TouchColor = new Color (1f, 0f, 0f, 0.3f);
				} else {
						ArrowColor = new Color (1f, 1f, 1f, 0.2f);
						TouchColor = new Color (1f, 1f, 1f, 0.2f);
				}
				ArrowGO.guiTexture.color = ArrowColor;
				TouchGO.guiTexture.color = TouchColor;
				//	Build info rect
				if (_to_left) {
						// The label uses GUI coordinates with y down, so its y is flipped against
						// Screen.height.
						GUIRect = new Rect (_arrow_rect);
						GUIRect.y = Screen.height - GUIRect.y - GUIRect.height * 1.5f;
						GUIRect.x += _arrow_width * 0.35f;
						GUIRect.width = GUIRect.width;
				} else {
						GUIRect = new Rect (_arrow_rect);
						GUIRect.width = -GUIRect.width;
						GUIRect.height *= 5;
						GUIRect.y = Screen.height - TouchArea.y - TouchArea.height;
						GUIRect.x += _arrow_width * 1.25f;
				}
		}
		//	Replace this tutorial button color
		public void DefaultColor ()
		{
				ReplaceColor (new Color (1f, 1f, 1f, 0.2f));
		}
		//	Replace this tutorial button color
		public void ReplaceColor (Color _color)
		{
				// Keeps the alpha set in Build, so color changes never alter transparency.
				_color.a = ArrowColor.a;
				ArrowGO.guiTexture.color = _color;
				TouchGO.guiTexture.color = _color;
		}
		//	Show or unshow current zone
		public void ShowRect (bool _show)
		{
				TouchGO.guiTexture.enabled = _show;
				ArrowGO.guiTexture.enabled = _show;
		}
		//	Replace text of current button
		public void ReplaceText (string _new_text)
		{
				Text = _new_text;
		}
		//	OnGUI function
		public void OnGUI ()
		{
				GUI.Label (GUIRect, Text, TextStyle);
		}
		//	Destroy tutorial GameObjects
		public void Disabled ()
		{
				// Build must have run first, or the objects are not there.
				Object.Destroy (ArrowGO);
				Object.Destroy (TouchGO);
		}

}
