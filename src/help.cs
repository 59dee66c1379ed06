/*
 * Pages through levels: Update activates only levels[lvl] each frame, and rightbtn and leftbtn
 * move lvl between 0 and 1, hiding the left arrow on page 0 and the right arrow on page 1.
 */
using UnityEngine;

public class help : MonoBehaviour {
	public GameObject left;
	public GameObject right;
	public GameObject [] levels;
	private int lvl;
	// Use this for initialization
	void Start () {
		lvl = 0;
		left.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		for (int i=0;i<= levels.Length-1;i++) {
				if(i == lvl)
				{
					levels[i].SetActive(true);
				}
				else
				{
					levels[i].SetActive (false);
				}
		}


	}
	public void rightbtn()
	{
		// lvl is capped at 1 whatever levels.Length is, so only the first two pages can be
		// reached.
		if(lvl <1)
		{
			lvl++;
			if(lvl == 1)
			
			{
				left.SetActive(true);
				right.SetActive (false);
			}
			else if(lvl >= 0)
			{
				left.SetActive(true);
				right.SetActive (true);
			}
			
		}
		else 
		{
			lvl =lvl;
		}
	}

	public void leftbtn()
	{
		if(lvl > 0)
		{
			lvl--;
			if(lvl == 0)
				
			{
				left.SetActive(false);
				right.SetActive (true);
			}
			else if(lvl <= 1)
			{
				left.SetActive(true);
				right.SetActive (true);
			}
			
		}
		else 
		{
			lvl = lvl;
		}
	}
}
