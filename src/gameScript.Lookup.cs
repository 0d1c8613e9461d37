using UnityEngine;
using System.Collections;

//This class contains all in game dialogue of the game 

public partial class gameScript : MonoBehaviour {

	System.Collections.Hashtable scriptTable;

	/// <summary>
	/// Returns null when the sequence name has no entry or its value is not a Hashtable.
	/// </summary>
	public virtual Hashtable getGameScript(string sequenceName) { return scriptTable[sequenceName] as Hashtable; }
}
