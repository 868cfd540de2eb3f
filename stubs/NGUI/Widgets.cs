// Replacement for NGUI 2's widgets, which hold data only: labels (with this project's text id),
// sprites, buttons, atlases, fonts, panels and the position tween.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string id;
	public string text;
	public Color color;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public Color color;
}

public class UISlicedSprite : UISprite
{
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor;
}

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement;
}

public class UIFont : MonoBehaviour
{
	public UIFont replacement;
}

public class UIDrawCall
{
	public enum Clipping { None, SoftClip }
}

public class UIPanel : MonoBehaviour
{
	public UIDrawCall.Clipping clipping;
	public Vector4 clipRange;
	public Vector2 clipSoftness;
}

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
}
