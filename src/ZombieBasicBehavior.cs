using UnityEngine;

/// <summary>
/// Weighted random state machine. Each roll picks the next state; Update then plays that state's
/// clip and moves the zombie in moving states. State codes are listed above the animation block.
/// </summary>
[System.Serializable]
public class ZombieBasicBehavior : MonoBehaviour {

	public int zombieState;
	public int newZombieState;
	public float stateChangerCD;
	public float rndNr;
	public BoxCollider myBoxCollider;
	public GameObject blood;
	public int HP = 3;
	public float HPCD;
	public GameObject Zombie;
	public  GameObject[] createThis;

	void  Start (){
		// The first roll comes after 3 s, and the zombie walks until then.
		stateChangerCD = 3;
		zombieState = 2;

		rndNr = Mathf.Max(1, Mathf.Ceil( Random.value * createThis.Length )); // fill this variable with a random numbers between 1 and the number of elements in the createThis-array
		rndNr -= 1; // subtract 1, cause the first element of an array has the index 0
		
		// The model is parented to this object, so Translate on the root moves it, and clips play
		// on the child's Animation.
		Zombie = (GameObject)Instantiate (createThis[(int)rndNr], transform.position, transform.rotation);
	    Zombie.transform.parent = this.transform;
	
	}

	void Update () {
		if (HPCD > 0)
				HPCD = HPCD - Time.deltaTime;
		
		stateChangerCD -= Time.deltaTime;

		if(stateChangerCD < 0) {

			// The next roll comes in 1.5 to 2.5 s; some branches below set shorter waits.
			stateChangerCD = 1.5f + Random.value;
			
			// if my state is idle, 20% chance to continue idle, 10% chance to start shambling, 30% to start walking, 40% chance to start running
			if(zombieState == 0){
				rndNr = Random.value * 100;
				if(rndNr < 20) {	newZombieState = 0; }
				if(rndNr >= 20 && rndNr <= 30) { newZombieState = 1; }
				if(rndNr > 30 && rndNr <= 60) { newZombieState = 2; }
				if(rndNr > 60 && rndNr <= 100) { newZombieState = 12; }
			   
			}
			
			// if my state is shamble, 20% chance to go idle, 55% chance to continue shambling, 10 percent to start walking, 5 percent to start running, 10 percent to fall and trying to crawl
			if(zombieState == 1){
				// Run takes 75 to 80 and fall takes 90 to 100. The checks are not in range order,
				// but the ranges do not overlap.
				rndNr = Random.value * 100;
				if(rndNr < 20) { newZombieState = 0; }
				if(rndNr >= 20 && rndNr <= 75) { newZombieState = 1; }
				if(rndNr > 80 && rndNr <= 90) { newZombieState = 2; }
				if(rndNr > 90 && rndNr <= 100) { newZombieState = 3; }
				if(rndNr > 75 && rndNr <= 80) { newZombieState = 12; }
			}
			
			// if my state is RUN, 20% chance to STOP and START WALKING, 55 percent to continue running, 25% to fall and trying to crawl
			if(zombieState == 12){
				rndNr = Random.value * 100;
				// A roll of exactly 0 matches no range, so newZombieState keeps its last value,
				// 12, and the zombie keeps running.
				if(rndNr > 0 && rndNr <= 20) { newZombieState = 2; }
				if(rndNr > 20 && rndNr <= 75) { newZombieState = 12; }
				if(rndNr > 75 && rndNr <= 100) { newZombieState = 3; stateChangerCD = 0.5f;}
			}
			
			// if my state is walking, 20% chance to go idle, 40% chance to start shambling, 20% chance to continue walking, 10 percent chance to start running?!,10 percent to fall and trying to crawl
			if(zombieState == 2){ 
				rndNr = Random.value * 100;
				if(rndNr < 20) { newZombieState = 0; }
				if(rndNr >= 20 && rndNr <= 60) { newZombieState = 1; }
				if(rndNr > 60 && rndNr <= 80) { newZombieState = 2; }
				if(rndNr > 80 && rndNr <= 90) { newZombieState = 12; }
				if(rndNr > 90 && rndNr <= 100) { newZombieState = 3; stateChangerCD = 0.5f;}
			}		
			
			// if my state is fallen, start trying to get up
			if(zombieState == 3){
				// A fall always leads to beginToCrawl after 0.5 s.
				newZombieState = 4;
				stateChangerCD = 0.5f;
			}
			
			// if my state is trying to get up, 50% chance to start crawling, 50% to stand up
			if(zombieState == 4)
			{
				rndNr = Random.value * 100;
				if(rndNr >= 0 && rndNr <= 50) { newZombieState = 5; }
				if(rndNr > 50 && rndNr <= 100) { newZombieState = 6; stateChangerCD = 1;}			
			}
			
			// if my state is crawling, 90% chance to continue, 10% chance to start stand up
			if(zombieState == 5)
			{
				rndNr = Random.value * 100;
				if(rndNr >= 0 && rndNr <= 90) { newZombieState = 5; }
				if(rndNr > 90 && rndNr <= 100){ newZombieState = 6; stateChangerCD = 1;}			
			}
			
			// if my state is standing up, OBVIOUSLY START IDLE
			if(zombieState == 6) {
				newZombieState = 0;
			}

			// if my state is fallen back, continue forever
			if(zombieState == 7) {
				// Final state. The zero-size collider stops further triggers, and the object is
				// destroyed 1.3 s after this roll; the 10 s wait means no further roll happens
				// before that.
				newZombieState = 7;
				myBoxCollider.size = new Vector3 (0,0,0);
				Destroy(gameObject, 1.3f);
				stateChangerCD = 10;
			}

			// if my state is hit1, go idle
			if(zombieState == 8) {
				newZombieState = 0;
			}

			// if my state is hit2, go idle
			if(zombieState == 9) {
				newZombieState = 0;
			}
			
			// if my state is attack1 or attack2, pick one of the attacks again
			if(zombieState == 10 || zombieState == 11) {
				// Ceil(value * 2) + 9: 0.3 gives 10 and 0.8 gives 11. Only a roll of exactly 0
				// gives 9, hit2, which leaves the attack loop.
				newZombieState = (int)(Mathf.Ceil(Random.value*2)+9);
	            stateChangerCD = 0.5f;
			}
			
			// finally change zombie variable to the newly selected
			zombieState = newZombieState;
		}
		
		// control for  0=idle 1=shamble 2=walk 3=fallToFace 4=beginToCrawl 5=crawl 6=stand 7=fall 8=hit1 9=hit2 10=attack1 11=attack2 12=run
		if(zombieState == 0 && !Zombie.animation.IsPlaying("idle")) {
			Zombie.animation.CrossFade("idle", 0.3f);
		}

		// Speeds in units per second: shamble, walk and crawl 1, run 3.
		if(zombieState == 1) {
			transform.Translate (0,0,1 * Time.deltaTime);
			if(!Zombie.animation.IsPlaying("shamble"))
				{
					Zombie.animation.CrossFade("shamble",0.3f);
				}
		}

		if(zombieState == 2) {
			transform.Translate (0,0,1 * Time.deltaTime);
			if(!Zombie.animation.IsPlaying("walk"))
				{
					Zombie.animation.CrossFade("walk",0.3f);
				}
		}

		if(zombieState == 3 && !Zombie.animation.IsPlaying("fallToFace"))
		{
			Zombie.animation.CrossFade("fallToFace",0.1f);
		}
			
		if(zombieState == 4 && !Zombie.animation.IsPlaying("beginToCrawl"))
		{
			Zombie.animation.CrossFade("beginToCrawl",0.1f);
		}

		if(zombieState == 5) {
		transform.Translate (0,0,1 * Time.deltaTime);
		if(!Zombie.animation.IsPlaying("crawl"))
			{
				Zombie.animation.CrossFade("crawl", 0.1f);
			}
		}
		
		if(zombieState == 6 && !Zombie.animation.IsPlaying("standUp"))
		{
			Zombie.animation.CrossFade("standUp", 0.1f);
		}
		
		if(zombieState == 7 && !Zombie.animation.IsPlaying("fallBack"))
		{
			Zombie.animation.CrossFade("fallBack", 0.1f);
		}
	
		if(zombieState == 8 && !Zombie.animation.IsPlaying("hit1"))
		{
			Zombie.animation.CrossFade("hit1", 0.1f);
		}
		
		if(zombieState == 9 && !Zombie.animation.IsPlaying("hit2"))
		{
			Zombie.animation.CrossFade("hit2", 0.1f);
		}
		
		if(zombieState == 10 && !Zombie.animation.IsPlaying("attack1"))
		{
			Zombie.animation.CrossFade("attack1", 0.1f);
		}
		
		if(zombieState == 11 && !Zombie.animation.IsPlaying("attack2"))
		{
			Zombie.animation.CrossFade("attack2", 0.1f);
		}

		if(zombieState == 12) {
		transform.Translate (0,0,3 * Time.deltaTime);
		if(!Zombie.animation.IsPlaying("run"))
			{
				Zombie.animation.CrossFade("run",0.3f);
			}
		}
	}

	void  OnTriggerEnter ( Collider other  ){

		float CD = 0.7f;
		// only run if box is a barrier
		if(other.tag == "barrier") {
			// disable action if we are attacking on fences
			if(zombieState != 10) {

			Debug.Log("Barrier found");
			// The 0.01 s wait makes the next frame roll within the attack loop.
			zombieState = 10;
			stateChangerCD = 0.01f;
			}

		}
		// check is explo?
		if(other.tag == "explo"){
			Instantiate(blood, transform.position, transform.rotation);
			if(HP == 1) {
				// HP starts at 3, so the third explo hit takes this branch.
				zombieState = 7;
				stateChangerCD = 0.01f;
				}
			
			
			if(HP > 1 && HPCD <= 0) {
				stateChangerCD = 0.7f;
				// Gives 8 or 9 (hit1 or hit2), and either goes idle on the roll 0.7 s later.
				zombieState = (int)(7+ Mathf.Ceil(Random.value*2));
				HPCD = CD;
				HP--;
			}
			
		}
	}

}
