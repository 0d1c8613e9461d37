using UnityEngine;
using System.Collections;

/*This script handles the display of text into the labels based on the sequence of each controller. 
  This script uses a recycled version of Hotween's Label typewriter effect. 
 */
[System.Serializable]
public partial class localizationController : MonoBehaviour {

	//Effect Variables
	//Holds the speed of the effect in characters per second: the greater the value, the faster the text is drawn.
	public float typeSpeed;

	//Name of the next series of dialog
	public string sequence;
	
	//Contents of the script information
	Hashtable sceneScript, script;
	
	//return text of the hotween text
	string mText;
	
	//Counter of next character
	float mNextChar;
	
	//Char offset of hotween
	int mOffset;
	
	//next line to print
	private int nextLine;
	
	//flag checking if they pressed and skip the animation
	bool lineSkipped;

	//Text field for the game
	public UILabel label;
	
	//Uses the script that holds all the dialog based text
	gameScript dialogScript;

	//Sets the flag to allow effect to the text.
	bool playTypeWriterEffect;

	public virtual void Start () 
	{
		// Resets the time scale, which the bonus cutscene may have set to zero or another value.
		Time.timeScale = 1;

		//accessing the script that contains the dialogs that are uised by charaters 
		dialogScript = (gameScript)GetComponent(typeof(gameScript));

		//NO SEQUENCE NAME ERROR
		sceneScript = dialogScript.getGameScript(sequence);

		//Determine if the sequence name is empty or incorrect
		if(string.IsNullOrEmpty(sequence)) Debug.LogError("Sequence name is Empty");
		else if(sceneScript == null) Debug.LogError("Incorrect Squence Name");

		//set all variables to the default set.
		if(!(typeSpeed > 0))
		    typeSpeed = 70;
			
		//starts printing at the first letter position and initilize text lines
		nextLine = 1;
		mOffset = 0;
		mNextChar = 0;
		lineSkipped = false;		
	}

	/* Pressing skip at the text would display the full text upon pressing skip */
	public virtual void skipTypeEffect()
	{
		// The guard makes repeated skips on the same line do nothing until a new line resets the
		// flag.
		if(!lineSkipped)
		{
			lineSkipped = true;

			//skip the animate through text
			label.text = mText;
			// Moving the offset to the end marks every character as already shown.
			mOffset = mText.Length;
		}
	}

	//This method is used when another line is required to be printed out using the typewriter effect
	public virtual void printLine(int stage)
	{
		//get the key from the script for localization
		script = (Hashtable)sceneScript[stage];
		//call the function to search through the language xml for keyed text.
		getLocalizeText ((string)script["key"]);
	}
	
	public virtual void Update () 
	{
		//Use typewriter effect when it is activated
		if(playTypeWriterEffect)
			NGUItextEffect(); 
	}
		
	/*
	 * This function manages the Typewriter effect.
	 * Since we are using a Loc system in place, we determined 
	 * that simply using the default label to handle text or
	 * having another manager that handles more than a script.
	 * 
	 * We decided to take a shortcut and use the same label to handle
	 * the text displayed to the user of the game. In the process of taking out
	 * the dependencies of the UI Label,  we found out that the the label contains a 
	 * built in wordwrap effect which enables the Label to wrap the text whether  it is 
	 * horizontally or vertically.
	 * 
	 *  We used the built in methods inside the Label to then determine how the text is printed over a certain amount of time
	 *  or otherwise type speed. Using this alteration we found out that we can simply just drag this component and
	 *  pass in any label to draw its contents, instead of simply and confusingly intiializing a dialog holder that
	 *  would soely handle pritning out ui text as typewriter text effect.
	 * */
	public virtual void getLocalizeText (string key)
	{
		//Used if the localize system functionality returns a valid key, which we can use to play the effect in unison
		//With the dialog/indicator system.
		if(!string.IsNullOrEmpty (key))
		{
			//set the value of the text from localization
			mText = label.font.WrapText(Localization.Localize(key), 
			                               (label.lineWidth / 
			                                label.cachedTransform.localScale.x), 
			                               label.maxLineCount, false, UIFont.SymbolStyle.None);

			// An empty result leaves the effect off and the previous text unchanged.
			if(!string.IsNullOrEmpty(mText))
			{
				playTypeWriterEffect = true;
				lineSkipped = false;
			}
		}
	}
}
