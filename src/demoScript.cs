/*
 * Runs a tap-driven tutorial. Start sets the first hint and starts Demo at step 0. Each Demo step
 * waits 2 seconds, shows demoThings[step] with its hint text, then sets waitingForTap. Update then
 * turns the next touch or click into step++ and a new Demo coroutine. Step 6 shows every object,
 * waits 4 more seconds, stores demo=1 in PlayerPrefs and loads scene 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class demoScript : MonoBehaviour {

	public GameObject[] demoThings;


	/// <summary>
	/// Gates Update; it becomes true only after a step's delay ends, so each step advances at most
	/// once.
	/// </summary>
	private bool waitingForTap =false;
	private int step;
	public Text txtDemo;
	public GameObject Loading;
	GameObject env;
	// Use this for initialization
	void Start () {

		step=0;
		waitingForTap = false;
		env = GameObject.Find("LevelDesignedObjects");
		txtDemo.text = "Swipe up your left thumb to move";
		StartCoroutine (Demo (step));
	}
	
	// Update is called once per frame
	void Update () {
		// Touches only advance once waitingForTap is set, after a step's 2 second delay. Taps or a
		// held touch during the delay are ignored.
		if( Input.touchCount > 0 || Input.GetMouseButtonDown (0))
		{
			if(waitingForTap)
			{
				waitingForTap =false;
				step++;
				StartCoroutine (Demo (step));
			}
		}

	}

	IEnumerator Demo(int index)
	{
	
		// Step 0 skips AllFalse and keeps the text set in Start.
		if (index == 0) {

			yield return new WaitForSeconds (2f);
			demoThings[index].SetActive(true);
			waitingForTap=true;

		}
		if (index == 1) {
			yield return new WaitForSeconds (2f);
			AllFalse();
			txtDemo.text = "Swipe on screen to Look Around";

			// The step number doubles as the array index, so demoThings needs at least six entries
			// for steps 0 to 5.
			demoThings[index].SetActive(true);
			waitingForTap=true;
		}
		if (index == 2) {
			yield return new WaitForSeconds (2f);
			AllFalse();
			txtDemo.text = "Use this to Run";
			demoThings[index].SetActive(true);
			waitingForTap=true;
		}
		if (index == 3) {
			yield return new WaitForSeconds (2f);
			AllFalse();
			txtDemo.text = "Use this to Zoom";
			demoThings[index].SetActive(true);
			waitingForTap=true;

		}
		if (index == 4) {
			yield return new WaitForSeconds (2f);
			AllFalse();
			txtDemo.text = "Use this to Fire";
			demoThings[index].SetActive(true);
			waitingForTap=true;
		
		}

		if (index == 5) {
			yield return new WaitForSeconds (2f);
			AllFalse();
			txtDemo.text = "Use this to Change Weapon";
			demoThings[index].SetActive(true);
			waitingForTap=true;
		}

		// waitingForTap stays false here, so further taps cannot start another step.
		if (index == 6) {
			yield return new WaitForSeconds (2f);
			txtDemo.text = "All Set!! Let's Go...";
			// Every hint object is shown together as a final overview before loading.
			for (int i = 0; i < demoThings.Length; i++) {
				demoThings [i].SetActive (true);
			}
			yield return new WaitForSeconds (4f);
			Loading.SetActive(true);
			// env was found by name in Start, so it is null here if that object did not exist.
			Destroy(env);
			PlayerPrefs.SetInt("demo",1);
			Application.LoadLevel(0);
		}

	}
	void AllFalse()
	{
		for (int i=0;i < demoThings.Length ;i++) {
			demoThings[i].SetActive(false);
		}
	}
}
