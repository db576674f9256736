/*
 * Window sets up a modal panel. Its constructor destroys any current window and computes Position,
 * with y measured from the top of the screen, as either a centred 500x250 box or an extended area
 * above the menu band. Build creates the dim background and window textures, makes the window
 * current and hides other GUI elements. Destroy reverses these steps, and subclasses call the base
 * method before removing their own objects. ConfirmationWindow adds yes and no buttons and passes
 * true to its handler for the first one. RatingWindow shows a title, text, three images and two
 * labelled buttons. TitleExtendedWindow draws a title.
 */
using UnityEngine;
using System;

public class Window
{
    /// <summary>
    /// Position is in top-origin screen coordinates; Build and the subclasses flip y when they need
    /// bottom-origin texture rects.
    /// </summary>
    protected Rect Position;
    
    private GameObject WindowGO;
    private GameObject DarkBackgroundGO;
    
    public bool DarkMenu;
    public bool Extended;
    
    public Window() : this(false, true) { }
    
    public Window(bool _extended, bool _dark_menu)
    {
        // The new window becomes current only when its Build runs, so between construction and
        // Build no window is registered.
        if (StaticWindowController.CurrentWindow != null) StaticWindowController.DestroyWindow();
        
        // Hints are shown only for extended windows without a dark menu; Destroy turns them back
        // on.
        CreateMenu.ShowHints = _extended && !_dark_menu;
        
        if (!_extended)
        {
            Position.width = 500;
            Position.height = 250;
            // Example at 800x600: x = 150 and y = 240-125 = 115.
            Position.x = (Screen.width - Position.width) / 2;
            Position.y = Screen.height * 0.4f - Position.height / 2;
        }
        else
        {
            // Example at 800x600 with MenuHeight 150: width 720, height 430, x 40, y 10.
            Position.width = Screen.width - 0.1f*Screen.width;
            Position.height = Screen.height - 20 - ScreenValues.MenuHeight;
            Position.x = (Screen.width - Position.width) / 2;
            Position.y = 10;
        }
        DarkMenu = _dark_menu;
        Extended = _extended;
    }
    
    public virtual void Build()
    {
        Rect darkRect = new Rect(0, 0, Screen.width, Screen.height);
        // Flips y to a bottom origin; an extended dark window is also stretched down over the menu
        // band. Example at 800x600: y = 600-430-10-150 = 10 and height 580.
        Rect winRect = new Rect(Position.x, Screen.height - Position.height - Position.y - ((Extended&&DarkMenu) ? ScreenValues.MenuHeight : 0),
        		Position.width, Position.height + ((Extended&&DarkMenu) ? ScreenValues.MenuHeight : 0));
        // A background that is not dark starts 150 pixels up, leaving the bottom strip uncovered.
        if (!DarkMenu) darkRect.y = 150;
        
        DarkBackgroundGO = StaticHelpFunctions.CreateGUITexture(2, "GUIDarkBackground", "dark", darkRect);
        WindowGO = StaticHelpFunctions.CreateGUITexture(3, "GUIInformationWindow", "window", winRect);
        // Registering here is what lets StaticWindowController send Update and OnGUI to this
        // window.
        StaticWindowController.CurrentWindow = this;
        Configuration.ShowUserInformation(false);
        StaticWindowController.HideAllGUIElements(false);
    }
    
    public virtual void Update() { }
    
    public virtual void OnGUI() { }
    
    public virtual void Destroy()
    {
        // Clears the current window and restores the panels saved by Build's hide call.
        CreateMenu.ShowHints = true;
        UnityEngine.Object.Destroy(WindowGO);
        UnityEngine.Object.Destroy(DarkBackgroundGO);
        StaticWindowController.CurrentWindow = null;
        Configuration.ShowUserInformation(true);
        StaticWindowController.HideAllGUIElements(true);
    }
}

public class ConfirmationWindow : TextWindow
{
    protected Rect[] ButtonsRects;
    protected GameObject[] ButtonsGO;
    protected GameObject ButtonsParent;
    protected WindowHandleDelegate WindowHandle;
    
    public ConfirmationWindow(string _text, WindowHandleDelegate _window_handle) : base(_text)
    {
        ButtonsRects = new Rect[2];
        ButtonsGO = new GameObject[2];
        // The buttons' parent object is created in the constructor, so it exists even if Build
        // never runs; destroying it also removes the child buttons and the bottom line.
        ButtonsParent = new GameObject("ButtonsParent");
        WindowHandle = _window_handle;
    }
    
