// Stand-ins for the NGUI plug-in's widgets, buttons and tweens. There is no renderer here:
// a widget only holds what the scripts set on it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas;
}

public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		return spriteList.Find(s => s.name == name);
	}
}

public class UISlider : UIWidget
{
	public float value;
	public Action onChange;
}

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public Action onClick;

	void OnClick()
	{
		current = this;
		onClick();
		current = null;
	}
}

public class UIGrid : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
	// Nothing scrolls without a renderer, so the list is always at its start.
	public void ResetPosition()
	{
	}
}

public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.one;

	public void ResetToBeginning()
	{
		transform.localScale = from;
	}

	public void PlayForward()
	{
		transform.localScale = to;
	}
}
