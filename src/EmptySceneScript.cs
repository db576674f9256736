/*
 * Shows a full-screen loading overlay with an icon and text unless
 * Configuration.LoadTextureWorkOut is set. In scene 0 it plays the intro animation and then loads
 * scene 1 asynchronously after about 0.7 seconds. In other scenes it plays the closing animation,
 * sets the flag and removes the icon.
 */
using UnityEngine;
using System.Collections;

public class EmptySceneScript : MonoBehaviour 
{
	private float TimeP = 0;
	/// <summary>
	/// While true it blocks the delayed load, and only scene 0 clears it.
	/// </summary>
	private bool Load = true;
	private Rect LoadTextRect;
	private string LoadingText;

	public GUIStyle LoadTextStyle;

	void Start ()
	{
		if (!Configuration.LoadTextureWorkOut)
		{
			guiTexture.enabled = true;
			guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
			RotatableGuiItem _ui = gameObject.AddComponent<RotatableGuiItem>();
			float _size = Screen.width / 10f;
			_ui.texture = (Texture2D) Resources.Load("load", typeof(Texture2D));
			_ui.pos = new Vector2(Screen.width - _size + 20, Screen.height - _size + 35);
			_ui.size = new Vector2(_size, _size);
			
			LoadingText = "Loading... Please wait..";
			LoadTextRect = new Rect (0, Screen.height - 100, Screen.width, 60);
			LoadTextStyle.alignment = TextAnchor.MiddleCenter;
			LoadTextStyle.normal.textColor = new Color (1, 0.305f, 0);
			
			if (Application.loadedLevel == 0)
			{
				animation.Play("LoadTextureAnim");
				Load = false;
			}
			else
			{
				animation.Play("UpLoadTexture");
				Configuration.LoadTextureWorkOut = true;
				Destroy(_ui);
			}
		}
	}

	void Update () 
	{
		// The timer stops growing once it passes 0.7 seconds, which is enough for the check below.
		if (TimeP <= 0.7f)
		{
			TimeP += Time.deltaTime;
		}

		if (!Load && TimeP > 0.7f)
		{
			StartCoroutine(ALoadScene(1));
			// Setting the flag at once makes the load start a single time, not on every frame.
			Load = true;
		}
	}

	public IEnumerator ALoadScene(int _id)
	{
		AsyncOperation _async = Application.LoadLevelAsync(_id);
		while(!_async.isDone)
		{
			yield return null;
		}
		
		Debug.Log ("Loading complete");
	}

	void OnGUI()
	{
		GUI.Label (LoadTextRect, LoadingText, LoadTextStyle);
	}
}