    protected int ButtonPush = -1;
    protected Color[]  ButtonsColors = new Color[] {
                                                       new Color(0.67f, 0.55f, 0, 1),
                                                       new Color(0.5f, 0.5f, 0.5f, 1)
                                                   };
    public override void Build()
    {
        base.Build();
        int _yes_width = 128, _yes_height = 64;
        
        for (int i = 0; i < 2; i++)
        {
            // For the centred 500x250 layout, y equals Screen.height - Position.y -
            // Position.height, which puts the buttons on the window's bottom edge. Example at
            // 800x600: 360-125 = 235.
            float x = Position.x + (i==0 ? 0 : (Position.width - _yes_width));
            float y = Screen.height * 0.6f - Position.height / 2;
            Rect button_rect = new Rect(x, y, _yes_width, _yes_height);
            // The bottom line fills the gap between the two 128 pixel buttons, for example 500-256
            // = 244 pixels.
            Rect bottom_line = new Rect(x+_yes_width, y, Position.width-_yes_width*2, _yes_height);
            
            if (i == 0)
            {
                GameObject gui = StaticHelpFunctions.CreateGUITexture(4, "GUIConfirmationWindow:BottomLine", "window_bottom", bottom_line);
                gui.transform.parent = ButtonsParent.transform;
            }
            
            ButtonsRects[i] = button_rect;
            ButtonsGO[i] = StaticHelpFunctions.CreateGUITexture(4, "GUIConfirmationWindow:Button" + i, (i==0 ? "yes" : "no"), button_rect);
            ButtonsGO[i].transform.parent = ButtonsParent.transform;
        }
    }
    
    /// <summary>
    /// Pressing on a button tints it and records it. Releasing over the same button destroys the
    /// window and then calls the handler, so the handler runs after the window is unregistered.
    /// Releasing anywhere else restores the grey colour and clears the choice.
    /// </summary>
    public override void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            for (int i = 0; i < 2; i++)
            {
                if (ButtonsRects[i].Contains(Input.mousePosition))
                {
                    ButtonsGO[i].guiTexture.color = ButtonsColors[0];
                    ButtonPush = i;
                }
            }
        }
        if (ButtonPush != -1 && Input.GetMouseButtonUp(0))
        {
            if (ButtonsRects[ButtonPush].Contains(Input.mousePosition))
            {
                Destroy();
                WindowHandle(ButtonPush == 0 ? true : false);
            }
            else
            {
                ButtonsGO[ButtonPush].guiTexture.color = ButtonsColors[1];
                ButtonPush = -1;
            }
        }
    }
    
    public override void OnGUI()
    {
        base.OnGUI();
    }
    
    public override void Destroy()
    {
        base.Destroy();
        UnityEngine.Object.Destroy(ButtonsParent);
    }
}

public sealed class RatingWindow : Window
{
    private string Text,
                   Title;
    private Rect GUITextRect, GUITitleRect;
    private Rect[] ButtonsRect;
    private Rect[] GUIButtonsRect;
    private GameObject[] ButtonsGO;
    private GameObject[] ImagesGO;
    private string[] ButtonsText;
    private GUIStyle TextStyle, ButtonTextStyle;
    WindowHandleDelegate Handler;
    
    public RatingWindow(WindowHandleDelegate _window_handle) : base(true, true)
    {
        Handler = _window_handle;
        Title = Configuration.LangDictionary["RatingWindowTitle"];
        Text = Configuration.LangDictionary["RatingWindowText"];
        ButtonsText = new string[] { Configuration.LangDictionary["RatingWindowButtonOK"],
                                     Configuration.LangDictionary["RatingWindowButtonCancel"]
                                   };
        // The title uses the same rect formula as TitleExtendedWindow. The text sits 40 pixels
        // lower and takes the left half.
        GUITitleRect = new Rect(Position.x + 0.08f*Screen.width, Position.y + 20, Position.width-40, Position.height-40);
        ImagesGO = new GameObject[3];
        ButtonsGO = new GameObject[2];
        ButtonsRect = new Rect[2];
        GUITextRect = new Rect(GUITitleRect);
        GUITextRect.y += 40;
        GUITextRect.width *= 0.5f;
        if (ScreenValues.SmallResolution) GUITitleRect.yMin = Position.y + 10;
        TextStyle = new GUIStyle(StaticWindowController.ListTextStyle);
        // The font size grows with width: 14 at W=800, and at W=1280 the factor is 0.6, giving
        // round(1.4*14) = 20. Small screens use 10 and raise the text by 20 pixels.
        float factor = Screen.width/800f - 1;
        int size = System.Convert.ToInt32(Mathf.Round((1+factor/1.5f) * 14));
        if (ScreenValues.SmallResolution) { size = 10; GUITextRect.y -= 20; }
        TextStyle.fontSize = size;
        ButtonTextStyle = new GUIStyle(TextStyle);
        ButtonTextStyle.alignment = TextAnchor.MiddleCenter;
    }
    
