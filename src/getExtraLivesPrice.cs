using UnityEngine;

/*Get the prices of IAPs related to the Price Label. */

[System.Serializable]
public class getExtraLivesPrice : MonoBehaviour {

	public virtual void Start () 
	{
		//prepare the variables to be able to retrieve the price values from Apple/NS Store
		UILabel label = null;
		UILabel label2 = null;
		UILabel label3 = null;


		//retrieve the price of the labels from App/NS Store
		 label = ((UILabel)GameObject.Find("Credit10").transform.Find("Buy_Button").transform.Find("Label").GetComponent(typeof(UILabel)));
		 label2 = ((UILabel)GameObject.Find("Credit100").transform.Find("Buy_Button").transform.Find("Label").GetComponent(typeof(UILabel)));
		 label3 = ((UILabel)GameObject.Find("Credit500").transform.Find("Buy_Button").transform.Find("Label").GetComponent(typeof(UILabel)));
		
		//Label found in buttons
		label.text = BravomanStore.PriceString("ExtraLives1");
		label2.text = BravomanStore.PriceString("ExtraLives2");
		label3.text = BravomanStore.PriceString("ExtraLives3");

	}
}
