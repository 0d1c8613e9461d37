/*
 * Sets up the bone animation of a Binja body and controls its bones, sound and despawn reset. The
 * animation clips and trigger frames for each binjaColor are taken once from a copy of the
 * boneAnimation prefab, kept in a static cache and shared by every later body of that color. Each
 * body also picks a random head texture, and its parent's audio is muted while the body is off
 * screen.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class binjaBodyControl : MonoBehaviour
{
	private SmoothMoves.BoneAnimation boneAnim;

	[System.NonSerialized]
	static Dictionary<string, BinjaAmination> animationParts = new Dictionary<string, BinjaAmination>();
	
	public Transform boneAnimation;
	public string binjaColor;
	
	private bool initDone;
	
	public virtual void Init()
	{
		// Init can be called before Awake or more than once; later calls do nothing.
		if(initDone) return;
		
		boneAnim = (SmoothMoves.BoneAnimation)transform.GetComponent(typeof(SmoothMoves.BoneAnimation));
		
		if(!animationParts.ContainsKey(binjaColor))
		{
			var part = (SmoothMoves.BoneAnimation)((Transform)Object.Instantiate(boneAnimation)).GetComponent(typeof(SmoothMoves.BoneAnimation));
			animationParts[binjaColor] = new BinjaAmination();
			animationParts[binjaColor].mAnimationClips = part.mAnimationClips;
			animationParts[binjaColor].triggerFrames = part.triggerFrames;
		}
		
		boneAnim.triggerFrames = animationParts[binjaColor].triggerFrames;
		boneAnim.mAnimationClips = animationParts[binjaColor].mAnimationClips;
		
		boneAnim.Init(false);
		
		// Gives 0 to 9. Zero keeps the default head; 3, for example, swaps in "Binja_Head_FV_03".
		var randomNum = Random.Range(0, 10);
		
		if(randomNum != 0)
		{
			boneAnim.SwapTexture("Binja Sprites Atlas", "Binja_Head_3-4_00", "Binja_Head_3-4_0" + randomNum);
			boneAnim.SwapTexture("Binja Sprites Atlas", "Binja_Head_FV_00", "Binja_Head_FV_0" + randomNum);
		}
		
		// Rebuilt after the texture swaps.
		boneAnim.GenerateMesh();
		
		initDone = true;
	}
	
	public virtual void Awake()
	{
		Init();
	}
	
	public virtual void OnBecameVisible()
	{
		transform.parent.audio.mute = false;
	}
	
	public virtual void OnBecameInvisible()
	{
		if(transform.parent)
		{
			transform.parent.audio.mute = true;
		}
	}
	
	public virtual void SetBones(bool showHair, bool backArm, bool frontArm)
	{
		// IsBoneHidden equals the show flag only when the bone is in the wrong state, so bones are
		// toggled only when they change. For example, showHair true with the hair hidden shows all
		// four hair bones.
		if(showHair == boneAnim.IsBoneHidden("Hair"))
		{
			boneAnim.HideBone("Hair", !showHair);
			boneAnim.HideBone("Bangs", !showHair);
			boneAnim.HideBone("Sideburns F", !showHair);
			boneAnim.HideBone("Sideburns B", !showHair);
		}
		
		if(backArm == boneAnim.IsBoneHidden("Arm Back")) 
			boneAnim.HideBone("Arm Back", !backArm);
		
		if(frontArm == boneAnim.IsBoneHidden("Arm Front")) 
			boneAnim.HideBone("Arm Front", !frontArm);
	}
	
	public virtual void OnDespawned()
	{
		boneAnim.Stop();
		transform.localScale = Vector3.one;
	}

	public virtual void Main()
	{
	}
}
