/*
 * Drives one zombie that moves forward each frame while Approach is true and the menu is hidden,
 * and that reacts to hits, attacks fences and dies. OnTriggerEnter stops the approach on a tagged
 * fence or finish trigger, records the fence kind in fenceAttacked and starts a repeating
 * applyDamage. ApplyDammage lowers health. Update watches health, and once it reaches zero it
 * plays fallBack, spawns the death sound and schedules Dead, which adds to the shared kill count
 * and score before destroying the object.
 */
using UnityEngine;

[System.Serializable]
public class ZombieAi : MonoBehaviour {
	public float health = 100;
	public string theCollider;
	public bool Approach = true;
	private Animator Mek;
	private string fenceAttacked = "";
	private bool zombieKilled;
    public static bool CHASE = true;

	public GameObject zombieAttakSound;
	public GameObject zombieDeathSound;
	private GameObject holdSound;

	void Start (){
		if(holdSound)
			holdSound.transform.parent = this.transform;
	}

	/// <summary>
	/// Damage only counts while fallBack is not playing. After 0.7 s the zombie resumes walk or
	/// attack2, depending on Approach at the time of the hit.
	/// </summary>
	public void ApplyDammage (int damage){
		// if I am not falling and not playing hit animation, play one
		if(!animation.IsPlaying("fallBack")){
			if(!animation.IsPlaying("hit1"))
					animation.CrossFade("hit1", 0.1f);

			if(Approach)
					Invoke("WalkMethod",0.7f);
			else
					Invoke("AttackMethod",0.7f);

			health -= damage;
		}
	}

	void WalkMethod (){
		if (!animation.IsPlaying("walk") && !zombieKilled)
				animation.CrossFade ("walk", 0.1f);
	}

	void AttackMethod (){
		if (!animation.IsPlaying("attack2") && !zombieKilled)
				animation.CrossFade ("attack2", 0.1f);
	}
	
	void countNumberOfEnemiesKilled(){
		Common.noOfEnemiesKilled += 1;
		Common.score += 20;
	}

	void countScore(){
	}

	void Update () {
		// move forward unless the menu is showing
		if(Approach)
				if (!Common.menuShowing)
						transform.Translate (Vector3.forward * 0.08f);

		// no health left
		if(health <= 0)
		{
            // CHASE is static, so one zombie's death sets it false for every instance.
            CHASE = false;
			Approach = false;
			// destroy collider
			Destroy(gameObject.collider);
			// fall down
			if (!animation.IsPlaying ("fallBack") && !zombieKilled) 
			    {
					animation["fallBack"].speed = 0.5f;
                    animation.PlayQueued("fallBack", QueueMode.PlayNow);
				    // Health stays at or below zero on every later frame, so this flag keeps the
				    // death sound and Dead from being scheduled more than once.
				    zombieKilled = true;

					GameObject deathSound = (GameObject)Instantiate(zombieDeathSound, transform.position, transform.rotation);
					Destroy(deathSound.gameObject,0.5f);

				    // after dropped, kill myself
				    Invoke("Dead",0.5f);
			     }
		}

	}

	void OnTriggerEnter(Collider other) {

		// A tag matching none of the three cases leaves Approach and fenceAttacked unchanged.
		theCollider = other.tag;

		if(theCollider == "FenceMetal") {
			// stop approaching
			Approach = false;
			// play attack anim if i am not
			if(!animation.IsPlaying("attack2"))
					animation.CrossFade("attack2",0.1f);
			// apply damage
			InvokeRepeating("applyDamage",0.5f,1.5f);
			Debug.Log("Attack on fence 1");
			holdSound = (GameObject)Instantiate(zombieAttakSound, transform.position, transform.rotation);
			fenceAttacked = "Metal";
		}
		else if(theCollider == "FenceWooden") {
			// stop approaching
			Approach = false;
			// play attack anim if i am not
			if(!animation.IsPlaying("attack2"))
					animation.CrossFade("attack2",0.1f);
			// apply damage
			InvokeRepeating("applyDamage",0.5f,1.5f);
			holdSound = (GameObject)Instantiate(zombieAttakSound, transform.position, transform.rotation);
			fenceAttacked = "Wooden";
		}
		
		else if (theCollider == "Finish") {
			// stop approaching
			Approach = false;
			// play attack anim if i am not
			if(!animation.IsPlaying("attack2"))
					animation.CrossFade("attack2",0.1f);
			// apply damage
			InvokeRepeating("applyDamage",0.5f,1.5f);
			holdSound = (GameObject)Instantiate(zombieAttakSound, transform.position, transform.rotation);
	        // The "Finish" tag is the one mapped to the barbed fence.
	        fenceAttacked = "Barbed";
		}
		// Parenting makes the spawned attack sound move with the zombie.
		if(holdSound)
			holdSound.transform.parent = this.transform;
	}
	/// <summary>
	/// Runs every 1.5 s after a 0.5 s delay and passes 1 damage per call to the fence coroutine
	/// that fenceAttacked selects. An empty string matches no case and does nothing.
	/// </summary>
	void applyDamage ()
	{
		switch (fenceAttacked) {
			case "Barbed":
			StartCoroutine(fence_barbed.ApplyDammageToFenceBarbed(1));
			break;
			case "Metal":
			StartCoroutine(fence_metal.ApplyDammageToFenceMetal(1));
			break;
			case "Wooden":
			StartCoroutine(fence_wooden.ApplyDammageToFenceWooden(1));
			break;
		}
	}
	void Dead(){
		// Clearing fenceAttacked turns any pending applyDamage call before destruction into a
		// no-op.
		fenceAttacked = "";
		countNumberOfEnemiesKilled();
		// destroy current gameobject
		Destroy (gameObject);
	}
}
