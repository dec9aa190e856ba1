/*
 * Gives each spawned particle one random push along its facing and a spin on Start, with ranges
 * chosen by its tag. The short-lived kinds are also scheduled for removal after a random lifetime.
 */
using UnityEngine;

[System.Serializable]
public class particleMovement : MonoBehaviour {

	public Rigidbody2D RB; 
	private Random rand;

	public void Start () {
		float time = 0;

		if(tag == "asteroidParticle"){
			RB.AddForce(transform.up * Random.Range(20f, 40f));
			RB.AddTorque(Random.Range(-200f, 200f));
		}
		if(tag == "shipParticle"){
			RB.AddForce(transform.up * Random.Range(30f, 60f));
			RB.AddTorque(Random.Range(-50f, 50f));
			time = Random.Range(1.0f, 5.0f);
		}
		if(tag == "weaponParticle"){
			RB.AddForce(transform.up * Random.Range(10f, 50f));
			time = Random.Range(1.0f, 1.5f);
		}
		if(tag == "particleDust"){
			RB.AddForce(transform.up * Random.Range(10f, 50f));
			RB.AddTorque(Random.Range(-300f, 300f));
			time = Random.Range(2.0f, 5.0f);
		}
		if(tag == "particleDustLarge"){
			RB.AddForce(transform.up * Random.Range(10f, 50f));
			RB.AddTorque(Random.Range(-300f, 300f));
			time = Random.Range(2.0f, 3.0f);
		}
		if(tag == "Ore"){
			RB.AddForce(transform.up * Random.Range(5f, 20f));
			RB.AddTorque(Random.Range(-3f, 3f));
		}
		// time stays 0 for asteroidParticle and Ore, so this script never removes those objects.
		if(time > 0) Destroy(gameObject, time);
	}
}
