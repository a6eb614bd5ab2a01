/*
 * Keeps a shadow sprite under its owner by copying the owner's x plus xPopravka each frame while
 * keeping its own height. When zomba is set, it also shows the shadow while the zombie moves or
 * its Animator's west flag is set, hides it otherwise, and raises the owner's collider offset by
 * 0.2 in west mode.
 */
using UnityEngine;

public class shadowsSelf : MonoBehaviour
{
    public GameObject MyHers;
    public float xPopravka;
    public bool zomba;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (zomba)
        {
            if (MyHers.GetComponent<Animator>().GetBool("west"))
            {
                GetComponent<SpriteRenderer>().enabled = true;
                MyHers.GetComponent<BoxCollider2D>().offset = new Vector2(0, 0.2f);
            }
            else
            {
                MyHers.GetComponent<BoxCollider2D>().offset = new Vector2(0,0.0f);
            }


            if (MyHers.GetComponent<zombie>().movingSelf)
            {
                GetComponent<SpriteRenderer>().enabled = true;
                
            }
            if (!MyHers.GetComponent<zombie>().movingSelf && !MyHers.GetComponent<Animator>().GetBool("west"))
            {
                GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        transform.position = new Vector3(MyHers.transform.position.x+xPopravka, transform.position.y, transform.position.z);
	}
}
