using UnityEngine;

/// <summary>
/// Gives the NGUI widget on the same GameObject a plain "color" property for HOTween to tween by
/// name: every value set is pushed to the widget at once.
/// </summary>
[System.Serializable]
public class NGUIAnimationAdapter : MonoBehaviour
{
	public Color color
	{
		get { return ((UIWidget)GetComponent(typeof(UIWidget))).color; }
		set { ((UIWidget)GetComponent(typeof(UIWidget))).color = value; }
	}
}
