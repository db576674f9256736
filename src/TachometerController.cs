/*
 * Drives an on-screen tachometer for a drag race. Build projects a plane's bounds to a screen rect
 * and splits it into up-shift and down-shift click zones. Each frame, Update turns engine RPM into
 * a shader cutoff value, maps it to a shift-timing state that recolours an LED and the shift
 * tutorial, and fails the race if the late state lasts over three seconds after the start. A click
 * in a zone calls SwitchGear, which sets the physics gear flags and starts a short lockout.
 * CurrentCamera must be set before Build, and Update does nothing until Build sets
 * StartAnimationStop.
 */
using UnityEngine;
public class TachometerController
{
		/// <summary>
		/// Seconds after a shift during which the cutoff value is frozen.
		/// </summary>
		private const float SWITCH_GEAR_INTERVAL = 0.35f;
		/// <summary>
		/// Static, so shared by every instance; screen pixels with the origin at the bottom left,
		/// as WorldToScreenPoint gives.
		/// </summary>
		public static Rect TachometerRect;
		public static Camera CurrentCamera;
		public CarDragControllerClass DragController;
		public static GameObject TachometerPlane;
		public GUITexture LEDGUITexture;
		private Material CutOffMaterial;
		private GearStateE OldGearState;
		private Drivetrain DrivetrainControl;
		public Rect[] TachometerButtons;
		private Texture[] ArrowsTexture;
		private float SwitchGearTime;
		private float MaxRPM;
		private float CurrentRPM;
		private float LastRPM;
		private float CutOffCoefficient;
		private int GearsCount;
		private int CurrentGear;
		private bool LastGear;
		private bool NeutralGear;
		private bool SwitchGearBool;
		private bool DownShift;
		// 0 - Up; 1 - Down; 2 - Default
		private Vector3[] TachometersTilts = new Vector3[] {
				new Vector3 (-3f, -180f, 0f),
				new Vector3 (3f, -180f, 0f),
				new Vector3 (0f, -180f, 0f)
		};
		/// <summary>
		/// -1 means no zone is held; otherwise 0 or 1, an index into TachometersTilts.
		/// </summary>
		private int CurrentPush = -1;
		// Delay time
		private float LateTime;
		private CarCameras CarCamerasComponent;
		// Animation stop-lag
		public  bool StartAnimationStop;

		/// <summary>
		/// The plane is found by name and then deactivated; GameObject.Find skips inactive objects,
		/// so a later instance would not find it.
		/// </summary>
		public TachometerController (CarDragControllerClass _drag_controller)
		{
				DragController = _drag_controller;
				DrivetrainControl = DragController.DrivetrainControl;
				MaxRPM = DrivetrainControl.maxRPM;
				TachometerPlane = GameObject.Find ("TachometerPlane");
				HideTachometer (false);
				CurrentGear = 2;
				GearsCount = DrivetrainControl.gearRatios.Length;
				CarCamerasComponent = CarDragControllerClass.CarCamerasComponent;
		}

