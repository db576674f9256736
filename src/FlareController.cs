using System;
using System.Linq;
using UnityEngine;

/// <summary>
///     CarFlare controller class.
/// </summary>
public class FlareController : MonoBehaviour
{
    #region Properties!

    #region Static

    #endregion

    #region Non-Static

    /// <summary>
    ///     Number of flares.
    /// </summary>
    private Int32 FlaresCount = 0;
    /// <summary>
    ///     Car TransForm.
    /// </summary>
    private Transform CarTF = null;
    /// <summary>
    ///     Camera transform.
    /// </summary>
    private Transform CameraTF = null;
    /// <summary>
    ///     Array of CarFlares.
    /// </summary>
    private CarFlare[] Flares;
    /// <summary>
    ///     Start Car Y euler angle.
    /// </summary>
    private float StartCarY;
    /// <summary>
    ///     Is Race or Garage mode?
    /// </summary>
    private Boolean RaceMode = false;
    /// <summary>
    ///     lowQuality flag.
    /// </summary>
    private Boolean LowQualitySettings = false;
    /// <summary>
    ///     Is this rival car?
    /// </summary>
    private Boolean RivalCar = false;
    /// <summary>
    ///     CarCameras object.
    /// </summary>
    private CarCameras CC = null;

    #region Defaults

    /// <summary>
    ///     Default Front Fade Angle.
    /// </summary>
    private Single _def_fr_fa = 80f;
    /// <summary>
    ///     Default Front Edge Fade Angle.
    /// </summary>
    private Single _def_fr_efa = 30f;
    /// <summary>
    ///     Default Front X Angle.
    /// </summary>
    private Single _def_fr_xa = 30f;
    /// <summary>
    ///     Default Back Fade Angle.
    /// </summary>
    private Single _def_bk_fa = 80f;
    /// <summary>
    ///     Default Back Edge Fade Angle.
    /// </summary>
    private Single _def_bk_efa = 45f;
    /// <summary>
    ///     DefaultBack X Angle.
    /// </summary>
    private Single _def_bk_xa = 30f;

    #endregion

    #endregion

    #endregion

    #region Methods!

    #region Callbacks

    #region Unity

    /// <summary>
    ///     Start.
    /// </summary>
    void Start()
    {
        // get car TransForm.
        CarTF = this.transform;
        // rival car?
        RivalCar = CarTF.name.Contains("Rival");
        // get camera TransForm.
        CameraTF = GameObject.Find("Main Camera").transform;
        // set start car Y euler angle.
        StartCarY = CarTF.eulerAngles.y;
        // get CarCameras.
        CC = CameraTF.gameObject.GetComponent<CarCameras>();
        // low?
        LowQualitySettings = (QualitySettings.GetQualityLevel() <= 1);
        // init.
        Init();
    }

    #endregion

    #endregion

    #region Other

