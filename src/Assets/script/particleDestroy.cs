/*
 * Breaks asteroids and asteroid pieces into smaller prefabs and dust when a projectile or the
 * player touches them, and bursts the player ship into debris. OnTriggerEnter2D records the other
 * collider's transform, picks a case by this object's clone name or tag, rolls random piece counts
 * into fields, and calls the size-specific spawners. Those spawners use up the counts and then
 * call DustSpawn. DustSpawn reads the recorded transform, so every spawner relies on the trigger
 * having run first.
 */
using UnityEngine;

[System.Serializable]
public class particleDestroy : MonoBehaviour {

	public GameObject smallAsteroid; 
	public GameObject mediumAsteroid; 
	public GameObject particleDust;
	public GameObject smallParticle1; 
	public GameObject smallParticle2; 
	public GameObject smallParticle3; 
	public GameObject particle1; 
	public GameObject particle2; 
	public GameObject particle3; 
	public GameObject largeParticle1; 
	public GameObject largeParticle2; 
	public GameObject largeParticle3; 
	public GameObject shipDust; 
	public GameObject smallShipParticle1; 
	public GameObject smallShipParticle2; 
	public GameObject smallShipParticle3; 
	public GameObject shipParticle1; 
	public GameObject shipParticle2; 
	public GameObject shipParticle3;
	public GameObject largeShipParticle1; 
	public GameObject largeShipParticle2; 
	public GameObject largeShipParticle3;  
	private Random rand;
	/// <summary>
	/// Transform of the collider from the latest trigger; the aimed spawns and DustSpawn take their
	/// base angle from its rotation.
	/// </summary>
	private Transform direction;
	private int spawn;
	/// <summary>
	/// Per-size piece counts, rolled just before each spawner call and counted down below zero by
	/// it, so each loop spawns one more piece than the starting value.
	/// </summary>
	private int smallParticleCount;
	private int mediumParticleCount;
	private int largeParticleCount;

	public void OnTriggerEnter2D (Collider2D temp) {
		direction = temp.transform;

		if (temp.gameObject.tag == "Projectile" || temp.gameObject.tag == "Player"){
			// Matches Unity's default clone naming, so only instantiated copies of prefabs with
			// exactly this name take this case.
			if(this.name == "smallAsteroid(Clone)"){
				// The int overload excludes the upper bound: 2..7, so the loop spawns 3..8 small
				// pieces.
				smallParticleCount = Random.Range(2, 8);
				SmallDestruction(0);
				// Destroy takes effect at the end of the frame, so the checks below and the
				// removal of the other object still run.
				Destroy(gameObject);
			}
			if(this.name == "mediumAsteroid(Clone)"){
				smallParticleCount = Random.Range(2, 8);
				mediumParticleCount = Random.Range(1, 6);
				MediumDestruction(0);
				// Medium pieces fly in random directions, while small pieces aim near the hit
				// direction with an integer offset of -7..6 degrees.
				SmallDestruction(7);
				Destroy(gameObject);
			}
			if(this.name == "largeAsteroid(Clone)"){
				smallParticleCount = Random.Range(2, 8);
				mediumParticleCount = Random.Range(1, 6);
				largeParticleCount = Random.Range(1, 3);
				// Large pieces get 2..3, medium 2..6 and small 3..8 spawns; only the large ones
				// scatter freely.
				LargeDestruction(0);
				MediumDestruction(12);
				SmallDestruction(16);
				Destroy(gameObject);
			}

			// Tests this object's own tag, so asteroid pieces can be broken further by the same
			// contacts.
			if(tag == "asteroidParticle"){
				if(name == "asteroidPieceSmall1(Clone)" 
				   || name == "asteroidPieceSmall2(Clone)" 
				   || name == "asteroidPieceSmall3(Clone)"){
					// The smallest pieces leave only 16 dust particles.
					DustSpawn(15);
					Destroy(gameObject);
				}
				if(name == "asteroidPiece1(Clone)" 
				   || name == "asteroidPiece2(Clone)" 
				   || name == "asteroidPiece3(Clone)"){
					// 0..2 rolled, so 1..3 small pieces plus 51 dust.
					smallParticleCount = Random.Range(0, 3);
					SmallDestruction(2);
					Destroy(gameObject);
				}
				if(name == "asteroidPieceLarge1(Clone)" 
				   || name == "asteroidPieceLarge2(Clone)" 
				   || name == "asteroidPieceLarge3(Clone)"){
					smallParticleCount = Random.Range(0, 3);
					mediumParticleCount = Random.Range(0, 2);
					MediumDestruction(2);
					SmallDestruction(2);
					Destroy(gameObject);
				}
			}

			// Runs before the ship is destroyed; the debris appears at this object's position, not
			// the ship's.
			if(temp.gameObject.name == "playerShip") PlayerDestruction();
			// The projectile or ship that entered the trigger is always removed.
			Destroy(temp.gameObject);			
		}
	}
	