    private static Color[] ButtonsColors = new Color[] {
                                                           new Color(0.5f, 0.5f, 0.5f, 0.5f),
                                                           new Color(0, 0.35f, 0, 0.5f)
                                                       };
    public override void Build()
    {
        base.Build();
        // The first image sits to the right of the text column, 0.8 times the column's width and
        // one third as tall as it is wide, with y flipped to a bottom origin. The second and third
        // images stack downward, each lowered by a multiple of the height of the image above.
        Rect gi_1 = new Rect(GUITextRect);
        gi_1.x += gi_1.width*1.05f;
        gi_1.width = gi_1.width*0.8f;
        gi_1.height = gi_1.width*0.33f;
        gi_1.y = Screen.height - gi_1.y - gi_1.height;
        Rect gi_2 = new Rect(gi_1);
        gi_2.y -= gi_1.height*1.3f;
        gi_2.height = gi_2.width*0.41f;
        Rect gi_3 = new Rect(gi_2);
        gi_3.y -= gi_2.height*1.05f;
        
        ImagesGO[0] = StaticHelpFunctions.CreateGUITexture(5, "FirstImage", "rating_gift_1", gi_1);
        ImagesGO[1] = StaticHelpFunctions.CreateGUITexture(5, "SecondImage", "rating_gift_2", gi_2);
        ImagesGO[2] = StaticHelpFunctions.CreateGUITexture(5, "ThirdImage", "rating_gift_3", gi_3);
        
        // The buttons are based on the third image's rect: each is 0.2 of the window width,
        // aligned with the text column and two thirds as tall, and the second is shifted 1.2
        // button widths to the right.
        ButtonsRect[0] = new Rect(gi_3);
        ButtonsRect[0].width = 0.2f*Position.width;
        ButtonsRect[0].x = GUITextRect.x;
        ButtonsRect[0].height /= 1.5f;
        if (ScreenValues.SmallResolution) ButtonsRect[0].y -= 55;
        ButtonsRect[1] = new Rect(ButtonsRect[0]);
        ButtonsRect[1].x += ButtonsRect[0].width*1.2f;
        // Rect is a struct, so these are copies. Their y is flipped back to a top origin, and they
        // are inset by 10 pixels on each side for the labels.
        GUIButtonsRect = new Rect[] { ButtonsRect[0], ButtonsRect[1] };
        GUIButtonsRect[0].y = GUIButtonsRect[1].y = Screen.height - GUIButtonsRect[0].y - GUIButtonsRect[0].height;
        GUIButtonsRect[0].x += 10;
        GUIButtonsRect[1].x += 10;
        GUIButtonsRect[0].width -= 20;
        GUIButtonsRect[1].width -= 20;
        
        ButtonsGO[0] = StaticHelpFunctions.CreateGUITexture(6, "Button", "window", ButtonsRect[0]);
        ButtonsGO[1] = StaticHelpFunctions.CreateGUITexture(6, "Button", "window", ButtonsRect[1]);
    }
    
    // Obj.1 OK, Obj.2 No.
    private int CurrentPush = -1;
    
    /// <summary>
    /// Unlike ConfirmationWindow, releasing anywhere after pressing a button confirms that button,
    /// and the handler runs before Destroy.
    /// </summary>
    public override void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            for (int i = 0; i < 2; i++)
            {
                if (ButtonsRect[i].Contains(Input.mousePosition))
                {
                    ButtonsGO[i].guiTexture.color = ButtonsColors[1];
                    CurrentPush = i;
                }
            }
        }
        if (Input.GetMouseButtonUp(0) && CurrentPush != -1)
        {
            ButtonsGO[CurrentPush].guiTexture.color = ButtonsColors[0];
            Handler(CurrentPush == 0 ? true : false);
            CurrentPush = -1;
            Destroy();
        }
    }
    
    public override void OnGUI()
    {
        GUI.Label(GUITitleRect, Title, StaticWindowController.ListTitleStyle);
        GUI.Label(GUITextRect, Text, TextStyle);
        for (int i = 0; i < 2; i++) GUI.Label(GUIButtonsRect[i], ButtonsText[i], ButtonTextStyle);
    }
    
    /// <summary>
    /// After the base cleanup, this removes the three images and two buttons. Outside "MainMenu" it
    /// builds a new MainMenu and selects car 0; LookAround(true) is called in both cases.
    /// </summary>
    public override void Destroy()
    {
        base.Destroy();
        for (int i = 0; i < 3; i++)
        {
            UnityEngine.Object.Destroy(ImagesGO[i]);
            if (i < 2) UnityEngine.Object.Destroy(ButtonsGO[i]);
        }
        if (CreateMenu.MenuName == "MainMenu") StaticCarsController.LookAround(true);
        else
        {
            new MainMenu().Build();
            StaticCarsController.LookAround(true);
            StaticCarsController.ChangeCar(0);
        }
    }
}

public class TitleExtendedWindow : Window
{
    /// <summary>
    /// TitleRect uses top-origin GUI coordinates.
    /// </summary>
    protected Rect TitleRect;
    protected string Title;
    
    public TitleExtendedWindow() : this(string.Empty) { }
    
    public TitleExtendedWindow(string _title) : base(true, false)
    {
        Title = _title;
        TitleRect = new Rect(Position.x + 0.08f*Screen.width, Position.y + 20, Position.width-40, Position.height-40);
        // Setting yMin raises the top edge to 10 pixels below the window top but keeps the bottom
        // edge, so the rect grows taller.
        if (ScreenValues.SmallResolution) TitleRect.yMin = Position.y + 10;
    }
    
    public override void OnGUI()
    {
        GUI.Label(TitleRect, Title, StaticWindowController.ListTitleStyle);
    }
}
