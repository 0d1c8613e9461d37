/*
 * On start, this activates one terms-of-service text object chosen by device language: the
 * Japanese one on Japanese systems, otherwise the English one.
 */
using UnityEngine;

[System.Serializable]
public class UITOSPanelControl : MonoBehaviour {
	
	public GameObject iOSEnglishTOSText;
	public GameObject iOSJapaneseTOSText;
	public GameObject androidEnglishTOSText;
	public GameObject androidJapaneseTOSText;
	
	// Use this for initialization
	public virtual void Start () 
	{
		if(Application.systemLanguage == SystemLanguage.Japanese)
			androidJapaneseTOSText.SetActive(true);
		else
			androidEnglishTOSText.SetActive(true);
		
	}
}
