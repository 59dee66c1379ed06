using UnityEngine;

public class cageScript : MonoBehaviour {
	public GameObject[] people;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each entry in people needs a publicanim component; a missing one throws here.
	/// </summary>
	public void ReleasePeople()
	{
		for (int i=0;i <people.Length ;i++) {
			people [i].GetComponent <publicanim > ().anim ();
		}
	}

}
