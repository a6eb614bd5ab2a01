using UnityEngine;

/// <summary>
/// A bullet that moves along x at speedMove per second and is removed 0.1 s after passing x = 20.
/// </summary>
public class pulya : MonoBehaviour
{
    public float speedMove;
    public GameObject SELF;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = new Vector3(transform.position.x + speedMove * Time.deltaTime, transform.position.y, transform.position.z);
        
        if (transform.position.x > 20) { Destroy(this.gameObject,0.1f); }
    }
}
