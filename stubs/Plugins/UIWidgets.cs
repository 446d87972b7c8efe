// Stands in for NGUI (the Unity UI library): its widgets, input and panel keep their state and draw nothing.
using UnityEngine;

/// <summary>
/// What a widget and a panel share: an alpha that TweenAlpha sets.
/// </summary>
public abstract class UIRect : MonoBehaviour {
	public abstract float alpha { get; set; }
}

/// <summary>
/// A rectangle of Size x Size centred on its transform, tinted by color.
/// </summary>
public class UIWidget : UIRect {
	internal const float Size = 100f;
	public Color color = Color.white;

	public override float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UISprite : UIWidget {
	public string spriteName = "";
	[SerializeField] float mFillAmount = 1f;

	/// <summary>
	/// The filled part, from 0 to 1.
	/// </summary>
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget {
}

/// <summary>
/// A text box; its label shows the value.
/// </summary>
public class UIInput : MonoBehaviour {
	public UILabel label;
	[SerializeField] string mValue = "";

	public string value { get { return mValue; } set { mValue = value; if (label != null) label.text = value; } }
}

/// <summary>
/// Clips its children to baseClipRegion (centre x, y and size z, w; the whole screen unless set),
/// moved by clipOffset.
/// </summary>
public class UIPanel : UIRect {
	public Vector4 baseClipRegion = new Vector4(0f, 0f, Screen.width, Screen.height);
	public Vector2 clipOffset;
	[SerializeField] float mAlpha = 1f;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	/// <summary>
	/// The move that brings the rectangle min..max inside the clip area; a rectangle larger than
	/// the area only has to cover it.
	/// </summary>
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max) {
		Vector2 centre = new Vector2(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y);
		Vector2 half = new Vector2(baseClipRegion.z * 0.5f, baseClipRegion.w * 0.5f);
		return new Vector3(Constrain(min.x, max.x, centre.x - half.x, centre.x + half.x),
			Constrain(min.y, max.y, centre.y - half.y, centre.y + half.y), 0f);
	}

	static float Constrain(float min, float max, float areaMin, float areaMax) {
		float spare = (max - min) - (areaMax - areaMin);
		if (spare > 0f) {
			areaMin -= spare;
			areaMax += spare;
		}
		float offset = 0f;
		if (min < areaMin) offset += areaMin - min;
		if (max > areaMax) offset -= max - areaMax;
		return offset;
	}
}
