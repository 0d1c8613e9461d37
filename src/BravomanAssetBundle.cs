/// <summary>
/// One asset bundle of the bundle list: its file name and the version the cache is checked against.
/// </summary>
[System.Serializable]
public class BravomanAssetBundle
{
	// The asset server that the start-up check, the downloader and the asset swap all fetch bundles from.
	public static string server = "http://assets.example/";
	

	public string name;
	public int version;
}
