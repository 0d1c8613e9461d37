/*
 * When the device language is Japanese, Start adds a Japanese language query to one link button's
 * URL and replaces another button's URL outright.
 */
using UnityEngine;

[System.Serializable]
public class UIExtrasPanel : MonoBehaviour 
{
	public virtual void Start ()
	{
		
		if(Application.systemLanguage == SystemLanguage.Japanese)
		{
			// set urls to jp
			((GoToUrl)GameObject.Find("BTN_minoza").GetComponent(typeof(GoToUrl))).url += "?lang=jp";
			((GoToUrl)GameObject.Find("BTN_Animated_Series").GetComponent(typeof(GoToUrl))).url = "http://videos.example/videos/episodes/bravoman/bravoman-season-one?lang=jp";
		}
		
	}
}
