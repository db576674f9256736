/*
 * Lays out a vertical column of clickable GUITexture entries on the right side of the screen,
 * draws each entry's text with GUI.Label, and reports clicks to a handler by index. Build must run
 * before Update, HideList or OnGUI, because those methods use PointGO and SideRectStyle, which
 * only Build assigns. Build also registers the instance in CreateMenu.CSideList. Each entry keeps
 * two copies of its area: one with y measured from the bottom of the screen, for the texture and
 * mouse hit tests, and one with y measured from the top, for GUI drawing.
 */
using UnityEngine;

public class SideListPoint
{
    public string Text;
    /// <summary>
    /// GuiRect covers the same area as BoundRect, with y flipped to a top-left origin for
    /// GUI.Label.
    /// </summary>
    public Rect GuiRect;
    /// <summary>
    /// BoundRect is used as the texture's pixel inset and for Contains(Input.mousePosition), both
    /// of which use a bottom-left origin.
    /// </summary>
    public Rect BoundRect;
    public GameObject PointGO;
    public SideListPoint(string _text) { Text = _text; }
}

public class SideList
{
    private SideListPoint[] Points;
    /// <summary>
    /// CurrentPush is -1 while no entry is highlighted.
    /// </summary>
    private int PointsCount = 0,
                CurrentPush = -1;
    private int DefaultPoint;
    private GUIStyle SideRectStyle;
    private RectanglesWindowHandleDelegate Handler;
    private bool GUIActive = true,
                 UpdateActive = true;
    public SideList(SideListPoint[] _points, RectanglesWindowHandleDelegate _handler, int _default)
    {
        Points = _points;
        Handler = _handler;
        PointsCount = Points.Length;
        DefaultPoint = _default;
    }
    
    private static Color[] PointsColors = new Color[] {
                                                          new Color(0.5f, 0.5f, 0.5f, 0.5f),
                                                          new Color(0, 0.35f, 0, 0.5f)
                                                      };
    
    public void Build()
    {
        float width = ScreenValues.UI_PanelRect.width;
        float height = ScreenValues.UI_IconRect.height;
        
        int all_positions = 5;
        // The space between the menu band and the top panel is split into five equal slots,
        // whatever the number of points. Example: H=600, MenuHeight 150 and icon height 81 give
        // (600-150-145.8)/5 = 60.84.
        float point_height = (Screen.height-ScreenValues.MenuHeight-height*1.8f)/all_positions;
        // The first slot starts near the top, 20 pixels in from the panel's left edge and 30
        // pixels narrower than the panel; later slots move down by decreasing y.
        Rect point_rect = new Rect(Screen.width-width+20, Screen.height-height*1.9f, width-30, point_height);
        
        // The gap is 8 pixels at 800 wide and scales down on narrower screens (4 at W=400), but
        // never goes above 8.
        float point_gap = Screen.width / 800f*8f;
        if (point_gap > 8) point_gap = 8;
        StaticCarsController.ExpandUserInfoPanel(true);
        for (int i = 0; i < PointsCount; i++)
        {
            // A null entry is skipped and takes no slot.
            if (Points[i] != null)
            {
                Points[i].PointGO = StaticHelpFunctions.CreateGUITexture(1, "SideListPoint", "window", point_rect);
                Points[i].BoundRect = point_rect;
                Rect gui_r = point_rect;
                // Example: H=600, slot y 446.1 and height 60.84 give a GUI y of 600-446.1-60.84 =
                // 93.06.
                gui_r.y = Screen.height - gui_r.y - point_height;
                Points[i].GuiRect = gui_r;
                point_rect.y -= point_height + point_gap;
            }
        }
        
        // Highlighting the default entry and recording it as current lets the first click
        // elsewhere restore its colour.
        if (DefaultPoint != -1 && DefaultPoint < Points.Length)
        {
            Points[DefaultPoint].PointGO.guiTexture.color = PointsColors[1];
            CurrentPush = DefaultPoint;
        }
        
        CreateMenu.CSideList = this;
        
        SideRectStyle = new GUIStyle(StaticWindowController.RectangleTextStyle);
        
        if (!ScreenValues.SmallResolution) SideRectStyle.fontSize = 16;
        else SideRectStyle.fontSize = 10;
    }
    
    public void Update()
    {
        // GetMouseButtonDown is true only on the frame the button is pressed, so holding the
        // button does not repeat the selection.
        if (UpdateActive && Input.GetMouseButtonDown(0))
        {
            for (int i = 0; i < PointsCount; i++)
            {
                if (Points[i].BoundRect.Contains(Input.mousePosition))
                {
                    // The new entry is tinted and the handler is called before the previous entry
                    // is reset; clicking the already selected entry keeps its highlight.
                    Points[i].PointGO.guiTexture.color = PointsColors[1];
                    Handler(i);
                    if (CurrentPush != -1 && CurrentPush < Points.Length && CurrentPush != i) Points[CurrentPush].PointGO.guiTexture.color = PointsColors[0];
                    CurrentPush = i;
                }
            }
        }
    }
    
    /// <summary>
    /// Shows or hides all entry textures and turns input and label drawing on or off with them,
    /// passing the same flag to ExpandUserInfoPanel.
    /// </summary>
    public void HideList(bool _active)
    {
        StaticCarsController.ExpandUserInfoPanel(_active);
        for (int i = 0; i < PointsCount; i++)
        {
            Points[i].PointGO.guiTexture.enabled = _active;
        }
        GUIActive = _active;
        UpdateActive = _active;
    }
    
    public void OnGUI()
    {
        if (GUIActive)
            for (int i = 0; i < PointsCount; i++)
                GUI.Label(Points[i].GuiRect, Points[i].Text, SideRectStyle);
    }
}
