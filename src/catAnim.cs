/*
 * Lets callers hide the sprite and clear the Animator's go flag.
 */
using UnityEngine;

public class catAnim : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void animaStop() {

		this.GetComponent<SpriteRenderer> ().enabled = false;
		// Needs an Animator with a bool parameter named go.
		this.GetComponent<Animator> ().SetBool ("go", false);
	}


}
