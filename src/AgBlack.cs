/*
 * Stretches the GUI texture's pixel inset to fill the screen at start.
 */
using UnityEngine;

public class AgBlack : MonoBehaviour
{
    void Start()
    {
		Rect _Position = guiTexture.pixelInset;
		_Position.width = Screen.width;
		_Position.height = Screen.height;
		guiTexture.pixelInset = _Position;
    }
}
