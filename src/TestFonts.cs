/*
 * Draws the text 100 with TestStyle at the top-left corner.
 */
using UnityEngine;

public class TestFonts : MonoBehaviour
{
	public GUIStyle TestStyle;

	void Start()
	{

	}

	void Update()
	{
	
	}

	void OnGUI()
	{
		GUI.Label (new Rect (0, 0, 200, 200), "100", TestStyle);
	}
}
