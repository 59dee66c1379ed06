using UnityEngine;

public class EnvirementDont : MonoBehaviour {



	// Use this for initialization

	 void Awake () {
		
		// Keeps this object alive across scene loads until something destroys it.
		DontDestroyOnLoad (gameObject);
	}
	
	void Start () {
		
		
	}
	void Update () {
		
	}
}
