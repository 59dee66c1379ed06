using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;
public class Enemies : MonoBehaviour {

	public GameObject[] Enemis;
	public Text totalEnem;
	bool kill;
	// Use this for initialization
	void Start () {
	
		kill = false;
		totalEnem.text = Enemis.Length.ToString ();
	}
	
	// Update is called once per frame
	void Update () {

		// Fires once, when kills reach the enemy count; kill keeps later frames from raising
		// EnterPass again.
		if (Enemis.Length == GameManager.counter)
		  {
			if(!kill)
			{
				kill = true;
				GameManager.EnterPass = true;
			}
		  
		}

	}
}
