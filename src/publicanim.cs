/*
 * Moves the object forward while the shared run flag is set. anim switches to the run animation
 * and sets GameManager.win three seconds later.
 */
using UnityEngine;

public class publicanim : MonoBehaviour {

    public static publicanim instance;
    public static bool run;
    Animation animm;

	// Use this for initialization
	void Awake () {
         instance = this;
	}
	void Start () {
        run = false;
         animm = GetComponent<Animation>();
         animm.CrossFade("idle");
	
	}
	
	// Update is called once per frame
	void Update () {

        if (run)
        {

            // The step is 0.05 units per frame, so the speed depends on the frame rate.
            transform.position += transform.forward * 0.05f;

        }
	
	}
    void win()
    {
        GameManager.win = true;
    }
    public void anim()
    {
        run = true;
        animm = GetComponent<Animation>();
        animm.CrossFade("run");
        Invoke("win", 3f);
    }
}
