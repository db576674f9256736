/*
 * Shows a text label inset 20 units inside the window; after more than one second, a left mouse
 * release closes it and calls the optional handler with true.
 */
using UnityEngine;

public class TextWindow : Window
{
	protected string Text;
	protected Rect TextPosition;

	protected float ForBuildTime;

	protected WindowHandleDelegate Handler;

	public TextWindow(string _text) 
		: this(_text, null)
	{}

	public TextWindow(string _text, WindowHandleDelegate _handle)
	{
		Text = _text;
		TextPosition = new Rect(Position.x + 20, Position.y + 20, Position.width - 40, Position.height - 40);
		ForBuildTime = 0f;

		Handler = _handle;
	}
	
	public override void Update()
	{
		// Time stops adding once past one second, which keeps the value bounded.
		if (ForBuildTime <= 1f)
			ForBuildTime += Time.deltaTime;

		if (ForBuildTime > 1f && Input.GetMouseButtonUp(0))
			Destroy();
	}
	
	public override void OnGUI()
	{
		GUI.Label(TextPosition, Text, StaticWindowController.TextStyle);
	}

	public override void Destroy()
	{
		base.Destroy();

		if (Handler != null)
			Handler(true);
	}
}
