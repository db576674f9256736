/*
 * Computes, from the current screen size and GPU name, static layout values and rectangles that
 * other UI code reads, such as the menu band, car info panel, side panel and right-hand column.
 * Init must run before any of these fields is read, because until then the rects are zero and both
 * arrays are null. Most values are fixed fractions of the screen width or height. Several are then
 * capped at fixed pixel sizes so they stop growing on large screens.
 */
using UnityEngine;
using System;

public static class ScreenValues
{
    public static bool GraphicsMali = false,
                       GraphicsTegra = false,
                       SmallResolution = false;
                       
    public static float MenuHeight, MenuPointSize;
    
    public static Rect BackButtonRect,
                       CarInfoRect,
                       CarBrandRect;
    
    public static Rect[] CarInfoRects,
                         UI_GUI_Rects;
    
    public static Rect UI_IconRect,
                       UI_PanelRect;
    
    public static void Init()
    {
        int H = Screen.height;
        int W = Screen.width;
        string graphicsDeviceName = SystemInfo.graphicsDeviceName;
        // IndexOf here is case-sensitive, so only the capitalized and all-lowercase spellings set
        // the flag; "MALI" would not.
        GraphicsMali = graphicsDeviceName.IndexOf("Mali") != -1 || graphicsDeviceName.IndexOf("mali") != -1;
        GraphicsTegra = graphicsDeviceName.IndexOf("Tegra") != -1 || graphicsDeviceName.IndexOf("tegra") != -1;
        // Both dimensions must be under the limits: 640x400 counts as small, but 640x600 does not
        // because its height is not below 480.
        SmallResolution = (W < 800 && H < 480);
        // Example: H=720 gives MenuHeight 223.2 and MenuPointSize 149.76, so the cap below
        // applies; the cap applies to any height above about 484 pixels (150/0.31).
        MenuHeight = H * 0.31f;
        MenuPointSize = H * 0.208f;
        BackButtonRect = new Rect(0, 0, W*0.08f, MenuHeight*0.765f);
        if (MenuHeight > 150)
        {
            MenuHeight = 150;
            MenuPointSize = 100;
            // Rebuilt from the capped MenuHeight, so the height becomes 150*0.765 = 114.75 with a
            // fixed 64 pixel width.
            BackButtonRect = new Rect(0, 0, 64, MenuHeight*0.765f);
        }
        CarInfoRect = new Rect(0, -(H*0.208f), W*0.62f, H*0.208f);
        CarBrandRect = new Rect(W*0.0125f, -(H*0.197f), W*0.112f, H*0.187f);
        float width = W*0.275f;
        float height = H*0.145f;
        // The panel width is capped at 370 pixels once W passes about 1345; the height is not
        // capped, and the icon rect below uses the capped width.
        if (width > 370) width = 370;
        UI_PanelRect = new Rect(-width, -height, width, height);
        // The icon origin sits 10 pixels in x and 5 pixels in y from the panel origin, and the
        // icon is 6 pixels shorter than the panel.
        UI_IconRect = new Rect(-(width-10), -(height-5), width*0.145f, height-6);
        float guiRectsWidth = W*0.22f;
        if (guiRectsWidth > 300) guiRectsWidth = 300;
        // Both rects are right-aligned to the screen edge, and their vertical offsets scale with
        // H/600; at H=600 they sit at height-77 and height-37, 40 pixels apart.
        UI_GUI_Rects = new Rect[] {
                            new Rect(W - guiRectsWidth, height - 77*(H/600f), guiRectsWidth, H*0.208f),
                            new Rect(W - guiRectsWidth, height - 37*(H/600f), guiRectsWidth, H*0.208f)
                        };
        
        CarInfoRects = new Rect[13];
        CarInfoRects[0] = new Rect(W*0.1375f, 0, W*0.430f, H*0.100f);
        // Slots 1 to 3 form a row of three columns that start at W*0.1415 and step by W*0.167.
        for (int i = 0; i < 3; i++) CarInfoRects[i+1] = new Rect(W*0.1415f + (i*W*0.167f), H*0.104f, W*0.14f, H*0.104f);
        
        float rightColumnWidth = W*0.256f;
        if (rightColumnWidth > 320) rightColumnWidth = 320;
        float posX = W - rightColumnWidth;
        
        // On small screens the second row of each pair is offset by a fraction of H (0.042H and
        // 0.041H). On larger screens the offset is a fixed 20 pixels.
        if (SmallResolution)
        {
            CarInfoRects[4] = new Rect(posX, H*0.208f, W*0.375f, H);
            CarInfoRects[5] = new Rect(posX, H*0.25f, W*0.375f, H);
            CarInfoRects[6] = new Rect(posX, H-H*0.493f, W*0.375f, H);
            CarInfoRects[7] = new Rect(posX, H-H*0.452f, W*0.375f, H);
        }
        else
        {
            float topY = H*0.208f;
            float bottomOffset = H*0.493f;
            CarInfoRects[4] = new Rect(posX, topY, W*0.375f, H);
            CarInfoRects[5] = new Rect(posX, topY+20, W*0.375f, H);
            CarInfoRects[6] = new Rect(posX, H-bottomOffset, W*0.375f, H);
            CarInfoRects[7] = new Rect(posX, H-(bottomOffset-20), W*0.375f, H);
        }
        
        CarInfoRects[8] = new Rect(posX, H*0.145f, W*0.375f, H*0.104f);
        CarInfoRects[9] = new Rect(posX, H*0.26f, W*0.2375f, H*0.408f);
        CarInfoRects[10] = new Rect(posX, H*0.197f, W*0.375f, H*0.104f);
        // This slot starts W*0.125 to the right of the right column's left edge.
        CarInfoRects[11] =  new Rect(posX+W*0.125f, H*0.1875f, W*0.125f, H*0.104f);
        CarInfoRects[12] =  new Rect(W*0.46f, H*0.03f, W*0.125f, H*0.104f);
    }
}
