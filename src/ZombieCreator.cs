/*
 * Spawns a random prefab from createThis on a countdown and in bursts when space is pressed. CD is
 * the countdown. The first spawn comes after one second, then one every 0.2 seconds, at most one
 * per frame. rndNr holds the prefab index most recently chosen, shared by both spawn paths.
 */
using UnityEngine;

[System.Serializable]
public class ZombieCreator : MonoBehaviour
{
	public float CD;
	public GameObject[] createThis;
	public float rndNr;
	public ZombieCreator()
	{
		// The first spawn waits one second.
		CD = 1.0f;
	}

	public virtual void Update()
	{
		CD -= Time.deltaTime;
		if(CD < 0)
			{
				// Random.value lies in 0..1 inclusive, so Max stops a value of 0 from giving index
				// -1. With 3 prefabs: 0 gives ceil 0, raised to 1, index 0; 0.5 gives 2, index 1;
				// 1 gives 3, index 2.
				rndNr = Mathf.Max(1, Mathf.Ceil(Random.value * createThis.Length));
				rndNr -= 1;
				// The x offset falls between -5 and +5; y and z match the spawner.
				Instantiate(createThis[(int)rndNr], new Vector3(transform.position.x - 5 + Random.value*10, transform.position.y, transform.position.z) , transform.rotation);
				// CD is reset rather than added to, so any overshoot past zero is dropped.
				CD = 0.2f;
			}
		if(Input.GetKeyDown("space"))
			{
				rndNr = Mathf.Max(1, Mathf.Ceil(Random.value * createThis.Length));
				rndNr -= 1;
				// All nine spawns use the one prefab chosen above. Each gets its own x offset in
				// -5..5 and z offset in 0..13.
				Instantiate(createThis[(int)rndNr], new Vector3(transform.position.x - 5 + Random.value*10, transform.position.y, transform.position.z + Random.value*13) , transform.rotation);
				Instantiate(createThis[(int)rndNr], new Vector3(transform.position.x - 5 + Random.value*10, transform.position.y, transform.position.z + Random.value*13) , transform.rotation);
				Instantiate(createThis[(int)rndNr], new Vector3(transform.position.x - 5 + Random.value*10, transform.position.y, transform.position.z + Random.value*13) , transform.rotation);
				Instantiate(createThis[(int)rndNr], new Vector3(transform.position.x - 5 + Random.value*10, transform.position.y, transform.position.z + Random.value*13) , transform.rotation);
				Instantiate(createThis[(int)rndNr], new Vector3(transform.position.x - 5 + Random.value*10, transform.position.y, transform.position.z + Random.value*13) , transform.rotation);
				Instantiate(createThis[(int)rndNr], new Vector3(transform.position.x - 5 + Random.value*10, transform.position.y, transform.position.z + Random.value*13) , transform.rotation);
				Instantiate(createThis[(int)rndNr], new Vector3(transform.position.x - 5 + Random.value*10, transform.position.y, transform.position.z + Random.value*13) , transform.rotation);
				Instantiate(createThis[(int)rndNr], new Vector3(transform.position.x - 5 + Random.value*10, transform.position.y, transform.position.z + Random.value*13) , transform.rotation);
				Instantiate(createThis[(int)rndNr], new Vector3(transform.position.x - 5 + Random.value*10, transform.position.y, transform.position.z + Random.value*13) , transform.rotation);
			}
	}
}
