// Replacement for the absent colour picker package; written from its callers.
using UnityEngine;

/// <summary>
/// A square of colours, hue across and brightness down at full saturation, with its top-left corner
/// where SetPos puts it (pixels from the top-left, as the garage passes them). While shown, a click
/// inside it picks the colour under the pointer and raises OnColorChangeEvent with the property that
/// Show was given.
/// </summary>
public class RTColorPicker : MonoBehaviour
{
	public delegate void ColorChangeEventHandler(RGBColor _color, string _property);

	public event ColorChangeEventHandler OnColorChangeEvent;

	// The garage puts the square 20 px inside the right panel, or 200 px from the right edge on
	// small screens, so it is 180 px on a side.
	const int Size = 180;

	int mX, mY;
	bool mShown;
	string mProperty;
	float mAlpha = 1f;
	Texture2D mTexture;

	public void SetPos(int _x, int _y)
	{
		mX = _x;
		mY = _y;
	}

	/// <summary>
	/// The picked colours keep the alpha of the colour shown.
	/// </summary>
	public void Show(Color _color, string _property)
	{
		mShown = true;
		mProperty = _property;
		mAlpha = _color.a;
	}

	public void Hide()
	{
		mShown = false;
	}

	void Update()
	{
		if (!mShown || !Input.GetMouseButtonDown(0)) return;
		Vector3 p = Input.mousePosition;
		float x = p.x - mX;
		float y = Screen.height - p.y - mY;
		if (x < 0 || y < 0 || x >= Size || y >= Size) return;
		Color c = ColorAt(x / Size, 1f - y / Size);
		c.a = mAlpha;
		if (OnColorChangeEvent != null) OnColorChangeEvent(new RGBColor(c), mProperty);
	}

	void OnGUI()
	{
		if (!mShown) return;
		if (mTexture == null)
		{
			// Texture rows count from the bottom, where the brightness is lowest.
			Color[] pixels = new Color[Size * Size];
			for (int row = 0; row < Size; row++)
				for (int col = 0; col < Size; col++)
					pixels[row * Size + col] = ColorAt((float)col / Size, (row + 1f) / Size);
			mTexture = new Texture2D(Size, Size);
			mTexture.name = "RTColorPicker";
			mTexture.SetPixels(0, 0, Size, Size, pixels);
			mTexture.Apply();
		}
		GUI.DrawTexture(new Rect(mX, mY, Size, Size), mTexture);
	}

	/// <summary>
	/// The colour of hue _hue (0 to 1) and brightness _value at full saturation.
	/// </summary>
	static Color ColorAt(float _hue, float _value)
	{
		float h = _hue * 6f;
		int sector = (int)Mathf.Floor(h) % 6;
		float f = h - Mathf.Floor(h);
		float v = _value, q = _value * (1f - f), t = _value * f;
		switch (sector)
		{
			case 0: return new Color(v, t, 0f);
			case 1: return new Color(q, v, 0f);
			case 2: return new Color(0f, v, t);
			case 3: return new Color(0f, q, v);
			case 4: return new Color(t, 0f, v);
			default: return new Color(v, 0f, q);
		}
	}
}
