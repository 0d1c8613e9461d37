// Stand-in for the EasyAnalytics plugin (not the real library): events are written to the log, nothing is sent.
public class EasyAnalytics
{
	public static readonly EasyAnalytics Instance = new EasyAnalytics();

	public void sendEventWith(string category, string action, string label, long value)
	{
		UnityEngine.Debug.Log("EasyAnalytics: " + category + " | " + action + " | " + label + " | " + value);
	}
}
