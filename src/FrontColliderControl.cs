/// <summary>
/// Tells the parent PlayerControl whether this trigger is touching a platform or BinjaHolder. Enter
/// and stay events raise a counter, and FixedUpdate reports false after a physics step with no
/// hits; otherwise it resets the count.
/// </summary>
[System.Serializable]
public class FrontColliderControl : UnityEngine.MonoBehaviour
{
	private PlayerControl playerControl;
	private int collidingFrontCount;
	public FrontColliderControl()
	{
	}
	public virtual void Start()
	{
		playerControl = (PlayerControl)this.transform.parent.GetComponent(typeof(PlayerControl));
	}
	public virtual void OnTriggerEnter(UnityEngine.Collider other)
	{
		// Enter matches a name containing Platform, while stay matches the Platform tag.
		if (other.tag == "BinjaHolder" || other.name.Contains("Platform"))
		{
			collidingFrontCount += 1;
			playerControl.setCollidingFront(true);
		}
	}
	public virtual void OnTriggerStay(UnityEngine.Collider other)
	{
		if (other.CompareTag("Platform") || other.CompareTag("BinjaHolder"))
		{
			collidingFrontCount += 1;
			playerControl.setCollidingFront(true);
		}
	}
	public virtual void FixedUpdate()
	{
		if (collidingFrontCount == 0)
		{
			playerControl.setCollidingFront(false);
		}
		else
		{
			collidingFrontCount = 0;
		}
	}
	public virtual void Main()
	{
	}
}
