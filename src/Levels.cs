/*
 * Main passes the three level builders to Host.Run, and Host.Load, after killing every object of
 * the previous level, calls the builder at the requested index. Each builder creates objects
 * through Make, which places an object and adds the listed component types, and then fills the
 * public fields those components read. Objects passed through Prefab, children included, are kept
 * out of the live level and only serve as templates referenced from fields. One prefab is often
 * handed to several fields so that they all share it.
 */
using UnityEngine;

/// <summary>
/// The start: builds in code what the game's scene files held (objects, components, the values the
/// Inspector gave them, and the prefabs) and hands the levels to the host: 0 the menu, 1 the game, 2 the example.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Each builder's position in this call is its level index, so reordering them changes what
	/// args[0] and Application.LoadLevel(n) load.
	/// </summary>
	public static void Main (string[] args){
		Host.Run(args, Menu, Game, Example);
	}

	static GameObject Make (string name, Vector3 position, params System.Type[] components){
		GameObject made = new GameObject(name);
		made.transform.position = position;
		foreach(System.Type component in components)
			made.AddComponent(component);
		return made;
	}

	/// <summary>
	/// Host.Prefab marks the object and its children as a prefab, so Awaken and Live skip them and
	/// the object only serves as a template.
	/// </summary>
	static GameObject Prefab (string name, params System.Type[] components){
		return Host.Prefab(Make(name, Vector3.zero, components));
	}

	/// <summary>
	/// Returns the collider so a caller can keep it, as BasicZombie does. Triggers are used for the
	/// fences, barrier, ambience and explosion, and solid boxes for the player and the zombies.
	/// </summary>
	static BoxCollider Box (GameObject owner, Vector3 center, Vector3 size, bool isTrigger){
		BoxCollider box = (BoxCollider)owner.AddComponent(typeof(BoxCollider));
		box.center = center;
		box.size = size;
		box.isTrigger = isTrigger;
		return box;
	}

	static void Music (){
		// Both Menu and Game call this, and loading a level kills every object, so each level
		// makes its own looping music object.
		Make("music", Vector3.zero, typeof(AudioSource), typeof(music)).audio.loop = true;
	}

	static void Menu (){
		Make("Main Camera", new Vector3(0, 1, -10), typeof(Camera)).tag = "MainCamera";
		Make("ads", Vector3.zero, typeof(GoogleMobileAdsDemoScript), typeof(AdmobInterstitial), typeof(CallLeadbolt), typeof(LeadboltAd), typeof(ChartBoost), typeof(HeyZap));
		Make("menu", Vector3.zero, typeof(MainMenuScript)).GetComponent<MainMenuScript>().Mainskin = new GUISkin();
		Music();
	}

	static GameObject Weapon (System.Type script, Transform holder, bool active){
		// The weapon is named after its script type, so typeof(Ak47) gives "Ak47". It is placed at
		// the holder's position before it is parented, so it starts where the camera is.
		GameObject weapon = Make(script.Name, holder.position, typeof(Animator), script);
		weapon.transform.parent = holder;
		weapon.SetActiveRecursively(active);
		return weapon;
	}

	static GameObject Zombie (string name, System.Type logic){
		GameObject zombie = Prefab(name, typeof(Animation), typeof(Animator), logic);
		zombie.tag = "Enemy";
		// A solid 1×2×1 box centred 1 unit up spans y 0 to 2 from the zombie's feet; the player
		// gets the same box.
		Box(zombie, new Vector3(0, 1, 0), new Vector3(1, 2, 1), false);
		return zombie;
	}

	/// <summary>
	/// The trigger is centred on the fence itself, and each fence passes in its own tag and the
	/// method name its BREAK event calls, so one helper builds all three fences.
	/// </summary>
	static void Fence (string name, string tag, System.Type script, string gameOver, Vector3 position, Vector3 size){
		GameObject fence = Make(name, position, typeof(Animator), script);
		fence.tag = tag;
		Box(fence, Vector3.zero, size, true);
		fence.GetComponent<Animator>().AddEvent("BREAK", gameOver, 0.5f);
	}

	/// <summary>Level 1, the game: the player at the origin looking along +z, the zombies' three lanes
	/// and their fences about 10 units away.</summary>
	static void Game (){
		GameObject player = Make("Player", Vector3.zero);
		player.tag = "Player";
		Box(player, new Vector3(0, 1, 0), new Vector3(1, 2, 1), false);
		GameObject eyes = Make("Main Camera", new Vector3(0, 1.6f, 0), typeof(Camera), typeof(RaycastShooting1));
		eyes.tag = "MainCamera";
		eyes.transform.parent = player.transform;
		RaycastShooting1 shooting = eyes.GetComponent<RaycastShooting1>();
		shooting.ZombieEffect = Prefab("bloodEffect").transform;
		shooting.gunShot = Prefab("ak47Sound", typeof(AudioSource));
		shooting.BerettaFire = Prefab("berettaSound", typeof(AudioSource));
		shooting.M4a1Fire = Prefab("m4a1Sound", typeof(AudioSource));
		shooting.ShotgunFire = Prefab("shotgunSound", typeof(AudioSource));
		shooting.GrenadeExplosion = Prefab("grenadeSound", typeof(AudioSource));

		// The prefabs are chained: the held grenade weapon refers to this thrown grenade, which
		// refers to the explosion prefab.
		GameObject thrown = Prefab("throwableGrenade", typeof(Rigidbody), typeof(grenadeExplosion));
		thrown.GetComponent<grenadeExplosion>().explosionPrefab = Prefab("explosion", typeof(destroyThisTimed)).transform;
		GameObject frag = Weapon(typeof(grenade), eyes.transform, false);
		frag.GetComponent<grenade>().throwableGrenade = thrown.transform;
		frag.GetComponent<Animator>().AddEvent("THROW", "grenadeThrown", 0.5f);
		changeWeapons weapons = Make("HUD", Vector3.zero, typeof(hud), typeof(changeWeapons)).GetComponent<changeWeapons>();
		weapons.GetComponent<hud>().mainSkin = new GUISkin();
		weapons.weapon01 = Weapon(typeof(Beretta), eyes.transform, true);
		weapons.weapon02 = Weapon(typeof(Ak47), eyes.transform, false);
		weapons.weapon03 = Weapon(typeof(m4a1), eyes.transform, false);
		weapons.weapon04 = Weapon(typeof(shotgun), eyes.transform, false);
		weapons.weapon05 = frag;
		Make("Arms", Vector3.zero, typeof(Animator), typeof(Arms));

		GameObject attack = Prefab("zombieAttackSound", typeof(AudioSource));
		GameObject death = Prefab("zombieDeathSound", typeof(AudioSource));
		GameObject walker = Zombie("zombie", typeof(ZombieAi));
		walker.GetComponent<ZombieAi>().zombieAttakSound = attack;
		walker.GetComponent<ZombieAi>().zombieDeathSound = death;
		GameObject animated = Zombie("zombieAnimated", typeof(Enemylogic));
		animated.GetComponent<Enemylogic>().zombieAttakSound = attack;
		animated.GetComponent<Enemylogic>().zombieDeathSound = death;
		animated.GetComponent<Animator>().AddEvent("isAttacking", "applyDamage", 1.5f);
		animated.GetComponent<Animator>().AddEvent("isDead", "countNumberOfEnemiesKilled", 0.5f);
		Make("EnemyAI", Vector3.zero, typeof(EnemyAI)).GetComponent<EnemyAI>().enemy = new GameObject[] { walker, animated };

		GameObject crosshair = Make("crosshair", new Vector3(0.5f, 0.5f, 0), typeof(GUITexture), typeof(crossHoverSize));
		crosshair.GetComponent<GUITexture>().texture = (Texture)Resources.Load("crosshair");
		crosshair.GetComponent<crossHoverSize>().crossHair = crosshair.GetComponent<GUITexture>();
		Music();
		// playOnAwake is off. The 6×4×6 trigger centred 1 unit up spans x and z from -3 to 3 and y
		// from -1 to 3, so it encloses the player at the origin.
		GameObject ambience = Make("ambience", Vector3.zero, typeof(AudioSource), typeof(Audio));
		ambience.audio.playOnAwake = false;
		Box(ambience, new Vector3(0, 1, 0), new Vector3(6, 4, 6), true);

		// The barbed fence at z 10 spans x -8 to 8. The metal fence at x -10 spans z -3 to 13, and
		// the wooden one at x 10 spans z -4 to 12.
		Fence("fenceBarbed", "Finish", typeof(fence_barbed), "gameOverB", new Vector3(0, 1, 10), new Vector3(16, 2, 1));
		Fence("fenceMetal", "FenceMetal", typeof(fence_metal), "gameOverM", new Vector3(-10, 1, 5), new Vector3(1, 2, 16));
		Fence("fenceWooden", "FenceWooden", typeof(fence_wooden), "gameOverW", new Vector3(10, 1, 4), new Vector3(1, 2, 16));
	}

	static GameObject BasicZombie (string name, GameObject blood, params GameObject[] models){
		GameObject zombie = Prefab(name, typeof(ZombieBasicBehavior));
		ZombieBasicBehavior behavior = zombie.GetComponent<ZombieBasicBehavior>();
		// The collider is created on the prefab and also stored in myBoxCollider, so the script
		// holds that same box.
		behavior.myBoxCollider = Box(zombie, new Vector3(0, 1, 0), new Vector3(1, 2, 1), false);
		behavior.blood = blood;
		// Every kind shares the one blood prefab; createThis gets this kind's model prefabs, two
		// for zombieA and one for zombieB.
		behavior.createThis = models;
		return zombie;
	}

	static GameObject Model (string name){
		GameObject model = Prefab(name, typeof(Animation), typeof(Renderer), typeof(GetRandomTexture));
		model.GetComponent<GetRandomTexture>().textures = new Texture[] { (Texture)Resources.Load("zombie-skin-1"), (Texture)Resources.Load("zombie-skin-2"), (Texture)Resources.Load("zombie-skin-3") };
		return model;
	}

	/// <summary>Level 2, the example for the scripts that levels 0 and 1 don't use: zombies come from
	/// z = 20 toward a barrier at z = 10, and three timed grenades go off among them.</summary>
	static void Example (){
		GameObject drifter = Make("drifter", new Vector3(0, 0, 5), typeof(KicsitMozgatoBasz));
		GameObject eyes = Make("Main Camera", new Vector3(0, 3, -10), typeof(Camera), typeof(LookatTarget));
		eyes.tag = "MainCamera";
		eyes.GetComponent<LookatTarget>().lookatTarget = drifter;
		MainMenu menu = Make("mainMenu", Vector3.zero, typeof(MainMenu)).GetComponent<MainMenu>();
		menu.mainSkin = new GUISkin();
		menu.upgrades = Make("upgrades", Vector3.zero);
		menu.upgrades.SetActiveRecursively(false);
		menu.options = Make("options", Vector3.zero);
		menu.options.SetActiveRecursively(false);

		GameObject blood = Prefab("blood");
		GameObject[] zombies = { BasicZombie("zombieA", blood, Model("modelA"), Model("modelB")), BasicZombie("zombieB", blood, Model("modelC")) };
		GameObject creator = Make("ZombieCreator", new Vector3(0, 0, 20), typeof(ZombieCreator));
		// Turned 180° about y, the creator's forward becomes (0, 0, -1), pointing from z 20 toward
		// the barrier at z 10.
		creator.transform.rotation = Quaternion.Euler(0, 180, 0);
		creator.GetComponent<ZombieCreator>().createThis = zombies;
		ZombiesRandom random = Make("ZombiesRandom", Vector3.zero, typeof(ZombiesRandom)).GetComponent<ZombiesRandom>();
		random.Objs = zombies;
		random.SpawnPoints = new Transform[] { Make("spawnLeft", new Vector3(-15, 0, 20)).transform, Make("spawnRight", new Vector3(15, 0, 20)).transform };
		random.SpawnPoints[0].rotation = random.SpawnPoints[1].rotation = creator.transform.rotation;
		GameObject barrier = Make("barrier", new Vector3(0, 1, 10));
		barrier.tag = "barrier";
		// The 40-wide trigger spans x -20 to 20, which covers both spawn points at x -15 and 15.
		Box(barrier, Vector3.zero, new Vector3(40, 2, 1), true);

		// One explosion prefab, tagged explo, with a 20×4×10 trigger and destroyTime 0.5, is
		// shared by all three timed grenades.
		GameObject explosion = Prefab("explosion", typeof(destroyThisTimed));
		explosion.tag = "explo";
		explosion.GetComponent<destroyThisTimed>().destroyTime = 0.5f;
		Box(explosion, Vector3.zero, new Vector3(20, 4, 10), true);
		// Three grenades sit at the same spot, z 16, between the creator and the barrier, with
		// lifeTime 3, 4 and 5.
		for(int lifeTime = 3; lifeTime <= 5; lifeTime++){
			grenadeExplosion timed = Make("timedGrenade", new Vector3(0, 0, 16), typeof(grenadeExplosion)).GetComponent<grenadeExplosion>();
			timed.explosionPrefab = explosion.transform;
			timed.lifeTime = lifeTime;
		}
		Make("door", new Vector3(5, 0, 0), typeof(Animation), typeof(doorOpen));
		Make("gameOver", Vector3.zero, typeof(GameOver));
	}
}
