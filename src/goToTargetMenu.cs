using UnityEngine;

/*Used to change or call another menu using the homescene controller */
[System.Serializable]
public class goToTargetMenu : MonoBehaviour {
	
	//Controller for all menus in the home scene
	homeSceneController homeSceneControl;
	//Target menu to switch to when clicked
	public string targetMenu;
	
	/// <summary>
	/// The controller is looked up by its scene object name, so it must exist when this button
	/// starts.
	/// </summary>
	public virtual void Start()
	{	homeSceneControl = (homeSceneController)GameObject.Find("HomeScene Controller").GetComponent(typeof(homeSceneController));               }
	
	//When clicked we change the menu to another by means of closing and opening.
	public virtual void  OnClick () 
	{	homeSceneControl.goTo(targetMenu);	}
}
