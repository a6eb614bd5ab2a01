using UnityEngine;

/// <summary>
/// Puts the object back at its stored position and clears the "pilka" animation flag.
/// </summary>
public class pil : MonoBehaviour
{
    public Vector3 startPosition;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void startPosa()
    {
        this.transform.position = startPosition;
        GetComponent<Animator>().SetBool("pilka",false);
    }
}
