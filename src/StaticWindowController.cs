/*
 * Holds the current window and shared GUI styles, and forwards each frame's Update and OnGUI to
 * that window; GUIState blocks only drawing. HideAllGUIElements(false) records which of five car
 * and user panels are showing and hides those. HideAllGUIElements(true) shows again only the
 * panels recorded as showing. The show call depends on an earlier hide call, because it reads the
 * array the hide call stored. Window.Build and Window.Destroy make these two calls in that order.
 */
using UnityEngine;

public static class StaticWindowController
{
    public static bool GUIState = true;
    
    public static GUIStyle TextStyle,
                           ListTitleStyle,
                           ListTextStyle,
                           RectangleTextStyle;
    
    // Current window link.
    public static Window CurrentWindow;
    
    public static void Update()
    {
        if (CurrentWindow != null) CurrentWindow.Update();
    }
    
    public static void OnGUI()
    {
        if (GUIState && CurrentWindow != null) CurrentWindow.OnGUI();
    }
    
    /// <summary>
    /// GUIElementsState is null until the first hide call.
    /// </summary>
    public static bool[] GUIElementsState;
    
    public static void HideAllGUIElements(bool visible)
    {
        if (!visible)
        {
            // The indices are fixed: 0 upgrade part, 1 features, 2 info rects, 3 colour picker, 4
            // user information. Both branches must keep this order.
            GUIElementsState= new bool[] { StaticCarsController.ShowCarUpgradeText,
                StaticCarsController.ShowCarFeaturesText,
                StaticCarsController.ShowCarInformationText,
                StaticCarsController.ShowColorPickerState,
				Configuration.ShowUserInformationState };
            
            if (GUIElementsState[0]) StaticCarsController.ShowCarUpgradePart(false, StaticCarsController.CurrentTuningPart);
            if (GUIElementsState[1]) StaticCarsController.ShowCarFeatures(false);
            if (GUIElementsState[2]) StaticCarsController.ShowCarInfoRects(false);
            if (GUIElementsState[3]) StaticCarsController.ShowColorPicker(false, StaticCarsController.LastPaintPart);
			if (GUIElementsState[4]) Configuration.ShowUserInformation(false);
        }
        else
        {
            // Each panel is restored with the current tuning or paint part, read at show time.
            if (GUIElementsState[0]) StaticCarsController.ShowCarUpgradePart(true, StaticCarsController.CurrentTuningPart);
            if (GUIElementsState[1]) StaticCarsController.ShowCarFeatures(true);
            if (GUIElementsState[2]) StaticCarsController.ShowCarInfoRects(true);
            if (GUIElementsState[3]) StaticCarsController.ShowColorPicker(true, StaticCarsController.LastPaintPart);
			if (GUIElementsState[4]) Configuration.ShowUserInformation(true);
        }
    }
    
    public static void DestroyWindow()
    {
        // Window.Destroy itself sets CurrentWindow back to null.
        if (CurrentWindow != null) CurrentWindow.Destroy();
    }
}
