using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;
public class Enemies : MonoBehaviour {

	public GameObject[] Enemis;
	public Text totalEnem;
	bool allKilled;
	// Use this for initialization
	void Start () {
	
		allKilled = false;
		totalEnem.text = Enemis.Length.ToString ();
	}
	
	// Update is called once per frame
	void Update () {

		// Fires once, when kills reach the enemy count; allKilled keeps later frames from raising
		// EnterPass again.
		if (Enemis.Length == GameManager.counter)
		  {
			if(!allKilled)
			{
				allKilled = true;
				GameManager.EnterPass = true;
			}
		  
		}

	}
}
