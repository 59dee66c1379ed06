using UnityEngine;

public class levelSelection : MonoBehaviour {

    public GameObject[] locks;
    public GameObject loadingPannel;
    int lastUnlocked;

    // Use this for initialization
    void Start()
    {
        lastUnlocked = PlayerPrefs.GetInt("leval");
        // The bound is inclusive, so a saved value of 2 unlocks the first three entries. With
        // nothing saved this reads 0, so entry 0 is always open. Clearing the last level saves 10,
        // one past the last entry.
        for (int i = 0; i <= lastUnlocked && i < locks.Length; i ++)
        {
            locks[i].SetActive(false);

        }
        loadingPannel.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Entry level loads scene level + 1, so entry 0 loads scene 1. Taps on a still-locked entry do
    /// nothing.
    /// </summary>
    public void start(int level)
    {
        if (locks[level].activeInHierarchy)
        {
            return;
        }

        // Loading Pannel
        loadingPannel.SetActive(true);

        // load scene
        Application.LoadLevel(level + 1);
    }
}
