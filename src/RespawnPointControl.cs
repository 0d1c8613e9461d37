/*
 * Has no behaviour of its own, since Main is empty.
 */
using UnityEngine;

[System.Serializable]
public class RespawnPointControl : MonoBehaviour {

	public virtual void  Main (){
	}

}
