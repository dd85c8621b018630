/*
 * Plays the assigned brick's sound each time this object collides with anything.
 */
using UnityEngine;

public class rockSound : MonoBehaviour {

public Transform brick;

	void OnCollisionEnter(Collision collision) {
		// Calling Play again restarts a clip that is still playing.
		brick.audio.Play();
	}
}
