/*
 * Keeps the ship's stat levels, ore counts and latest motion values in static fields, so other
 * scripts can use them without a reference; playerMovement reads Speed and Mobility. Update copies
 * the rigidbody's velocity every frame, and copies its rotation on frames with full thrust.
 * Touching ore adds to the matching count, and OnGUI draws the counts. Because the fields are
 * static, they belong to the class, not to this object.
 */
using UnityEngine;

[System.Serializable]
public class player : MonoBehaviour {

	[System.NonSerialized] public static int Shield = 2;
	[System.NonSerialized] public static int Hull = 1;
	[System.NonSerialized] public static int Health = 120;
	/// <summary>
	/// Speed scales thrust and Mobility scales turn rate in playerMovement.
	/// </summary>
	[System.NonSerialized] public static int Speed = 1;
	[System.NonSerialized] public static int Attack = 1;
	[System.NonSerialized] public static int Mobility = 3;
	[System.NonSerialized] public static int Cargo = 7;
	[System.NonSerialized] public static int FireRate = 1;
	/// <summary>
	/// Ore counts, each raised by one per collected piece and drawn by OnGUI.
	/// </summary>
	[System.NonSerialized] public static int Copper = 0;
	[System.NonSerialized] public static int Silver = 0;
	[System.NonSerialized] public static int Gold = 0;
	[System.NonSerialized] public static int Diamond = 0;
	[System.NonSerialized] public static int Uranium = 0;
	[System.NonSerialized] public static int Silicon = 0;
	[System.NonSerialized] public static int Crystal = 0;
	[System.NonSerialized] public static int Magnesium = 0;
	[System.NonSerialized] public static int Fluorite = 0;
	private Rigidbody2D TempRB;
	/// <summary>
	/// Holds the z component of the rotation quaternion, not an angle in degrees.
	/// </summary>
	[System.NonSerialized] public static float playerDirection;
	[System.NonSerialized] public static Vector2 speedVector;
	[System.NonSerialized] public static Vector2 spawnRangeX;
	[System.NonSerialized] public static Vector2 spawnRangeY;

	public void Start () {
		// Update uses TempRB every frame, so the object needs a Rigidbody2D.
		TempRB = GetComponent<Rigidbody2D>();
	}

	public void Update () {
		// Only an axis value of exactly 1 updates the direction; partial input leaves the last
		// value.
		if(Input.GetAxis("Vertical") == 1) playerDirection = transform.rotation.z;

		speedVector = TempRB.velocity;
	}
    
	public void OnTriggerEnter2D (Collider2D temp) {
		
		if(temp.gameObject.tag == "Ore"){
			// Names must match the clone name exactly to count.
			if(temp.gameObject.name == "copperOre(Clone)") Copper++;
			if(temp.gameObject.name == "silverOre(Clone)") Silver++;
			if(temp.gameObject.name == "goldOre(Clone)") Gold++;
			if(temp.gameObject.name == "diamondOre(Clone)") Diamond++;
			if(temp.gameObject.name == "uraniumOre(Clone)") Uranium++;
			if(temp.gameObject.name == "siliconOre(Clone)") Silicon++;
			if(temp.gameObject.name == "crystalOre(Clone)") Crystal++;
			if(temp.gameObject.name == "magnesiumOre(Clone)") Magnesium++;
			if(temp.gameObject.name == "fluoriteOre(Clone)") Fluorite++;
			// Every Ore object is destroyed on contact, even one whose name matches no case and so
			// adds to no count.
			Destroy(temp.gameObject);
		}
	}

	/// <summary>
	/// Pads each count to two digits: 7 shows as "07" and 12 as "12"; 100 and up print in full.
	/// Labels sit in two columns at x 468 and 560, with rows 13 pixels apart.
	/// </summary>
	public void OnGUI () {
		if(Copper < 10) GUI.Label (new Rect (468,534,468,534), "0" + Copper);
		if(Copper >= 10) GUI.Label (new Rect (468,534,468,534), "" + Copper);
		if(Silver < 10) GUI.Label (new Rect (468,547,468,547), "0" + Silver);
		if(Silver >= 10) GUI.Label (new Rect (468,547,468,547), "" + Silver);
		if(Gold < 10) GUI.Label (new Rect (468,560,468,560), "0" + Gold);
		if(Gold >= 10) GUI.Label (new Rect (468,560,468,560), "" + Gold);
		if(Diamond < 10) GUI.Label (new Rect (468,573,468,573), "0" + Diamond);
		if(Diamond >= 10) GUI.Label (new Rect (468,573,468,573), "" + Diamond);
		if(Uranium < 10) GUI.Label (new Rect (560,521,560,521), "0" + Uranium);
		if(Uranium >= 10) GUI.Label (new Rect (560,521,560,521), "" + Uranium);
		if(Silicon < 10) GUI.Label (new Rect (560,534,560,534), "0" + Silicon);
		if(Silicon >= 10) GUI.Label (new Rect (560,534,560,534), "" + Silicon);
		if(Crystal < 10) GUI.Label (new Rect (560,547,560,534), "0" + Crystal);
		if(Crystal >= 10) GUI.Label (new Rect (560,547,560,534), "" + Crystal);
		if(Magnesium < 10) GUI.Label (new Rect (560,560,560,560), "0" + Magnesium);
		if(Magnesium >= 10) GUI.Label (new Rect (560,560,560,560), "" + Magnesium);
		if(Fluorite < 10) GUI.Label (new Rect (560,573,560,573), "0" + Fluorite);
		if(Fluorite >= 10) GUI.Label (new Rect (560,573,560,573), "" + Fluorite);
	}
}
