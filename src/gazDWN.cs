using UnityEngine;

public class gazDWN : MonoBehaviour {

    public GameObject leftOB;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The object falls at 5 units per second until its y drops to -2.52.
        if (transform.position.y > -2.52f)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - 5 * Time.deltaTime, transform.position.z);
        }
	}

    public void GAzDeactive()
{

    // Parks the object at leftOB's position.
    transform.position = leftOB.transform.position;
}


}
