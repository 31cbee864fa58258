/*
 * Lets a grenade run for lifeTime seconds from Awake. It then removes the grenade, spawns
 * explosionPrefab where it was and damages Enemylogic and ZombieAi colliders within 10 units.
 */
using UnityEngine;

[System.Serializable]
public class grenadeExplosion : MonoBehaviour
{
	public float creationTime;
	public Transform explosionPrefab;
	public int lifeTime;

	public grenadeExplosion()
	{
		creationTime = Time.time;
		lifeTime = 3;
	}

	public virtual void Awake()
	{
		// The fuse starts from the moment Awake runs.
		creationTime = Time.time;
	}

	public virtual void Update()
	{
		if(Time.time > creationTime + lifeTime)
			{
				// Unity defers destruction to the end of the frame, so transform.position stays
				// readable below.
				Destroy(gameObject);
				Instantiate(explosionPrefab, transform.position, Quaternion.identity);
				AreaDamageEnemies(transform.position, 10, 100);
			}
	}

	public virtual void grenadeDamage()
	{
		Vector3 explosionPosition = transform.position;
		// Pushes every rigidbody within 30 units with force 1000 and upward modifier 3.
		Collider[] colliders = Physics.OverlapSphere(explosionPosition, 30);
		for (int index = 0; index < colliders.Length; index++)
			{
				Collider hit = colliders[index];
				if(hit && hit.rigidbody)
					hit.rigidbody.AddExplosionForce(1000, explosionPosition, 30, 3.0f);
			}
	}

	public virtual void AreaDamageEnemies(Vector3 location, float radius, float damage)
	{
		Collider[] hitColliders = Physics.OverlapSphere(location, radius);
		for (int index = 0; index < hitColliders.Length; index++)
			{
				Collider hit = hitColliders[index];
				// One collider may carry both components; each one found takes 100 damage.
				Enemylogic enemy = (Enemylogic)hit.GetComponent(typeof(Enemylogic));
				ZombieAi zombie = (ZombieAi)hit.GetComponent(typeof(ZombieAi));
				if(enemy != null)
					{
						// Enemylogic's ApplyDammage runs as a coroutine, while ZombieAi's is
						// called directly.
						StartCoroutine(enemy.ApplyDammage(100));
					}
				if(zombie != null)
					{
						zombie.ApplyDammage(100);
					}
			}
	}
}
