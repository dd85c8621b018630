/*
 * Fades the object's material alpha linearly from 1 to 0 over fadeTime seconds, then destroys it.
 */
using UnityEngine;

public class PlaceMarkerScript : MonoBehaviour {

	public float fadeTime = 7;
	float lifeTimer = 0;
	
	// Update is called once per frame
	void Update ()
	{
		lifeTimer += Time.deltaTime;
		if (lifeTimer > fadeTime)
		{
			Destroy(this.gameObject);
		}
		renderer.material.color = new Color(1.0f,1.0f,1.0f, 1 - (lifeTimer/fadeTime));
	}
}
