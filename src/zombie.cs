using UnityEngine;

/// <summary>
/// A zombie that walks in from the right once enemysSC sends it; movingSelf is set while its
/// moveObl carries it across the screen.
/// </summary>
public class zombie : MonoBehaviour {
	public bool movingSelf;

	void Update () {
		movingSelf = GetComponent<moveObl> ().enabled;
	}
}
