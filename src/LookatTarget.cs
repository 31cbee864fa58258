using UnityEngine;

[System.Serializable]
public class LookatTarget : MonoBehaviour {
 public GameObject lookatTarget;

 // Update is called once per frame
 void Update () {
   // Runs every frame so the facing follows a moving target; lookatTarget must be assigned.
   transform.LookAt(lookatTarget.transform);

 }
}
