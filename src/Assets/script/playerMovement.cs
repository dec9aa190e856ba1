/*
 * Turns keyboard axes into thrust and rotation for the ship body, scaled by player's static Speed
 * and Mobility. The Restart button reloads the level.
 */
using UnityEngine;

[System.Serializable]
public class playerMovement : MonoBehaviour {

	public GameObject PlayerObject;
	private player playerScript;
	private Rigidbody2D TempRB;

	public void Start () {
		playerScript = PlayerObject.GetComponent<player>();
		TempRB = GetComponent<Rigidbody2D>();
	}

	public void Update () {
		// Force per frame is 50 * Speed * deltaTime along transform.up: about 0.83 at Speed 1 and
		// 60 fps. Partial axis values give no thrust.
		if(Input.GetAxis("Vertical") == 1)
			TempRB.AddForce(transform.up 
			              * 50 * player.Speed
			              * Input.GetAxis("Vertical")
			              * Time.deltaTime);

		// Turns 50 * Mobility degrees per second about PlayerObject, so Mobility 3 gives 150. The
		// negation makes a positive axis turn clockwise.
		if(Input.GetAxis("Horizontal") != 0)
			transform.RotateAround(PlayerObject.transform.position, Vector3.forward, 50 * player.Mobility * -Input.GetAxis("Horizontal") * Time.deltaTime);

		// The reload itself does not reset player's static fields.
		if(Input.GetButton("Restart")) Application.LoadLevel("mainLevel");
	}
}
