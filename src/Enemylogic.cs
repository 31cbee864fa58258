/*
 * Moves one zombie toward the fences and makes it attack the fence it touches. OnTriggerEnter
 * stops the zombie and records which fence it hit by the collider's tag. applyDamage then starts
 * that fence's static damage coroutine for 1 point. ApplyDammage lowers the zombie's own health.
 * Once health reaches zero, Update calls Dead, which plays the death sound and destroys the zombie
 * after 0.8 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Enemylogic : MonoBehaviour
{
	public float health = 100;
	public string theCollider;
	[System.NonSerialized]
	static public bool CHASE = true;
	public bool Approach = true;
	Animator Mek;
	string fenceAttacked = string.Empty;
	// for assigning the sounds to be played during certain amination events
	public GameObject zombieAttakSound;
	public GameObject zombieDeathSound;
	GameObject holdSound;

	// Use this for initialization
	public virtual void  Start (){
		Mek = (Animator)GetComponent(typeof(Animator));
		if(holdSound) holdSound.transform.parent = transform;
	}
	
	public virtual IEnumerator ApplyDammage(int damage){
		Mek.SetBool("isZombieHit", true);
		health = health - damage;
		if(Mek.GetBool ("isZombieHit")){
			yield return new WaitForSeconds(0.12f);
			Mek.SetBool("isZombieHit", false);
		}
	}
	// count Kills
	public virtual void  countNumberOfEnemiesKilled (){
		Common.noOfEnemiesKilled += 1;
		Common.score = Common.score + 20 ;
	}
	public virtual void  countScore (){
	}
	// Update is called once per frame
	public virtual void  Update (){
		if (Approach && !Common.menuShowing) 
			transform.Translate(Vector3.forward * 0.08f);
		// Dead sets isDead, so this block runs once per zombie even though the object lingers for
		// 0.8 seconds. Removing the collider stops any further trigger events from it.
		if (health <= 0 && !Mek.GetBool("isDead")){
			CHASE = false;
			Destroy(gameObject.collider);
			Dead();
		}
	}
	
	public virtual void  OnTriggerEnter (Collider other){
		theCollider = other.tag;
		if(theCollider == "FenceMetal") {
			Approach = false;
			Mek.SetBool("isAttacking", true);
			holdSound = (GameObject)(Instantiate(zombieAttakSound, transform.position, transform.rotation));
			fenceAttacked = "Metal";
		}else if(theCollider == "FenceWooden"){
			Approach = false;
			Mek.SetBool("isAttacking", true);
			holdSound = (GameObject)(Instantiate(zombieAttakSound, transform.position, transform.rotation));
			fenceAttacked = "Wooden";
			}else if(theCollider == "Finish"){
				Approach = false;
				Mek.SetBool("isAttacking", true);
				holdSound = (GameObject)(Instantiate(zombieAttakSound, transform.position, transform.rotation));
				fenceAttacked = "Barbed";
			}
		// Parenting the attack sound to the zombie makes the sound move with it and be destroyed
		// along with it.
		if(holdSound) holdSound.transform.parent = transform;
	}
	
	public virtual void  applyDamage (){
		if (fenceAttacked == "Barbed")
		{
			StartCoroutine_Auto (fence_barbed.ApplyDammageToFenceBarbed(1));
		}
		else if (fenceAttacked == "Metal")
		{
			StartCoroutine_Auto (fence_metal.ApplyDammageToFenceMetal(1));
		}
		else if (fenceAttacked == "Wooden")
		{
			StartCoroutine_Auto (fence_wooden.ApplyDammageToFenceWooden(1));
		}
	}
	
	public virtual void  Dead (){
		fenceAttacked = string.Empty;
		Mek.SetBool ("isDead", true);
		GameObject deathSound = (GameObject)(Instantiate(zombieDeathSound,
		                                                  transform.position, transform.rotation));
		Destroy(deathSound.gameObject, 0.5f);
		Destroy(gameObject, 0.8f);
	}
}
