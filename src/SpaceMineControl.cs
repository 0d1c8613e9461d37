/*
 * Drives a pooled mine. Each spawn picks a random speed and a vertical target, tweens the mine
 * there, then loops it up and down. LateUpdate fades the mine in by its distance to the player and
 * returns it to the pool once it is 30 units past the player on x. A trigger from the player or a
 * torpedo explodes it.
 */
using UnityEngine;
using Holoville.HOTween;

[System.Serializable]
public class SpaceMineControl : MonoBehaviour {
	private Transform playerTransform;
	private Tweener movementTweener;
	private UnderwaterEffectsController effectControl;

	private float tweenSpeed;
	private float tweenDirection;

	public void  Awake (){
		playerTransform = GameObject.Find("Player").transform;
		effectControl = (UnderwaterEffectsController)FindObjectOfType(typeof(UnderwaterEffectsController));
	}

	public void  OnSpawned (){
		// A reused instance may still hold its previous tween, so that tween is killed first.
		if (movementTweener != null)
			movementTweener.Kill();

		tweenSpeed = Random.Range(2f,5f);
		tweenDirection = Random.Range(0,2) != 0 ? -6.01f : 6.01f;

		// The duration scales by the share of the 12.01 span left to travel: from y 0 toward 6.01
		// at speed 4 it takes about 2 s.
		movementTweener = HOTween.To(transform, tweenSpeed*(Mathf.Abs(transform.localPosition.y - tweenDirection)/12.01f), 
			new TweenParms().Prop("localPosition", new Holoville.HOTween.Plugins.PlugVector3Y(tweenDirection)).OnComplete(tweenPart2));
		((Collider)GetComponent(typeof(Collider))).enabled = true;
		
		renderer.material.color = new Color(1,1,1,0);	
	}

	public void  tweenPart2 (){
		movementTweener = HOTween.To(transform, tweenSpeed, 
			new TweenParms().Prop("localPosition", new Holoville.HOTween.Plugins.PlugVector3Y(-tweenDirection)).Loops(-1,LoopType.Yoyo));
	}

	public void  LateUpdate (){
		if (transform.localPosition.x > playerTransform.localPosition.x + 30) {
			movementTweener.Kill();
			PoolManager.Pools["UnderwaterObjects"].Despawn(transform);	
		}
		else{
			float dist = Vector3.Distance(playerTransform.position, transform.position);
			
			if(dist > 5){
				// Example: at distance 40, alpha is 0.5 and red and green are 0.4; at 20, alpha is
				// 1 and red and green are 0.7. Within 5 units the color is left as last set.
				float alpha = 0.025f * (60 - dist);
				float green = 0.015f * (60 - dist) + 0.1f;
				
				Color col = renderer.material.color;
				col.a = alpha;
				renderer.material.color = col;
				
				if(green > 1.0f)
					green = 1.0f;
				
				col = renderer.material.color;
				col.r = green;
				renderer.material.color = col;
				
				col = renderer.material.color;
				col.g = green;
				renderer.material.color = col;
			}	
		}
	}


	public void  OnTriggerEnter ( Collider collider  ){
		if(!gameObject.activeInHierarchy)
			return;
		
		print ("Space mine destroy");
		// The torpedo test relies on Unity's implicit bool conversion of the component.
		if (((IUnderwaterPlayerControl)collider.gameObject.GetComponent(typeof(IUnderwaterPlayerControl))  != null) 	//collision is player
		|| (TorpedoControl)collider.gameObject.GetComponent(typeof(TorpedoControl))){										//collision is torpedo
			print("Play explosion");
			effectControl.playExplosion(transform.position, "Explosion 6 Chain");
			((Collider)GetComponent(typeof(Collider))).enabled = false;
			movementTweener.Kill();
			PoolManager.Pools["UnderwaterObjects"].Despawn(transform);		
		}
	}
}