		public void Build ()
		{
				StartAnimationStop = true;
				HideTachometer (false);
				//	Build outline rect in screen coordinates
				var _tach_rend = TachometerPlane.renderer;
				Bounds _renderer_bounds = _tach_rend.bounds;
				// Projecting the min and max bounds corners gives opposite corners of the rect.
				Vector3 _carmera_pos = CurrentCamera.WorldToScreenPoint (_renderer_bounds.min);
				Vector3 _max_carmera_pos = CurrentCamera.WorldToScreenPoint (_renderer_bounds.max);
				Vector3 _dif = _max_carmera_pos - _carmera_pos;
				// Example: min at (600, 40) and max at (780, 220) give a 180 by 180 rect, so the
				// up zone spans y 130 to 220, the down zone y 40 to 130, and each is 216 wide.
				TachometerRect = new Rect (_carmera_pos.x, _carmera_pos.y, _dif.x, _dif.y);
				Debug.Log (TachometerRect);
			// Index 0 is the up-shift zone (upper half) and index 1 the down-shift zone (lower
			// half), matching the SwitchGear argument and TachometersTilts; each is half the rect's
			// height and 1.2 times its width, in the bottom-left pixels of Input.mousePosition.
			TachometerButtons = new Rect[] {
					new Rect (TachometerRect.xMin, TachometerRect.yMin + TachometerRect.height / 2f, TachometerRect.width * 1.2f, TachometerRect.height / 2f),
					new Rect (TachometerRect.xMin, TachometerRect.yMin, TachometerRect.width * 1.2f, TachometerRect.height / 2f)
				};
				//	Set camera bounds
				RaceController.CarCamerasComponent.BordersSetup (Mathf.RoundToInt (TachometerRect.left));
				GameObject _led_go = new GameObject ("GUILED");
				// fix a bug with detects state light when pixelinset in negative values, positiom looks like that: Vector3(0f, 0f, 1f);
				_led_go.transform.position = new Vector3 (0f, 0f, 1f);
				// With zero scale, pixelInset alone sets the LED's on-screen pixel size and place.
				_led_go.transform.localScale = new Vector3 (0f, 0f, 0f); 
				LEDGUITexture = _led_go.AddComponent<GUITexture> ();
				//	Build LED light
				if (ScreenValues.SmallResolution) {
						// A 50 by 50 pixel square to the left of the tachometer and below its top
						// edge, with smaller offsets on small screens.
						LEDGUITexture.pixelInset = new Rect (TachometerRect.xMin - 75f, _max_carmera_pos.y - 110f, 50f, 50f);
				} else {
						LEDGUITexture.pixelInset = new Rect (TachometerRect.xMin - 100f, _max_carmera_pos.y - 133f, 50f, 50f);
				}
				LEDGUITexture.enabled = false;
				// Load arrow textures
				ArrowsTexture = new Texture[3];
				// Loads blue_arrow, green_arrow and red_arrow from Resources; this order matches
				// the tints in ChangeLEDColor.
				string[] _arrow_text = new string[3] {
						"blue",
						"green",
						"red"
				};
				for (int _t = 0; _t < 3; _t++) {
						ArrowsTexture [_t] = (Texture)(Resources.Load (_arrow_text [_t] + "_arrow", typeof(Texture)));
				}
				// The plane's second material, whose _Cutoff Update writes.
				CutOffMaterial = TachometerPlane.renderer.materials [1];
				DragController.SetupGUIBoxes ();
		}

		/// <summary>
		/// The index is a GearStateE cast to int. 0 hides the LED and restores the tutorial's
		/// default colour; 1 to 3 pick the arrow texture and tint at index minus one.
		/// </summary>
		private void ChangeLEDColor (int ColorIndex)
		{
				TutorialZone _shift_tutorial = CarDragControllerClass.ShiftTutorial;
				if (ColorIndex == 0) {
						LEDGUITexture.enabled = false;
						if (_shift_tutorial != null) {
								_shift_tutorial.DefaultColor ();
						}
				} else {
						Color[] _arrows_colors = new Color[] {
								new Color (0f, 0f, 1f),
								new Color (0f, 1f, 0f),
								new Color (1f, 0f, 0f)
						};
						LEDGUITexture.enabled = true;
						LEDGUITexture.texture = ArrowsTexture [ColorIndex - 1];
						if (_shift_tutorial != null) {
								_shift_tutorial.ReplaceColor (_arrows_colors [ColorIndex - 1]);
						}
				}
		}

		/// <summary>
		/// The argument is the active state itself, so false hides the plane.
		/// </summary>
		public static void HideTachometer (bool _visible)
		{
				TachometerPlane.active = _visible;
		}

