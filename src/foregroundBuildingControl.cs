/*
 * Shows one random child ad on a building. Start hides and collects every child. Setting d to true
 * then shows a new one on the next frame.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class foregroundBuildingControl : MonoBehaviour
{
	public List<GameObject> ads;
	public bool d;
	
	public virtual void Start()
	{
		ads = new List<GameObject>();

		foreach(Transform i in transform)
		{
			i.gameObject.SetActive(false);
			
			ads.Add(i.gameObject);
		}
	}
	
	public virtual void Update()
	{
		if(d)
		{
			setNewAds();
			// Cleared at once so that each time d is set, only one new ad is picked.
			d = false;
		}
	}
	
	public virtual void setNewAds()
	{
		for(var i = 0; i < ads.Count; i++)  ads[i].SetActive(false);
		
		// The integer Range excludes its maximum, so the index runs from 0 to Count - 1.
		var rand = Random.Range(0, ads.Count);
		ads[rand].SetActive(true);
	}
	
	public virtual void Main()
	{
	}
}
