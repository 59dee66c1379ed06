/*
 * Pages through a set of level objects, showing only the one at the current index. The two button
 * handlers move the index between 0 and 9 and hide the left arrow at 0 and the right arrow at 9.
 * Update applies the index to the objects every frame.
 */
using UnityEngine;

public class level : MonoBehaviour {

    public GameObject left, right;
    public GameObject[] levels;
    int lvl;


	// Use this for initialization
	void Start () {
        lvl = 0;
        left.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {
        // Every entry is set each frame, so the buttons only change lvl and the view follows on
        // the next frame.
        for (int i = 0; i <= levels.Length-1; i++)
        {
            if (i == lvl)
            {
                levels[i].SetActive(true);
            }
            else
            {
                levels[i].SetActive(false);
            }
        }

	}

    public void rightbtn()
    {
        if (lvl < 9)
        {
            lvl++;
            if (lvl == 9)
            {
                left.SetActive(true);
                right.SetActive(false);
            }
            else if(lvl>=0)
            {
                left.SetActive(true);
                right.SetActive(true);
            }
        }
        else
        {
            lvl = lvl;
        }
    }
    public void leftbtn()
    {
        if (lvl > 0)
        {
            lvl--;
            if (lvl == 0)
            {
                left.SetActive(false);
                right.SetActive(true);
            }
            else if(lvl<=9)
            {
                left.SetActive(true);
                right.SetActive(true);
            }

        }
        else
        {
            lvl = lvl;
        }
    }
}
