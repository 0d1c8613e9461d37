/// <summary>
/// Spins two laser beams about Y and pulses them and their trigger box between size 1 and 0. Invoke
/// of DelayNextSizeChange starts each change after a one-second pause. Update clamps size, flips
/// direction and reschedules, and disables the box once it reaches zero.
/// </summary>
[System.Serializable]
public class EnergygateControl : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform laserBeam1;
	public UnityEngine.Transform laserBeam2;
	public UnityEngine.BoxCollider collisionControl;
	private float laserRotationZ;
	private float size;
	private float sizeAmount;
	private bool changeSize;
	public EnergygateControl()
	{
		size = 1f;
		sizeAmount = 5f;
	}
	public virtual void Start()
	{
		this.Invoke("DelayNextSizeChange", 1f);
	}
	public virtual void Update()
	{
		// The increment accumulates and Rotate applies it again each frame, so spin speed keeps
		// rising until the wrap at 360.
		laserRotationZ += 0.02f * UnityEngine.Time.deltaTime;
		if (!(laserRotationZ <= 360))
		{
			laserRotationZ -= 360;
		}
		this.laserBeam1.transform.Rotate(0f, laserRotationZ, 0f);
		this.laserBeam2.transform.Rotate(0f, laserRotationZ, 0f);
		if (changeSize)
		{
			size += sizeAmount * UnityEngine.Time.deltaTime;
			// On the first run size starts at 1 with +5, so it clamps at once and turns to
			// shrinking; at 5 per second each swing takes 0.2 seconds.
			if (!(size <= 1f))
			{
				size = 1f;
				sizeAmount = -5f;
				this.Invoke("DelayNextSizeChange", 1f);
				changeSize = false;
			}
			else
			{
				if (!(size >= 0))
				{
					size = 0;
					sizeAmount = 5f;
					this.Invoke("DelayNextSizeChange", 1f);
					changeSize = false;
					this.collisionControl.enabled = false;
				}
			}
			UnityEngine.Vector3 beam2Scale = this.laserBeam2.parent.localScale;
			beam2Scale.z = size;
			beam2Scale.x = size;
			this.laserBeam2.parent.localScale = beam2Scale;
			
			UnityEngine.Vector3 beam1Scale = this.laserBeam1.parent.localScale;
			beam1Scale.z = size;
			beam1Scale.x = size;
			this.laserBeam1.parent.localScale = beam1Scale;
			
			UnityEngine.Vector3 colliderSize = this.collisionControl.size;
			colliderSize.x = size;
			colliderSize.z = 2f * size;
			this.collisionControl.size = colliderSize;
		}
	}
	virtual protected void DelayNextSizeChange()
	{
		this.collisionControl.enabled = true;
		changeSize = true;
	}
	public virtual void Main()
	{
	}
}
