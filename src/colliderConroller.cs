/*
 * Remembers the object touching this collider and the object inside its trigger, clearing the
 * matching field on any exit so other scripts can read them.
 */
using UnityEngine;

public class colliderConroller : MonoBehaviour {

    public GameObject coll, trig;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter2D(Collision2D coll2)
    {
        coll =coll2.gameObject;
    }

    void OnCollisionExit2D(Collision2D coll2)
    {
        coll = null;
    }
    void OnTriggerEnter2D(Collider2D trig2)
    {
        trig = trig2.gameObject;
    }




    void OnTriggerExit2D(Collider2D trig2)
    {

        trig = null;
    }

  
}
