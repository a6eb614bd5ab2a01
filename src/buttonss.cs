using UnityEngine;

public class buttonss : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void resetGame()
    {
        Debug.Log("BUT BUT");
        // This reloads the scene at build index 0.
        Application.LoadLevel(0);
    }


}
