using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// On the KO panel. PlayAnimation opens it; InGameContinueButton and ShowGameOverScreen mark it
/// closed again.
/// </summary>
[System.Serializable]
public class KOScreenControl : MonoBehaviour
{
	public bool screenOpen;
	
	/// <summary>
	/// The boss health panel hidden by ShowBossHealth(false). It is kept here because
	/// GameObject.Find does not find it again while it is inactive.
	/// </summary>
	private static GameObject hiddenBossHealthPanel;
	
	/// <summary>
	/// Opens the panel like the stage clear screen: the clip range and BGSprite grow from a thin
	/// line to full height. A panel without UIPanel or BGSprite just shows as it is.
	/// </summary>
	public virtual void PlayAnimation()
	{
		screenOpen = true;
		UIPanel panel = (UIPanel)GetComponent(typeof(UIPanel));
		Transform bgSprite = transform.Find("BGSprite");
		if (!panel || !bgSprite) return;
		
		if (!SystemInfo.deviceModel.Contains("Xperia"))
		{
			panel.clipRange = new Vector4(0, 0, 3000, 0.0001f);
			HOTween.To(panel, 1f, "clipRange", new Vector4(0, 0, 3000, 1536));
			HOTween.To(bgSprite, 1f, "localScale", new Vector3(3000, 1536, 1));
		}
		else
		{
			panel.clipping = UIDrawCall.Clipping.None;
			bgSprite.localScale = new Vector3(3000, 1536, 1);
		}
	}
	
	/// <summary>
	/// Called by BravomanStore after any purchase. While the KO screen is up, an open lives shop is
	/// closed through its back button, which brings the KO screen back so the player can continue.
	/// </summary>
	public virtual void OnPurchase()
	{
		if (!screenOpen) return;
		
		GameObject shop = GameObject.Find("CreditShopPanel");
		if (shop && shop.activeInHierarchy)
			((BuyLivesKOBackControl)shop.transform.Find("Top Anchor/CloseButton").GetComponent(typeof(BuyLivesKOBackControl))).OnClick();
	}
	
	/// <summary>
	/// Hides the boss health panel, or shows again the one this hid. Showing does nothing when
	/// nothing was hidden, so a boss panel not yet shown stays off.
	/// </summary>
	public static void ShowBossHealth(bool show)
	{
		if (!show)
		{
			GameObject bossHealthPanel = GameObject.Find("BossHealthPanel");
			if (bossHealthPanel)
			{
				hiddenBossHealthPanel = bossHealthPanel;
				bossHealthPanel.SetActive(false);
			}
		}
		else if (hiddenBossHealthPanel)
		{
			hiddenBossHealthPanel.SetActive(true);
			hiddenBossHealthPanel = null;
		}
	}
}
