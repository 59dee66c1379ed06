/*
 * Collects keypad digits into a text field and compares it with pass every frame. A match starts
 * the cage animation, shows the thanks object and the camera, and hides the players, the controls
 * and the keypad panel. A wrong entry is cleared once it reaches four characters.
 */
using UnityEngine;
using UnityEngine.UI;

public class password : MonoBehaviour {

    public Text passwordtxt;
	 public string pass ;
    public GameObject cage, cam, controls, passwordPannel, thanks;
    bool unlocked;
    public GameObject[] playerrr;

	// Use this for initialization
	void Start () {
        unlocked = false;
	}
	
	// Update is called once per frame
	void Update () {
        // unlocked keeps the unlock from repeating while the text still equals pass.
        if (passwordtxt.text == pass && unlocked == false)
        {

            unlocked = true;
            cage.GetComponent<Animator>().enabled = true;
            thanks.SetActive(true);
    

            cam.SetActive(true);
             for(int i=0;i<playerrr.Length;i++){
            playerrr[i].SetActive(false);

            }
            controls.SetActive(false);
            passwordPannel.SetActive(false);

        }
        else
        {
            if (passwordtxt.text.Length == 4 && passwordtxt.text != pass && unlocked == false)
            {
                passwordtxt.text = string.Empty;
            }
        }
	}
    public void pressNumber(int number)
    {
        print(number);
        // The int is appended as decimal text, so pressing 3 and then 7 gives "37".
        passwordtxt.text += number;
    }
}
