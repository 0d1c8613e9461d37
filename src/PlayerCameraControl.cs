using UnityEngine;

/// <summary>
/// Marks the player's camera. GameSceneController finds the camera through this component and
/// clears isDead when the player is brought back to life.
/// </summary>
[System.Serializable]
public class PlayerCameraControl : MonoBehaviour
{
	public bool isDead;
}