    /// <summary>
    ///     Init.
    /// </summary>
    private void Init()
    {
        // init lights.
        Transform LL = CarTF.FindChild("LensLights");
        // another place?
        if (LL == null)
        {
            // body.
            LL = CarTF.FindChild("Body").FindChild("LensLights");
        }
        // get LensBounds object.
        LensBounds LB = LL.GetComponent<LensBounds>();
        // LensBounds found?
        if (LB != null)
        {
            // get Front Fader Angle.
            _def_fr_fa = LB.FrontFadeAngle;
            // get Front Edge Fader Angle.
            _def_fr_efa = LB.FrontEdgeFadeAngle;
            // get Front X Angle.
            _def_fr_xa = LB.FrontXAngle;
            // get Back Fader Angle.
            _def_bk_fa = LB.BackFadeAngle;
            // get Back Edge Fader Angle.
            _def_bk_efa = LB.BackEdgeFadeAngle;
            // get Back X Angle.
            _def_bk_xa = LB.BackXAngle;
        }
        // get flares count.
        FlaresCount = LL.childCount;
        // create an array.
        Flares = new CarFlare[FlaresCount];
        // set race or garage mode.
        RaceMode = (Configuration.Mode == GameModeE.Race || Configuration.Mode == GameModeE.Studio);
        // set studio mode.
        Boolean StudioMode = (Configuration.Mode == GameModeE.Studio);
        // set low Quality mode in race.
        Boolean LowRace = (LowQualitySettings && Configuration.Mode == GameModeE.Race);
        // walk.
        for (Int32 i = 0; i < FlaresCount; i++)
        {
            // get GameObject at i.
            GameObject GO = LL.GetChild(i).gameObject;
            // get TransForm.
            Transform TF = GO.transform;
            // create a new CarFlare.
            CarFlare CF = Flares[i] = new CarFlare();
            // set TransForm.
            CF.TF = TF;
            // set left flag.
            CF.Left = (GO.name.IndexOf("Left") == -1) ? false : true;
            // set front flag.
            CF.Front = (GO.name.IndexOf("Front") == -1) ? false : true;
            // get LensFlare.
            CF.LensControl = GO.GetComponent<LensFlare>();
            // set Y euler angle.
            CF.StartRotY = TF.eulerAngles.y - StartCarY + 180f;
            // front.
            if (CF.Front && CF.LensControl != null && CF.LensControl.brightness > 0.6f)
                CF.LensControl.brightness = 0.6f;
            // studio?
            if (StudioMode && CF.Front == true && CF.LensControl != null)
            {
                // brightness to middle.
                CF.LensControl.brightness = 0.6f;
            }
            // can we set flare now?
            if (CF.LensControl != null)
            {
                // store brightness.
                CF.Brightness = CF.LensControl.brightness;
            }
            // low race?
            if (LowRace)
            {
                // destroy it.
                Destroy(GO);
            }
        }
        // changing flares layer?
        if (RaceMode && !RivalCar && !LowRace)
        {
            // replace layer.
            ReplaceFlaresLayer();
        }
    }
    /// <summary>
    ///     Replaces flares layer to show flares over car smooke and sparks particles.
    /// </summary>
    private void ReplaceFlaresLayer()
    {
        // load new flares layer.
        UnityEngine.Object LensObj = Resources.Load("LayerFlaresLens", typeof(GameObject));
        // walk.
        for (Int32 i = 0; i < FlaresCount; i++)
        {
            // get CarFlare at i.
            CarFlare CF = Flares[i];
            // a flare without a LensFlare is left as it is.
            if (CF.LensControl == null) continue;
            // create new game object.
            Transform NewTF = ((GameObject)Instantiate(LensObj)).transform;
            // get LensFlare.
            LensFlare LF = NewTF.GetComponent<LensFlare>();

            // set data.
            NewTF.name = CF.TF.name;
            // The parent is set first so the local position below is taken relative to the same
            // parent as the old flare. In the reverse order it would first be applied relative to
            // the scene root.
            NewTF.parent = CF.TF.parent;
            NewTF.localPosition = CF.TF.localPosition;
            // The world-space rotation is copied, so the new flare faces the same way as the old
            // one whatever the parent's rotation.
            NewTF.eulerAngles = CF.TF.eulerAngles;
            // Colour and brightness are read from the old flare before it is destroyed. Front
            // flares already carry the 0.6 cap set in Init, and the stored CarFlare.Brightness is
            // left as it was.
            LF.color = CF.LensControl.color;
            LF.brightness = CF.LensControl.brightness;

            // destroy old object.
            Destroy(CF.TF.gameObject);

            // replace with new objects.
            CF.TF = NewTF;
            // Both references are swapped together because Update works only through CF.TF and
            // CF.LensControl. It skips a flare whose transform or LensFlare compares equal to null
            // once destroyed.
            CF.LensControl = LF;
        }
    }
    /// <summary>
    ///     Update car flare lenses at each frame.
    /// </summary>
    void Update()
    {
        // set race mode flag.
        RaceMode = (Configuration.Mode == GameModeE.Race || Configuration.Mode == GameModeE.Studio);
        // garage mode only or non-low race.
        if (!RaceMode || (RaceMode && !LowQualitySettings))
        {
            // get camera euler angle.
            Vector3 CamRot = CameraTF.eulerAngles;
            // yaw.
            float cam_y = CamRot.y - StartCarY;
            // pitch.
            float cam_x = CamRot.x;
            // is seeing back?
            Boolean R = false;
            // get cat and camera positions.
            float car_pos_x = CarTF.position.x;
            // Only world X positions are compared, so the side does not follow the car's heading.
            // After the reversal below, R is true when the camera's X is at or below the car's. A
            // left flare with R false, or a right flare with R true, counts as an edge light and
            // uses the narrower edge fade angle.
            float cam_pos_x = CameraTF.position.x;
            // car is to the left?
            if (cam_pos_x > car_pos_x)
            {
                // left.
                R = true;
            }
            // reverse.
            R = !R;
            // set studio mode flag.
            Boolean StudioMode = (Configuration.Mode == GameModeE.Studio);
            // walk.
            for (Int32 i = 0; i < FlaresCount; i++)
            {
                // get CarFlare at i.
                CarFlare Flare = Flares[i];
                // get Transform.
                Transform TF = Flare.TF;
                // brake light?
                Boolean BrakeLight = (!RaceMode && !Flare.Left && Flare.Front && !CC.enabled);

                // is this car visible?
                if (TF != null && Flare.LensControl != null)
                {
                    // get flare euler angle.
                    float rot_y = Flare.StartRotY + CarTF.eulerAngles.y;
                    // correct.
                    if (rot_y > 360) rot_y -= 360;
                    // get angle ready.
                    float ready_angle = AnglesDiff(rot_y, cam_y);
                    // set default edge fader angle.
                    float fade_angle = (Flare.Front == true) ? _def_fr_fa : _def_bk_fa;
                    // is this extreme light?
                    Boolean extreme = false;
                    // define headlights state.
                    if ((Flare.Left == true && R == false) || (Flare.Left == false && R == true))
                        extreme = true;
                    // extreme front lights?
                    if (extreme == true)
                    {
                        // get edge fader angle depending on side we are viewing.
                        fade_angle = (Flare.Front == true) ? _def_fr_efa : _def_bk_efa;
                    }
                    // check this angle.
                    if (ready_angle > fade_angle && BrakeLight == false)
                    {
                        // hide it.
                        TF.gameObject.active = false;
                    }
                    else
                    {
                        // rival car?
                        if (RivalCar == true)
                        {
                            // rival brake lights depending on total rival lights.
                            if (Configuration.Mode == GameModeE.Race)
                                Flare.Brightness = CarDragControllerClass.RivalFlareAlpha;
                        }
                        // main value.
                        float brightness;
                        // show this backlight.
                        TF.gameObject.active = true;
                        // set default X angle.
                        float X = (Flare.Front == true) ? _def_fr_xa : _def_bk_xa;
                        // X.
                        float pitch_factor = 1f;
                        // get coefficient.
                        if (cam_x > X)
                        {
                            // get temporary value.
                            pitch_factor = X + 10f - cam_x;
                            // stay positive.
                            if (pitch_factor >= 0)
                                pitch_factor *= 0.1f;
                            else
                                pitch_factor = 0f;
                        }
                        // calculate flare pitch alpha depending on current value and angle.
                        if (ready_angle <= fade_angle || BrakeLight)
                        {
                            // brightness formula.
                            brightness = (1f - (ready_angle / fade_angle)) * ((extreme == false) ? 3f : 1f);
                            // clamp.
                            if (brightness < 0f) brightness = 0f;
                            // With ready_angle 20 and fade_angle 80, a normal flare gets (1 -
                            // 0.25) * 3 = 2.25 and an edge flare gets 0.75, both then capped to
                            // the stored brightness, e.g. 0.6. The pitch factor then scales
                            // the result: with X 30, a camera pitch of 35 gives (40 - 35) * 0.1 =
                            // 0.5. A pitch of 40 or more gives 0, and a pitch at or below X gives
                            // 1.
                            if (brightness > Flare.Brightness) brightness = Flare.Brightness;
                            // brakelight on?
                            if (BrakeLight == true)
                            {
                                // max brightness.
                                brightness = Flare.Brightness;
                                // show this backlight.
                                TF.gameObject.active = true;
                            }
                            // rare optimization.
                            if (StudioMode == false && RaceMode == true && brightness > 0.6f)
                                brightness = 0.6f;
                            // set lens brightness.
                            Flare.LensControl.brightness = brightness * pitch_factor;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    ///     Calculates delta between two angles.
    /// </summary>
    /// <param name="_a">First angle.</param>
    /// <param name="_b">Second angle.</param>
    /// <returns>Delta.</returns>
    private float AnglesDiff(float _a, float _b)
    {
        // strange and strange.
        if (_a >= 180f) _a -= 360f;
        // Both angles are first moved into [-180, 180), so 350 and 10 become -10 and 10.
        if (_b >= 180f) _b -= 360f;
        // initial.
        float Out = 360f - (_a - _b);
        // correction counter.
        Int32 Cntr = 0;
        // correction.
        while (Out >= 180 && ++Cntr < 5)
        {
            // Folds the gap back into [0, 180]: a = -10, b = 10 gives 380, then |360 - 380| = 20,
            // and a = 10, b = -10 gives 340, then 20. Any start value settles within two passes,
            // and the counter caps the loop at four passes, so 180 (which maps to itself) cannot
            // spin forever.
            Out = Mathf.Abs(360f - Out);
        }
        // The result is never negative and never above 180, so it can be compared directly with
        // the fade angles.
        return Out;
    }

    #endregion

    #endregion
}
