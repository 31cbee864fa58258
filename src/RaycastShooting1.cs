using UnityEngine;
using System.Collections;

[System.Serializable]
public class RaycastShooting1 : MonoBehaviour {
	public Transform BarrelEffect;
	public Transform ZombieEffect;			//this is the bloodVFX prefab
	public GameObject buletHole;
	public float force = 100 ;						//shooting force
	public float range = 30;				//shooting range
	public int TheDammage = 20 ;			//damage amount
	public RaycastHit hit;					//ray
	public Ray ray;							//ray
	private float NextFire = 0;				//rate of fire
	public GameObject gunShot;	
	public GameObject BerettaFire;
	public GameObject ShotgunFire;
	public GameObject M4a1Fire;
	public GameObject GrenadeExplosion;
	private bool performClick = true;
	private Rect fire_button_pos ;
    	public Texture fire_button_style;
    	private float w;
    	private float h;
    	private bool FireButtonClicked = false;
public GameObject holdSound;		
	/// <summary>
	/// Resets the shared game state and unpauses time so a new run starts clean after a previous
	/// pause or game over.
	/// </summary>
	void Start(){
	Common.resetGame();
	Time.timeScale = 1;
	Common.menuShowing = false;
		w = Screen.width;
		h = Screen.height;
		fire_button_style = Resources.Load("fire-btn") as Texture;
		// Square button sized from width. On 1920x1080 it sits at (1689.6, 831.6) and is 192 px
		// wide.
		fire_button_pos = new Rect(0.88f*w,0.77f*h,0.1f*w,0.1f*w);
		if(holdSound)
		holdSound.transform.parent = transform;
	}
	void Update(){
	   	// The ray always goes through the screen centre, so hits follow the crosshair, not the
	   	// touch point.
	   	ray = Camera.main.ScreenPointToRay (new Vector3 (Screen.width * 0.5f,Screen.height * 0.5f, 0));

		FireButtonClicked = false;
		foreach(Touch touch in Input.touches){
        
        if (touch.phase == TouchPhase.Began ){
        	// Touch y is measured from the bottom while GUI rects are measured from the top. The y
        	// value is flipped before the Contains test.
        	var v2 = new Vector2(touch.position.x,Screen.height - touch.position.y);
			if (fire_button_pos.Contains(v2)){
				FireButtonClicked = true ;
				
			}
		}
		
		}
        // The audio listener is paused whenever the game is paused or over, and resumed otherwise.
        if(Common.paused || Common.gameOver)
    		AudioListener.pause = true;
    	else
    		AudioListener.pause = false;
		

	}
	/// <summary>
	/// AK47 hit. It spawns blood for 0.5 s and sends ApplyDammage, with no error if the receiver is
	/// missing.
	/// </summary>
	public void machineFire(){
			if (Physics.Raycast (ray,out hit,range)){								// WHEN OUR RAY CASTS INTO SOMETHING
				if(hit.transform.tag == "Enemy"){									// IF THE RAY CASTED INTO SOMETHING TAGGED AS  "Enemy"
				Transform temp = (Transform) Instantiate(ZombieEffect,hit.point,Quaternion.LookRotation(hit.normal));
						Destroy(temp.gameObject, 0.5f);						//we create the blood  and we destroy after .5s
						
						hit.transform.SendMessage ("ApplyDammage",changeWeapons.ak47Damage,SendMessageOptions.DontRequireReceiver);	
						
						//we send the message that we want to attempt to shoot the enemy
			}//if the mark was an enemy - END OF DAMMAGE AND BLOOD CODE
			}
		}
		public void machineFire2(){
			if (Physics.Raycast (ray,out hit,range)){								// WHEN OUR RAY CASTS INTO SOMETHING
				if(hit.transform.tag == "Enemy"){									// IF THE RAY CASTED INTO SOMETHING TAGGED AS  "Enemy"
				Transform temp = (Transform) Instantiate(ZombieEffect,hit.point,Quaternion.LookRotation(hit.normal));
						Destroy(temp.gameObject, 0.5f);						//we create the blood  and we destroy after .5s
						
						hit.transform.SendMessage ("ApplyDammage",changeWeapons.m4a1Damage,SendMessageOptions.DontRequireReceiver);	
						
						//we send the message that we want to attempt to shoot the enemy
			}//if the mark was an enemy - END OF DAMMAGE AND BLOOD CODE
			}
		}
		void OnGUI(){
			GUI.DrawTexture(fire_button_pos,fire_button_style);
			if(Common.WEAPON == "ak47")
			{
			 // performClick blocks firing while a reload coroutine is pending. It is set back to
			 // true when that coroutine ends.
			 if( FireButtonClicked && (Time.time - Time.deltaTime) > changeWeapons.ak47NextFire && performClick)
				{
				// An empty clip starts a reload instead of firing. The ammo is refilled to 30 only
				// after the 1.6 s wait.
				if(Common.noOfBulletsLeft == 0){
				 StartCoroutine(Ak47.ak47Reload());
				 StartCoroutine(Arms.armsReload());
				 performClick = false;
				 StartCoroutine(waitForak47Reload());
				}
				else
				{
				
				Common.noOfBulletsLeft --;
				Common.currentWeaponClipSize = changeWeapons.ak47Clip;
					NextFire = Time.time + 0.5f;								// OVERALL NORMAL RATE OF FIRE
					machineFire();												// CREATE THE BLOOD AND CALL THE DAMAGE MESSAGE
					StartCoroutine(Arms.armsFire());
				StartCoroutine(Ak47.ak47Fire());
				holdSound = (GameObject) Instantiate(gunShot, transform.position, transform.rotation);
        		Destroy(holdSound.gameObject,2);
				
				}
			}
			}
			else if(Common.WEAPON == "m4a1"){
			if( FireButtonClicked && (Time.time - Time.deltaTime) > changeWeapons.m4a1NextFire && performClick){
				if(Common.noOfBulletsLeft == 0){
				 StartCoroutine(m4a1.m4a1Reload());
				StartCoroutine(Arms.armsReload());
				performClick = false;
				
				StartCoroutine(waitForM4a1Reload());
				}
				else
				{
				
				Common.noOfBulletsLeft--;
				Common.currentWeaponClipSize = changeWeapons.m4a1Clip;
					NextFire = Time.time + 0.2f;
					machineFire2();
					StartCoroutine(Arms.armsFire());
					StartCoroutine(m4a1.m4a1Fire());
					holdSound = (GameObject) Instantiate(M4a1Fire, transform.position, transform.rotation);
        			Destroy(holdSound.gameObject,2);
				}
					
			}
			}
			else if(Common.WEAPON == "shotgun"){
			if( FireButtonClicked && (Time.time - Time.deltaTime) > changeWeapons.shotgunNextFire && performClick){
				
					// The shotgun always locks for 0.8 s after a shot. When the count reaches 0 it
					// refills to 7 at once, with no reload animation.
					performClick = false;
					Common.noOfBulletsLeft --;
					if(Common.noOfBulletsLeft == 0)
						Common.noOfBulletsLeft = changeWeapons.shotgunClip;
					Common.currentWeaponClipSize = changeWeapons.shotgunClip;
					
					StartCoroutine(Arms.armsFire());
					StartCoroutine(shotgun.shotgunFire());
					holdSound = (GameObject) Instantiate(ShotgunFire, transform.position, transform.rotation);
        			Destroy(holdSound.gameObject,2);
					StartCoroutine(waitForShotgunReload());
					if (Physics.Raycast (ray,out hit,range)){								// WHEN OUR RAY CASTS INTO SOMETHING
										if(hit.transform.tag == "Enemy"){									// IF THE RAY CASTED INTO SOMETHING TAGGED AS  "Enemy"
										Transform temp = (Transform) Instantiate(ZombieEffect,hit.point,Quaternion.LookRotation(hit.normal));
												Destroy(temp.gameObject, 0.5f);						//we create the blood  and we destroy after .5s
	
												hit.transform.SendMessage ("ApplyDammage",changeWeapons.shotgunDamage,SendMessageOptions.DontRequireReceiver);	
											
												//we send the message that we want to attempt to shoot the enemy
										}
					}
			
			
					
			}
			}
			else if(Common.WEAPON == "grenade"){
			// The grenade has no performClick or ammo check. The explosion sound plays 4 s after
			// the throw.
			if( FireButtonClicked && (Time.time - Time.deltaTime) > changeWeapons.grenadeNextFire){
				
				StartCoroutine(Arms.armsFire());
				StartCoroutine(grenade.grenadeThrow());
				StartCoroutine(grenadeExplosionSound());

				
			}
				
			}
			else{
				
				if( FireButtonClicked && (Time.time - Time.deltaTime) > changeWeapons.berettaNextFire && performClick){
				
			
				Common.noOfBulletsLeft --;
				// The Beretta refills to 12 as soon as the count hits 0. That same press still
				// fires, then firing is locked for 1.25 s.
				if(Common.noOfBulletsLeft == 0){
					performClick = false;
					 Common.noOfBulletsLeft = changeWeapons.berettaClip;
					 StartCoroutine(Beretta.berettaReload());
				StartCoroutine(Arms.armsReload());
				StartCoroutine(waitForBerettaReload());
				}
				Common.currentWeaponClipSize = changeWeapons.berettaClip;
				NextFire = Time.time + 0.4f;
					
					StartCoroutine(Arms.armsFire());
				StartCoroutine(Beretta.berettaFire());
				holdSound = (GameObject) Instantiate(BerettaFire, transform.position, transform.rotation);
        		Destroy(holdSound.gameObject,2);
					if (Physics.Raycast (ray,out hit,range)){								// WHEN OUR RAY CASTS INTO SOMETHING
										if(hit.transform.tag == "Enemy"){									// IF THE RAY CASTED INTO SOMETHING TAGGED AS  "Enemy"
										Transform temp = (Transform) Instantiate(ZombieEffect,hit.point,Quaternion.LookRotation(hit.normal));
												Destroy(temp.gameObject, 0.5f);						//we create the blood  and we destroy after .5s
												
												hit.transform.SendMessage ("ApplyDammage",changeWeapons.berettaDamage,SendMessageOptions.DontRequireReceiver);	
											
												//we send the message that we want to attempt to shoot the enemy
										}
					}
			}}
		}
		
		public IEnumerator waitForBerettaReload(){
		
		yield return new WaitForSeconds(1.25f);
		performClick = true;
		
		}
	public IEnumerator waitForShotgunReload(){
		
		yield return new WaitForSeconds(0.8f);
		performClick = true;
		}
		public IEnumerator waitForM4a1Reload(){
		
		yield return new WaitForSeconds(1.37f);
		Common.noOfBulletsLeft = changeWeapons.m4a1Clip;
		performClick = true;
		}
	
		public IEnumerator waitForak47Reload(){
		
		yield return new WaitForSeconds(1.6f);
		Common.noOfBulletsLeft = changeWeapons.ak47Clip;
		performClick = true;
		}
		/// <summary>
		/// The 4 s delay is meant to line up the sound with the throw coroutine.
		/// </summary>
		public IEnumerator grenadeExplosionSound(){
		
			yield return new WaitForSeconds(4.0f);
			holdSound = (GameObject) Instantiate(GrenadeExplosion, transform.position, transform.rotation);
        	Destroy(holdSound.gameObject,2);
		}
}
