/*
 * Holds a dust prefab reference for the Inspector; Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class largeDustTrail : MonoBehaviour {

	public GameObject particleDust;

	public void Start () {
	
	}

	public void Update () {
	
	}
}
