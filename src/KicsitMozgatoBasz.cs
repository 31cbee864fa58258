using UnityEngine;

[System.Serializable]
public class KicsitMozgatoBasz : MonoBehaviour {
	public float curX;
	public float curZ;

	void  Start (){
		// beaállítjuk az elején az alap poziciojat
		curX = transform.position.x;
		curZ = transform.position.z;	
	}
	/// <summary>
	/// Drifts on local x and z and snaps back to the start once world x passes start + 0.01 or z
	/// passes start + 0.007.
	/// </summary>
	void Update () {
		// és onnantól hozzáadunk
		transform.Translate(0.01f  * Time.deltaTime,0, 0.01f * Time.deltaTime);
		// utana ha túllépi a határt, visszaállítjuk a kezdő pozícióra.
		if (transform.position.x > curX + 0.01f)	
				transform.position = new Vector3(curX, transform.position.y, transform.position.z);
		// ugyan ez a helyzet a z-vel is.
		if (transform.position.z > curZ + 0.007f)
				transform.position = new Vector3(transform.position.x, transform.position.y, curZ);

	}
}
