/*
 * Destroys its game object destroyTime seconds after Start, five by default.
 */
using UnityEngine;

[System.Serializable]
public class destroyThisTimed : MonoBehaviour
{
	public float destroyTime;

	public destroyThisTimed()
	{
		destroyTime = 5;
	}

	public virtual void Start()
	{
		Destroy(gameObject, destroyTime);
	}

	public virtual void Update()
	{
	}
}
