/*
 * Opens a transition banner, holds it, then collapses it by tweening the panel's clip range and
 * the child sprite's scale with HOTween; one device family gets an instant show and hide instead.
 * SetText fills the banner's three labels.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

[System.Serializable]
public class TransitionScreenControl : MonoBehaviour {

	private UIPanel uiPanel;
	private UISprite uiSprite;

	public void Start()
	{
		transform.localScale = Vector3.one;
		
	}
	
	public void PlayAnimation()
	{
		StartCoroutine( PlayAnimation( 3, 1.0f ) );
	
	}
	
	public IEnumerator PlayAnimation( float delaySeconds, float transitionSpeed ){
		// The components are looked up on the first call and reused on later calls.
		if( !uiPanel )
		{
			uiPanel = (UIPanel)GetComponent(typeof(UIPanel));
			uiSprite = (UISprite)GetComponentInChildren(typeof(UISprite));
		}


		// On device models that match this string, the tweens are skipped: clipping is turned off
		// and the heights are set directly.
		if( !SystemInfo.deviceModel.Contains( "Xperia" ) )
		{
			HOTween.To( uiPanel, transitionSpeed, "clipRange", new Vector4( 0, 0, 3000, 250 ) 	);
			HOTween.To( uiSprite.transform, transitionSpeed, "localScale", new Vector3( 3000, 230, 1 ) 	);
		}
		else
		{
			// enable panel
			uiPanel.enabled = true;
			uiPanel.clipping = UIDrawCall.Clipping.None;
			
			//and set height
			Vector3 border = transform.Find("Border").transform.localScale;
				   	border.y = 250;
				   	transform.Find("Border").transform.localScale = border;
			Vector3 content = uiSprite.transform.localScale;
					content.y = 230;
					uiSprite.transform.localScale = content;
			yield return new WaitForSeconds( transitionSpeed / 4 );

		}

		// The open tweens run during this wait, so with the defaults of a 1 s speed and a 3 s
		// delay the banner stays fully open for 2 s before it closes.
		yield return new WaitForSeconds( delaySeconds );

		if( !SystemInfo.deviceModel.Contains( "Xperia" ) )
		{
			HOTween.To( uiPanel, transitionSpeed, "clipRange", new Vector4( 0, 0, 3000, 0.0001f ) 	);
			HOTween.To( uiSprite.transform, transitionSpeed, "localScale", new Vector3( 3000, 0.001f, 1 ) 	);
		}
		else
		{
			uiPanel.enabled = false;
		}
	}

	public void SetText( string inText ){
		// The text must hold at least three '|'-separated parts, as in "A|B|C"; with fewer parts
		// the label assignments throw, and extra parts are ignored.
		string[] strings = inText.Split('|');
		((UILabel)transform.Find("LabelTop").GetComponent("UILabel")).text = strings[0];
		((UILabel)transform.Find("LabelMiddle").GetComponent("UILabel")).text = strings[1];
		((UILabel)transform.Find("LabelBottom").GetComponent("UILabel")).text = strings[2];

	}

	public void Main () {}
}
