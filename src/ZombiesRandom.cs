using UnityEngine;

[System.Serializable]
public class ZombiesRandom : MonoBehaviour {
	
	//  Spawn points
	public Transform[] SpawnPoints;		
	
	//  Objects to spawn
	public GameObject[] Objs;

	void Awake() {
		Spawn();
	}
	
	/// <summary>
	/// Spawns one random object at one random point, once, on Awake. Both arrays must be non-empty
	/// or the indexing throws.
	/// </summary>
	void Spawn() {
		
		//	We create a random reference
		var obj = Objs[ Random.Range(0, Objs.Length) ];
		var spawnPoint = SpawnPoints[ Random.Range(0, SpawnPoints.Length) ];
		//	Create an instance off the object
		Instantiate(obj, spawnPoint.position, spawnPoint.rotation);
	}
}