		public void Update ()
		{
				if (StartAnimationStop) {
						CurrentRPM = DrivetrainControl.rpm;
						// Refreshes only when RPM moved by more than 25 and no shift lockout is
						// running. Example: maxRPM 8000 and rpm 6000 give 0.25.
						if (!SwitchGearBool && Mathf.Abs (CurrentRPM - LastRPM) > 25f) {
								CutOffCoefficient = 1f - CurrentRPM / MaxRPM;
								CutOffMaterial.SetFloat ("_Cutoff", CutOffCoefficient);
								LastRPM = CurrentRPM;
						}
						// SwitchGearBool is cleared on the first frame after the timer reaches
						// zero.
						if (SwitchGearTime > 0f) {
								SwitchGearTime -= Time.deltaTime;
						} else if (SwitchGearBool) {
								SwitchGearBool = false;
						}
						//	Switch Led light
						if (!LastGear) {
								GearStateE _current_state = GetCurrentGearState ();
								// The LED changes only when the state differs from the last one
								// shown.
								if (_current_state != OldGearState) {
										ChangeLEDColor ((int)_current_state);
										OldGearState = _current_state;
								}
								if (CarDragControllerClass.RaceStartBool) {
										// Time in Delay accumulates and resets on leaving it; past
										// 3 seconds the engine overheats and the race fails.
										if (_current_state == GearStateE.Delay) {
												LateTime += Time.deltaTime;
												if (LateTime > 3f) {
														CarDragControllerClass.EngineOverheating = true;
														CarDragControllerClass.FailureRace = true;
														LateTime = 0f;
												}
										} else {
												LateTime = 0f;
										}
								}
						} else {
								// Runs once per stretch of last gear: it hides the LED, shows the
								// last-shift tutorial text and records Early so it does not
								// repeat.
								if (OldGearState != GearStateE.Early) {
										ChangeLEDColor (0);
										OldGearState = GearStateE.Early;
										if (CarDragControllerClass.ShiftTutorial != null) {
												CarDragControllerClass.ShiftTutorial.ReplaceText (
														Configuration.LangDictionary ["TutorialShiftLast"]);
												CarDragControllerClass.ShiftTutorial.ShowRect (false);
										}
								}
						}
						bool _keyboard_input_up = false;
						bool _keyboard_input_down = false;
						bool _up = false;
						bool _down = false;
						// The first zone containing the mouse wins; the break stops the search
						// even when the shift is refused.
						if (Input.GetMouseButtonDown (0) || _keyboard_input_up || _keyboard_input_down) {
								for (int _zone = 0; _zone < 2; _zone++) {
										if (TachometerButtons [_zone].Contains (Input.mousePosition) || _keyboard_input_up || _keyboard_input_down) {
												if (_keyboard_input_up) {
														_zone = 0;
												} else if (_keyboard_input_down) {
														_zone = 1;
												}
												// Up-shifts are refused in the last gear;
												// down-shifts are refused in neutral and right after
												// another down-shift, until an up-shift clears
												// DownShift.
												if ((_zone == 0 && !LastGear) || (_zone == 1 && !NeutralGear && !DownShift)) {
														SwitchGear (_zone);
														TachometerPlane.transform.localEulerAngles = TachometersTilts [_zone];
														CurrentPush = _zone;
														DownShift = _zone == 1 ? true : false;
														if (_zone == 0) {
																DragController.ZLocalPosition = CarDragControllerClass.ShiftZLocalMax;
																DragController.AfterShiftZOffset = true;
														}
												}
												break;
										}
								}
						}
						// Releasing the button returns the plane to the default tilt.
						if (Input.GetMouseButtonUp (0) || _up || _down) {
								if (CurrentPush != -1) {
										TachometerPlane.transform.localEulerAngles = TachometersTilts [2];
										CurrentPush = -1;
								}
						}
				}
		}

		/// <summary>
		/// 0 shifts up and any other value shifts down. Resetting LastRPM to 0 makes the first
		/// frame after the lockout refresh the cutoff.
		/// </summary>
		public void SwitchGear (int i)
		{
				bool _is_up = (i == 0);
				// Set switch time state
				SwitchGearBool = true;
				SwitchGearTime = SWITCH_GEAR_INTERVAL;
				LastRPM = 0f;
				// Switch car phusics gear
				DragController.CurrentController.gearUp = _is_up;
				DragController.CurrentController.gearDown = !_is_up;

				// Derived from the drivetrain's gear plus or minus one. Example: with 7 gear
				// ratios, up from 5 gives 6, the last gear; down from 2 gives 1, neutral.
				CurrentGear = this.DragController.DrivetrainControl.gear + (_is_up ? 1 : -1);
				NeutralGear = (CurrentGear == 1);
				LastGear = (CurrentGear == GearsCount - 1);
				if (_is_up) {
						// Only up-shifts report timing, using the cutoff from before the shift.
						GearStateE _current_state = GetCurrentGearState ();
						this.DragController.SwitchGearUser (_current_state);
				}
		}

		/// <summary>
		/// Example with maxRPM 8000: rpm 7000 gives 0.125, Good; 7200 gives 0.1, Perfect; 7500
		/// gives 0.0625, Delay; anything above 0.2 stays Early.
		/// </summary>
		private GearStateE GetCurrentGearState ()
		{
				GearStateE _current_state = GearStateE.Early;
				if (CutOffCoefficient <= 0.2f) {
						if (CutOffCoefficient <= 0.07f) {
								_current_state = GearStateE.Delay;
						} else if (CutOffCoefficient <= 0.12f) {
								_current_state = GearStateE.Perfect;
						} else {
								_current_state = GearStateE.Good;
						}
				}
				return _current_state;
		}
}
