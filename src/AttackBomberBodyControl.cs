using UnityEngine;

/// <summary>
/// Marks the level 4 "AttackBomberBody" prefab, so GameSceneController can find the bodies and
/// test whether any is on screen.
/// </summary>
[System.Serializable]
public class AttackBomberBodyControl : MonoBehaviour
{
}
