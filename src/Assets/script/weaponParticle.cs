/*
 * Makes a fired weapon object leave energy dust and trail prefabs behind it. Start picks repeat
 * intervals and an angular spread from the object's clone name, and the small missile also gets an
 * opening burst. The repeated calls then scatter prefabs around the object's current facing by
 * fractions of that spread. Objects with any other name keep spread 0 and start no repeating
 * spawns.
 */
using UnityEngine;

[System.Serializable]
public class weaponParticle : MonoBehaviour {

	public GameObject energyDust;
	public GameObject energyTrail;
	private int dustTime;
	private int trailTime;
	private Random rand;
	private int tempRotation;
	private float spread = 0;

	public void Start () {
		float dust = 0.1f;
		float trail = 0.2f;

		if(this.name == "singleBlast(Clone)"){
			// InvokeRepeating finds methods by name string, so renaming dustSpawn or trailSpawn
			// breaks these calls.
			InvokeRepeating("dustSpawn", 0.2f, 0.2f);
			InvokeRepeating("trailSpawn", 0.05f, 0.05f);
			spread = 20;
		}
		if(this.name == "dualBlast(Clone)"){
			InvokeRepeating("dustSpawn", 0.1f, 0.1f);
			InvokeRepeating("trailSpawn", 0.01f, 0.01f);
			spread = 40;
		}
		if(this.name == "smallMissile(Clone)"){
			// spread must be set before initialSpread, which reads it.
			spread = 15;
			initialSpread();
			InvokeRepeating("dustSpawn", 0.05f, 0.05f);
			InvokeRepeating("trailSpawn", 0.1f, 0.1f);
		}

		tempRotation = (int)transform.rotation.z;
		dustTime = (int)dust;
		trailTime = (int)trail;
	}

	/// <summary>
	/// Spawns int(spread) dust pieces, each turned within half the spread either way: 15 pieces
	/// within ±7.5 degrees for the missile. The added 360 is a full turn and changes nothing.
	/// </summary>
	public void initialSpread(){
		int i = (int)spread;	
		Quaternion currentRotation = transform.rotation;

		while(i > 0){
			currentRotation = currentRotation * Quaternion.Euler(0, 0, 360 + Random.Range(-spread * 0.5f, spread * 0.5f));
			Instantiate(energyDust, transform.position, currentRotation);
			// Resetting makes each offset start from the object's facing instead of stacking on
			// the previous one.
			currentRotation = transform.rotation;
			i--;
		}
	}

	public void dustSpawn(){
		Quaternion currentRotation = transform.rotation;

		// Within ±0.65 of spread: 13 degrees for singleBlast, 26 for dualBlast.
		currentRotation = currentRotation * Quaternion.Euler(0, 0, 360 + Random.Range(-spread * 0.65f, spread * 0.65f));
		Instantiate(energyDust, transform.position, currentRotation);
	}

	public void trailSpawn(){
		Quaternion currentRotation = transform.rotation;

		// Within ±0.25 of spread: 5 degrees for singleBlast, 10 for dualBlast, so the trail stays
		// tighter than the dust.
		currentRotation = currentRotation * Quaternion.Euler(0, 0, 360 + Random.Range(-spread * 0.25f, spread * 0.25f));
		Instantiate(energyTrail, transform.position, currentRotation);
	}
}
