/*
 * On click, opens the animated series page in the browser. It picks the Japanese-language link
 * when the device language is Japanese and the English link for every other language.
 */
using UnityEngine;

public class AnimatedSeriesButton : MonoBehaviour {
	public void OnClick()
	{
		if(Application.systemLanguage==SystemLanguage.Japanese){
			Application.OpenURL("http://videos.example/videos/episodes/bravoman/bravoman-season-one?lang=jp&utm_source=binjabash&utm_medium=game&utm_campaign=binjabashgame");
		}else{
			Application.OpenURL("http://videos.example/videos/episodes/bravoman/bravoman-season-one?lang=en&utm_source=binjabash&utm_medium=game&utm_campaign=binjabashgame");
		}
	}
}
