// Stand-in for the NGUI UI library (not the real library): buttons and anchors. OnClick/OnPress reach the game's
// components through SendMessage from the host; a disabled button's collider is switched off, and a button with a
// collider is enabled while its collider is (the game re-enables buttons by their collider).
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public Color pressed = Color.gray;
	[SerializeField] bool mIsEnabled = true;

	public bool isEnabled
	{
		get
		{
			Collider c = GetComponent(typeof(Collider)) as Collider;
			return c != null ? c.enabled : mIsEnabled;
		}
		set
		{
			mIsEnabled = value;
			Collider c = GetComponent(typeof(Collider)) as Collider;
			if (c != null) c.enabled = value;
		}
	}
}

public class UIButtonScale : MonoBehaviour
{
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
}

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
	public Vector2 relativeOffset;
}
