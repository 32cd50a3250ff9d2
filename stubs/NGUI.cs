// Stand-in for the NGUI UI kit, which no registry serves: the widgets' values that the HUD sets
// and reads. Nothing is drawn; the values are what NGUI would draw from.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public AnchorPoint leftAnchor = new AnchorPoint();

	//NGUI places the label on screen from its anchors; there is no screen here, so the anchor
	//values stay as the place
	public void UpdateAnchors()
	{
	}
}

//where a widget's edge sits: a share of its parent's size plus a number of pixels
public class AnchorPoint
{
	public float relative = 0f;
	public float absolute = 0f;

	public void Set(float relative, float absolute)
	{
		this.relative = relative;
		this.absolute = absolute;
	}
}

public class UISprite : MonoBehaviour
{
	public float alpha = 1f;
	public float fillAmount = 1f;
}

//keeps a widget over an object of the world
public class UIFollowTarget : MonoBehaviour
{
	public Transform target;
	public float showTime = 0f;

	public void XStart()
	{
		Update();
	}

	void Update()
	{
		if (target != null)
		{
			transform.position = target.position;
		}
	}
}
