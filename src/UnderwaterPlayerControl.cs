using UnityEngine;

/// <summary>
/// The underwater submarine player, on "Player". SpacePlayerControl was cloned from it; the only
/// addition is the slowed flag that groundController reads.
/// </summary>
[System.Serializable]
public class UnderwaterPlayerControl : SpacePlayerControl
{
	public bool slowed;
}
