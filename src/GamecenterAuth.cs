/*
 * Holds one static boolean, gCAuth, with no logic of its own.
 */
using UnityEngine;

public class GamecenterAuth : MonoBehaviour {
	[NonSerializedAttribute]
	public static bool gCAuth;
	
}
