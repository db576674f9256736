/*
 * Measures frame rate from real time and publishes it once per second in the static Fps. Each
 * frame adds the rate 1/dt, and at the end of the interval the average of those rates becomes Fps
 * and the label text. Ten seconds below 20 fps can open a prompt offering graphics settings.
 */
using UnityEngine;

public class FPSCounter : MonoBehaviour
{
	[HideInInspector]
	public static float Fps = 15;

	public bool GUIState = true;
	private string ScreenString = string.Empty;
	private float UpdateInterval = 1;
	private int Frames = 0;
	private int	GotIntervals = 0;
	private float LastSample = 0;
	private float Accum = 0;
	private float Timeleft = 0;
	private Rect ScreenRect;
	private string CurrentQLevel = string.Empty;
	private float LowFPS = 0;
	private bool LowFPSWindowShow = false;
	static WindowHandleDelegate br;

	void Start()
	{
		Timeleft = UpdateInterval;
		LastSample = Time.realtimeSinceStartup;
	
		ScreenRect = new Rect (Screen.width - 80, Screen.height - 60, 200, 20);
		LowFPSWindowShow = Configuration.LowFPSWindowShow;
	}

	void Update()
	{
		float RealTime = Time.realtimeSinceStartup;
		float pretime = RealTime - LastSample;
		LastSample = RealTime;
		Frames ++;          
	
		Timeleft -= pretime;
		// This averages per-frame rates: frame times of 0.02 and 0.05 give (50 + 20) / 2 = 35.
		Accum += 1 / pretime;
		if( Timeleft <= 0f )
		{
			Fps = Accum / Frames;
			Timeleft = UpdateInterval;
			Accum = 0f;
			Frames = 0;
			GotIntervals ++;
			ScreenString = Fps.ToString("f0") + " | " + CurrentQLevel;
		}
		if (Fps >= 20)
		{
			// Fps changes only once per second, so any interval at 20 or above resets the low-rate
			// timer.
			if (LowFPS > 0) { LowFPS = 0 ; }
		}
		else
		{
			if (!LowFPSWindowShow)
			{
				LowFPS += Time.deltaTime;
				// The prompt appears only outside races, after the first launch and above the
				// lowest quality level. The flag stored in Configuration keeps it from showing
				// again.
				if (LowFPS > 10 && Configuration.Mode != GameModeE.Race && Configuration.Data.NotFirstLaunch && Configuration.Data.GraphicsQualityLevel > 0)
				{
					new ConfirmationWindow(Configuration.LangDictionary["LowFPSAttention"], delegate(bool _yes) {
					
						if (_yes)
						{
							new SettingsMenu(2).Build();
						}
					
					}).Build();
					LowFPSWindowShow = Configuration.LowFPSWindowShow = true;
				}
			}
		}
		// Because this is read after the label is built, the label shows the level from an earlier
		// frame.
		CurrentQLevel = QualitySettings.currentLevel.ToString();
	}
	
	void OnGUI()
	{
		if (GUIState)
		{
			GUI.Label (ScreenRect, ScreenString);
		}
	}
}
