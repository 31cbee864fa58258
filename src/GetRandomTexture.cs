using UnityEngine;

[System.Serializable]
public class GetRandomTexture : MonoBehaviour {

	public Texture[] textures;
	public float rndNr;
	
	void  Awake (){

		// Example: 4 textures and value 0.6 give Ceil(2.4) = 3, so index 2.
		rndNr = Mathf.Max(1, Mathf.Ceil( Random.value * textures.Length )); // fill this variable with a random numbers between 1 and the number of elements in the textures-array
		rndNr -= 1; // subtract 1, cause the first element of an array has the index 0
		
		renderer.material.mainTexture = textures[(int)rndNr]; // apply the random texture to this object
	}

	void  Update (){

	}
}