	/// <summary>
	/// With spread 0 each piece gets a random full-circle rotation. Otherwise its angle is the
	/// recorded rotation's z component times 180 plus an offset. Ends with 51 dust particles.
	/// </summary>
	public void SmallDestruction(int spread){
		int spawn;
		
		if(spread == 0){
			while(smallParticleCount >= 0){
				spawn = (int)Random.Range(1f, 3f);
				smallParticleCount--;
				if(spawn < 1) Instantiate(smallParticle1, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 1 && spawn < 2) Instantiate(smallParticle2, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 2) Instantiate(smallParticle3, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
			}
		}
		else{
			while(smallParticleCount >= 0){
				spawn = (int)Random.Range(1f, 3f);
				smallParticleCount--;
				// spread is an int, so the int overload is used and the upper bound is excluded:
				// spread 2 gives -2, -1, 0 or 1.
				if(spawn < 1) Instantiate(smallParticle1, this.transform.position, Quaternion.Euler(0, 0, direction.rotation.z * 180 + Random.Range(-spread, spread)));
				if(spawn >= 1 && spawn < 2) Instantiate(smallParticle2, this.transform.position, Quaternion.Euler(0, 0, direction.rotation.z * 180 + Random.Range(-spread, spread)));
				if(spawn >= 2) Instantiate(smallParticle3, this.transform.position, Quaternion.Euler(0, 0, direction.rotation.z * 180 + Random.Range(-spread, spread)));
			}
		}
		DustSpawn(50);
	}
		
	/// <summary>
	/// Same scheme as SmallDestruction with the medium prefabs; it ends with 76 dust particles.
	/// </summary>
	public void MediumDestruction(int spread){
		int spawn;
		
		if(spread == 0){
			while(mediumParticleCount >= 0){
				spawn = (int)Random.Range(1f, 3f);
				mediumParticleCount--;
				if(spawn < 1) Instantiate(particle1, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 1 && spawn < 2) Instantiate(particle2, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 2) Instantiate(particle3, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
			}
		}
		else{
			while(mediumParticleCount >= 0){
				spawn = (int)Random.Range(1f, 3f);
				mediumParticleCount--;
				if(spawn < 1) Instantiate(particle1, this.transform.position, Quaternion.Euler(0, 0, direction.rotation.z * 180 + Random.Range(-spread, spread)));
				if(spawn >= 1 && spawn < 2) Instantiate(particle2, this.transform.position, Quaternion.Euler(0, 0, direction.rotation.z * 180 + Random.Range(-spread, spread)));
				if(spawn >= 2) Instantiate(particle3, this.transform.position, Quaternion.Euler(0, 0, direction.rotation.z * 180 + Random.Range(-spread, spread)));
			}
		}
		DustSpawn(75);
	}

	/// <summary>
	/// Same scheme with the large prefabs; largeParticleCount of 1..2 yields 2..3 pieces, then 101
	/// dust particles.
	/// </summary>
	public void LargeDestruction(int spread){
		int spawn;
		
		if(spread == 0){
			while(largeParticleCount >= 0){
				spawn = (int)Random.Range(1f, 3f);
				largeParticleCount--;
				if(spawn < 1) Instantiate(largeParticle1, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 1 && spawn < 2) Instantiate(largeParticle2, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 2) Instantiate(largeParticle3, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
			}
		}
		else{
			while(largeParticleCount >= 0){
				spawn = (int)Random.Range(1f, 3f);
				largeParticleCount--;
				if(spawn < 1) Instantiate(largeParticle1, this.transform.position, Quaternion.Euler(0, 0, direction.rotation.z * 180 + Random.Range(-spread, spread)));
				if(spawn >= 1 && spawn < 2) Instantiate(largeParticle2, this.transform.position, Quaternion.Euler(0, 0, direction.rotation.z * 180 + Random.Range(-spread, spread)));
				if(spawn >= 2) Instantiate(largeParticle3, this.transform.position, Quaternion.Euler(0, 0, direction.rotation.z * 180 + Random.Range(-spread, spread)));
			}
		}
		DustSpawn(100);
	}

	/// <summary>
	/// Spawns 101..300 debris pieces, because Random.Range(100,300) gives 100..299 and the loop
	/// runs one extra time. All pieces get random rotations, and no direction is needed.
	/// </summary>
	public void PlayerDestruction(){
		int spawn;
		var shipParticleCount = Random.Range(100,300);

		while(shipParticleCount >= 0){
			shipParticleCount--;

			// Rolls 1..9: 1..5 picks small debris (5 in 9), 6..8 medium (3 in 9), 9 large (1 in
			// 9).
			spawn = Random.Range(1, 10);
			if(spawn <= 5){
				spawn = (int)Random.Range(1f, 3f);
				if(spawn < 1) Instantiate(smallShipParticle1, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 1 && spawn < 2) Instantiate(smallShipParticle2, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 2) Instantiate(smallShipParticle3, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
			}
			else if(spawn > 5 && spawn < 9){
				// 0..2, so each of the three variants is equally likely.
				spawn = Random.Range(0, 3);
				if(spawn < 1) Instantiate(shipParticle1, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 1 && spawn < 2) Instantiate(shipParticle2, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 2) Instantiate(shipParticle3, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
			}
			else if(spawn >= 9){
				spawn = Random.Range(0, 3);
				if(spawn < 1) Instantiate(largeShipParticle1, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 1 && spawn < 2) Instantiate(largeShipParticle2, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
				if(spawn >= 2) Instantiate(largeShipParticle3, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
			}
		}	

		// Counting down from 200 to 0 gives 201 dust pieces.
		var shipDustCount = 200;
		while(shipDustCount >= 0){
			shipDustCount--;
			Instantiate(shipDust, this.transform.position, Quaternion.Euler(0, 0, Random.Range(0f, 360f)));
		}
	}

	/// <summary>
	/// Spawns dustCount + 1 dust particles around the recorded direction, and the offset range
	/// shrinks as the count falls. For DustSpawn(50) the first particle gets an offset in -49..48
	/// and later ones get narrower ranges, so the dust bunches toward the base angle.
	/// </summary>
	public void DustSpawn(int dustCount){
		int spawn;
		
		while(dustCount >= 0){
			dustCount--;
			// Values 0..5 split evenly: the offset is added for 3..5 and subtracted for 0..2.
			spawn = Random.Range(0, 6);
			if(spawn >= 3) Instantiate(particleDust, this.transform.position, Quaternion.Euler(0, 0, direction.rotation.z * 180 + Random.Range(-dustCount, dustCount)));
			if(spawn < 3) Instantiate(particleDust, this.transform.position, Quaternion.Euler(0, 0, direction.rotation.z * 180 - Random.Range(-dustCount, dustCount)));
		}
	}
}
