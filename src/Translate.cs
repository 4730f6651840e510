using UnityEngine;

public class Translate : MonoBehaviour {
	
	// Update en el tiempo deltatime (lo hace independiente de los fps)
	void Update () {
		// Moves left at Bicho.speed units per second; speed 0 before the first tap and after death
		// keeps it still.
		transform.Translate(-Bicho.speed*Time.deltaTime, 0, 0);
	}
}
