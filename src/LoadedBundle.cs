using UnityEngine;

/// <summary>
/// An asset bundle ResolutionSwitcherControl has already loaded, kept by name for reuse.
/// </summary>
public class LoadedBundle
{
	public string name;
	public AssetBundle bundle;
}
