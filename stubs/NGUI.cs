// Stand-in for the UI plug-in (NGUI): the widgets the scripts touch, as plain scripts.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static Vector2 lastTouchPosition;
}

public class UISprite : MonoBehaviour
{
	public int depth;
	public string spriteName;
}

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIRoot : MonoBehaviour
{
}
