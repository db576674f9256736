using UnityEngine;
using System;

/// <summary>
/// Contains utility functions that are accessible globally.
/// </summary>
public static class StaticHelpFunctions
{
    /// <summary>
    /// Snapshot taken when objects are hidden, and reused later to show them again, because
    /// inactive objects are no longer found by a scene search.
    /// </summary>
    public static GameObject[] SceneObjects;
    
    /// <summary>
    /// The same snapshot for the GUI objects, kept apart so that each hide is undone by its own show.
    /// </summary>
    private static GameObject[] SceneGUIObjects;
    
    private static GameObject CurrentScreen;
    
    /// <summary>
    /// Creates the GUITexture game object.
    /// GUITexture by path may be included in the Resources directory (without extension).
    /// </summary>
    public static GameObject CreateGUITexture(int _z_index, string _go_name, string _texture_name, Rect _gt_pixel_inset)
    {
        GameObject GT = new GameObject(_go_name, new Type[]{typeof(GUITexture)});
        GT.transform.position = new Vector3(0, 0, _z_index);
        // Zero scale lets a GUITexture be sized only by its pixelInset, so the rect is in plain
        // screen pixels.
        GT.transform.localScale = Vector3.zero;
        GUITexture gui_texture = GT.guiTexture;
        // With an empty name no texture is loaded and the texture stays unset.
        if (_texture_name != string.Empty) gui_texture.texture = (Texture) Resources.Load(_texture_name, typeof(Texture));
        gui_texture.pixelInset = _gt_pixel_inset;
        return GT;
    }
    
    /// <summary>
    /// Changes GameObject visibility.
    /// </summary>
    /// <param name='_visible'>Set visible only this object.</param>
    public static void VisibleOtherObjects(bool _visible)
    {
        // Showing must follow an earlier hide. Otherwise SceneObjects is null and the loop throws.
        if (!_visible) SceneObjects = (GameObject[]) UnityEngine.Object.FindSceneObjectsOfType(typeof(GameObject));
        foreach (GameObject item in SceneObjects)
        {
            // The null check skips objects destroyed since the snapshot.
            if (item != null) ActivateOther(item.transform, _visible);
        }
    }
    
    /// <summary>
    /// Changes GameObject visibility.
    /// </summary>
    /// <param name='_visible'>Set visible only those objects which used GUITexture component.</param>
    public static void VisibleGUIObject(bool _visible)
    {
        if (!_visible) SceneGUIObjects = (GameObject[]) UnityEngine.Object.FindSceneObjectsOfType(typeof(GameObject));
        foreach (GameObject item in SceneGUIObjects)
        {
            if (item != null) ActivateGUI(item.transform, _visible);
        }
    }
    
    /// <summary>
    /// Changes GameObject visibility.
    /// </summary>
    /// <param name='_tr'>Handling object.</param>
    /// <param name='_active'>If set to <c>true</c> object to activate.</param>
    public static void ActivateGUI(Transform _tr, bool _active)
    {
        int child_count = _tr.childCount;
        GUITexture gui_texture = _tr.GetComponent<GUITexture>();
        // Children are still walked even when this object has no GUITexture, so GUI textures
        // nested under plain objects are reached.
        if (gui_texture != null) _tr.gameObject.active = _active;
        if (child_count > 0)
                for (int i = 0; i < child_count; i++) ActivateGUI(_tr.GetChild(i), _active);
    }
    
    /// <summary>
    /// Changes the visibility of all GameObject if it does not GUITexture component.
    /// </summary>
    /// <param name='_tr'>Handling object.</param>
    /// <param name='_active'>If set to <c>true</c> object to activate.</param>
    public static void ActivateOther(Transform _tr, bool _active)
    {
        int child_count = _tr.childCount;
        string tr_name = _tr.name;
        GUITexture gui_texture = _tr.GetComponent<GUITexture>();
        // The cameras, their position markers and the menu controller are never deactivated, so
        // the scene keeps rendering and input stays handled while everything else is hidden.
        if (tr_name != "CameraPositionShop" && tr_name != "CameraPositionVisual" &&
            tr_name != "Main Camera" && tr_name != "MenuController"
            && !tr_name.Contains("CameraParent") && gui_texture == null) _tr.gameObject.active = _active;
        if (child_count > 0)
                for (int i = 0; i < child_count; i++) ActivateOther(_tr.GetChild(i), _active);
    }
    
    public static void VisibleMultiChildren(Transform _tr, bool _visible) { VisibleMultiChildren(_tr, _visible, false); }
    
    /// <summary>
    /// The root itself is left as it is. Only its descendants are switched, because _child is true
    /// for every recursive call.
    /// </summary>
    public static void VisibleMultiChildren(Transform _tr, bool _visible, bool _child)
    {
        if (_tr != null)
        {
            int child_count = _tr.childCount;
            if (_child) _tr.gameObject.active = _visible;
            for (int i = 0; i < child_count; i++) VisibleMultiChildren(_tr.GetChild(i), _visible, true);
        }
    }
}
