// Stand-in for the SmoothMoves 2D bone animation library (not the real library): a BoneAnimation keeps which clips play,
// which bones are hidden or tinted and which textures were swapped; its bones are child objects a host builds, and the
// animation data that would raise trigger events is art, so a host raises them with RaiseUserTrigger/RaiseColliderTrigger/
// RaiseCollision.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SmoothMoves
{
	public delegate void UserTriggerDelegate(UserTriggerEvent triggerEvent);
	public delegate void ColliderTriggerDelegate(ColliderTriggerEvent triggerEvent);
	public delegate void CollisionDelegate(CollisionEvent collisionEvent);

	public class UserTriggerEvent
	{
		public string tag;
	}

	public class ColliderTriggerEvent
	{
		public enum TRIGGER_TYPE { ENTER, ON_TRIGGER_STAY, OnTriggerEnter = ENTER }
		public TRIGGER_TYPE triggerType;
		public string boneName;
		public string tag;
		public Collider otherCollider;
		public Vector3 otherColliderClosestPointToBone;
	}

	public class CollisionEvent
	{
		public enum COLLISION_TYPE { ENTER }
		public COLLISION_TYPE collisionType;
		public Collision collision;
	}

	[System.Serializable] public class AnimationClipSM_Lite { }
	[System.Serializable] public class TriggerFrame { }

	// Called for each texture while the mesh is built; returns the texture to use instead.
	public interface IBoneAnimationOverriderOnBuild
	{
		string OverrideTexture(string textureName);
	}

	public class BoneAnimation : MonoBehaviour
	{
		public AnimationClipSM_Lite[] mAnimationClips;
		public TriggerFrame[] triggerFrames;
		public string defaultClip;                     // what Play() plays
		public string[] playing = new string[0];       // clips playing now (Play replaces, Blend adds)
		public bool backwards;                         // set by PlayBackwards
		public string[] hiddenBones = new string[0];
		public string[] textureNames = new string[0];  // textures the bones use, set by the host
		public string[] meshTextures = new string[0];  // textures after swaps and overrides, made by GenerateMesh
		public bool initialized;
		// Arrays above are replaced, never changed in place, so a clone never shares changes with its prefab.

		public Dictionary<string, (Color color, float blend)> BoneColors { get; } = new Dictionary<string, (Color, float)>();
		public Dictionary<string, (Color color1, float blend1, Color color2, float blend2, float time, int loops, bool option, float start)> FlashingBones { get; }
			= new Dictionary<string, (Color, float, Color, float, float, int, bool, float)>();
		public Dictionary<string, (string atlas, string texture)> SwappedTextures { get; } = new Dictionary<string, (string, string)>();

		Animation anim;
		UserTriggerDelegate userTrigger;
		ColliderTriggerDelegate colliderTrigger;
		CollisionDelegate collisionTrigger;

		public Animation mAnimation {
			get {
				if (anim == null) anim = (Animation)GetComponent(typeof(Animation));
				if (anim == null) anim = (Animation)gameObject.AddComponent(typeof(Animation));
				return anim;
			}
		}

		public void Init(bool force) { initialized = true; }

		public void Play() { if (defaultClip != null) Play(defaultClip); }
		public void Play(string clip) { playing = new[] { clip }; backwards = false; }
		public void PlayBackwards(string clip) { Play(clip); backwards = true; }
		public void Blend(string clip) { if (!playing.Contains(clip)) playing = playing.Concat(new[] { clip }).ToArray(); }
		public void Blend(string clip, float fadeLength) { Blend(clip); }
		public void Stop() { playing = new string[0]; }
		public void Stop(string clip) { playing = playing.Where(c => c != clip).ToArray(); }

		public Transform GetBoneTransform(string boneName) { return FindBone(transform, boneName); }
		public Transform GetSpriteTransform(string boneName) { return FindBone(transform, boneName); }
		static Transform FindBone(Transform parent, string boneName)
		{
			foreach (Transform child in parent) {
				if (child.name == boneName) return child;
				Transform found = FindBone(child, boneName);
				if (found != null) return found;
			}
			return null;
		}

		public void HideBone(string boneName, bool hide)
		{
			hiddenBones = hide ? hiddenBones.Union(new[] { boneName }).ToArray() : hiddenBones.Where(b => b != boneName).ToArray();
		}
		public bool IsBoneHidden(string boneName) { return hiddenBones.Contains(boneName); }

		public void SetBoneColor(string boneName, Color color, float blend) { BoneColors[boneName] = (color, blend); }
		public void FlashBoneColor(string boneName, Color color1, float blend1, Color color2, float blend2, float time, int loops, bool option)
		{
			FlashingBones[boneName] = (color1, blend1, color2, blend2, time, loops, option, Time.time);
		}
		public void StopFlashingBoneColor(string boneName) { FlashingBones.Remove(boneName); }
		void Update()
		{
			// A flash with loops >= 0 ends after that many flashes; -1 flashes until stopped.
			foreach (var f in FlashingBones.Where(f => f.Value.loops >= 0 && Time.time >= f.Value.start + f.Value.time * f.Value.loops).ToList())
				FlashingBones.Remove(f.Key);
		}

		public void SwapTexture(string atlasName, string originalTexture, string newTexture) { SwappedTextures[originalTexture] = (atlasName, newTexture); }

		// Builds the mesh's texture list: swaps first, then every IBoneAnimationOverriderOnBuild on this GameObject.
		public void GenerateMesh()
		{
			var overriders = GetComponentsInChildren(typeof(Component), true).Where(c => c.gameObject == gameObject).OfType<IBoneAnimationOverriderOnBuild>().ToArray();
			meshTextures = textureNames.Select(t => {
				string texture = SwappedTextures.TryGetValue(t, out var swap) ? swap.texture : t;
				foreach (var o in overriders) texture = o.OverrideTexture(texture);
				return texture;
			}).ToArray();
		}

		public void RegisterUserTriggerDelegate(UserTriggerDelegate d) { userTrigger += d; }
		public void RegisterColliderTriggerDelegate(ColliderTriggerDelegate d) { colliderTrigger += d; }
		public void RegisterCollisionDelegate(CollisionDelegate d) { collisionTrigger += d; }

		// Host side: what the animation's trigger frames and bone colliders would raise.
		public void RaiseUserTrigger(string tag) { if (userTrigger != null) userTrigger(new UserTriggerEvent { tag = tag }); }
		public void RaiseColliderTrigger(ColliderTriggerEvent e) { if (colliderTrigger != null) colliderTrigger(e); }
		public void RaiseCollision(CollisionEvent e) { if (collisionTrigger != null) collisionTrigger(e); }
	}
}
