/*
 * Plays a dialog sequence from gameScript line by line into a label, swapping the speaker sprite
 * and text position for each line. playSequence shows the GUI, loads the lines and resets the
 * counters. After that, Update loads a line whenever the text is empty, shows the continue button
 * once the line is complete, and moves on with a mouse click. At the end of the lines the GUI
 * shrinks back out of view and the callback, if given, is called.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class gameDialogController : MonoBehaviour
{
	public string sequence = "Tutorial_Bravoman";
	
	private GameObject gui;
	private UILabel label;
	private UILabel charName;
	private gameScript dialogScript;
	private dialogCharacterSwap swapDialogSprite;
	private Hashtable dialogLines;
	private Hashtable dialogLine;
	private GameObject continueBtn;
	/// <summary>
	/// playSequence sets this to 0 and loadNextLine increments it before looking up, so the first
	/// line read has key 1.
	/// </summary>
	private int nextLine = 1;
	private string mText = string.Empty;
	private int mOffset = 0;
	private float mNextChar = 0;
	public float typeSpeed = 40f;
	public bool isVisible;
	private Boo.Lang.ICallable callback;


	public virtual void Awake ()
	{
		dialogScript = (gameScript)GetComponent( typeof(gameScript));
		
		continueBtn = GameObject.Find( "ContinueBtn" );
		continueBtn.SetActive( false ) ;

		gui = GameObject.Find ( "Dialog GUI" );
		// The GUI is hidden by shrinking it to a near-zero scale, not by turning it off.
		gui.transform.localScale = new Vector3( 0.001f , 0.001f , 0.001f );
	}
	
	public virtual void playSequence ( string name , Boo.Lang.ICallable callback )
	{
		gui.transform.localScale = new Vector3( 1f , 1f , 1f );
		swapDialogSprite = (dialogCharacterSwap)gui.GetComponent(typeof(dialogCharacterSwap));
		label = (UILabel)gui.transform.Find("label").GetComponent(typeof(UILabel));
		charName = (UILabel)gui.transform.Find("CharacterName").GetComponent(typeof(UILabel));

		label.supportEncoding = false;
		label.symbolStyle = UIFont.SymbolStyle.None;
		
		/*
		* Load all lines on sequence
		*/
		dialogLines = dialogScript.getGameScript( name );
		
		// With no lines isVisible stays false, so Update does nothing and no line is loaded.
		if(dialogLines == null)
		{
			Debug.LogError( name + " Doesn't exist in gameScript.js");
		} else {
			isVisible = true;
		}
		
		label.text = string.Empty;
		mText = string.Empty;
		mOffset = 0;
		nextLine = 0;
		this.callback = callback;
	}

	public virtual void Update ()
	{
		if(!isVisible) return;
		
		if(mText == string.Empty) {
			loadNextLine();		
		}
		
		if(mText == label.text)
		{
			continueBtn.SetActive( true ) ;
		}
		
		NGUItextEffect();
		
		if(Input.GetMouseButtonDown( 0 )) {
			if(label.text == mText) {
				//Done with the string, time to move on
				loadNextLine();
			} else {
				//Not done yet, rush and finish displaying
				label.text = mText;
				// On a click mid-line the whole text is shown and mOffset moves to its end; the
				// next click moves on.
				mOffset = mText.Length;
			}
		}
		
	}
	
	public virtual void loadNextLine()
	{
		continueBtn.SetActive( false ) ;
		nextLine++;
		// If there is no line under this key, the sequence has ended; for example with two lines,
		// the third call finds none.
		dialogLine = (Hashtable)dialogLines[nextLine];
		if(dialogLine != null)
		{
			var align = (string)dialogLine["align"];
			updateSprite( (string)dialogLine["key"], align);
			label.text = string.Empty;
			mText = getLocalizedText ( (string)dialogLine["key"]);
			mOffset = 0;
			mNextChar = 0;
		} else if(callback != null) {
			gui.transform.localScale = new Vector3( 0.001f , 0.001f , 0.001f );
			isVisible = false;
			// The GUI is hidden before the callback runs, so the callback can start another
			// sequence.
			callback.Call(new object[0]);
		} else {
			gui.transform.localScale = new Vector3( 0.001f , 0.001f , 0.001f );
			isVisible = false;
		}
	}
	
	public virtual void updateSprite( string name, string align) 
	{
		// Each part of the key split on underscores goes to the sprite swapper; for example
		// "A_B_C" gives three parts.
		var populatedNames = name.Split( '_');
		swapDialogSprite.swapCharacter(populatedNames, align );
		
		// Any alignment other than left or right leaves the label and name where they were.
		if(align == "left") {
			label.transform.localPosition = new Vector3(-200, 100, -100);
			charName.transform.localPosition = new Vector3(-200, 150, -200);
		} else if(align == "right") {
			label.transform.localPosition = new Vector3(-900, 100, -100);
			charName.transform.localPosition = new Vector3(-900, 150, -200); 
		}
	}
	
	// Wraps the specified text
	public virtual string getLocalizedText ( string key )
	{
		// Automatically wrap the text
		return label.font.WrapText(Localization.Localize(key), label.lineWidth / label.cachedTransform.localScale.x, label.maxLineCount, false, UIFont.SymbolStyle.None);
	}
	
	public virtual void Main()
	{
	}
}
