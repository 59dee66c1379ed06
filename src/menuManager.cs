/*
 * Drives the main menu by switching which panel is active among home, exit confirmation, help and
 * level list, and the Escape key steps back through them. The sound setting is stored in
 * preferences under "sound" and applied to the camera's audio source at start and on each toggle.
 * A "clear" flag in preferences makes the menu run its start action on the next frame and then
 * resets the flag. Most panel changes also request an interstitial ad.
 */
using UnityEngine;

public class menuManager : MonoBehaviour {

    public GameObject home, exit, help, levels, soundon, soundoff, cam;

	// Use this for initialization
	void Start () {
        Time.timeScale = 1;


        home.SetActive(true);
        exit.SetActive(false);
        this.help.SetActive(false);
        levels.SetActive(false);

        // sound control
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            // A stored 1 means muted, so the on button is hidden and the off button shown. With
            // nothing saved the key reads 0, which gives sound on. Any other value leaves the
            // buttons as the scene set them.
            soundon.SetActive(false);
            soundoff.SetActive(true);
            cam.GetComponent<AudioSource>().mute = true;
        }
        else if (PlayerPrefs.GetInt("sound") == 0)
        {
            soundoff.SetActive(false);
            soundon.SetActive(true);
            cam.GetComponent<AudioSource>().mute = false;

        }


        AdsManager.Instance.ShowBannerAtTop();
        AdsManager.Instance.ShowInterstitial();
        
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("clear") == 1)
        {
            PlayerPrefs.SetInt("clear", 0);
            start();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The panels are checked in this order, so an open exit dialog closes first. On the
            // home screen Escape opens the exit dialog rather than quitting.
            if (exit.activeInHierarchy)
            {
                no();
            }
            else if (home.activeInHierarchy)
            {
                Exit();
            }
            else if (levels.activeInHierarchy)
            {
                lvlback();
            }
            else if (this.help.activeInHierarchy)
            {
                helpback();
            }


        }
	
	}

    public void start()
    {
        // When "demo" is unset or 0, scene 11 loads instead of the level list.
        if (PlayerPrefs.GetInt("demo") == 0)
        {
            Application.LoadLevel(11);
        }else{
            home.SetActive(false);
            levels.SetActive(true);
        }

        AdsManager.Instance.ShowInterstitial();

    }
    public void Exit()
    {
        AdsManager.Instance.ShowHeyzapAndUnity();

        home.SetActive(false);
        exit.SetActive(true);

    }
    public void yes()
    {
    Application.Quit();
    }
    public void no()
    {
        AdsManager.Instance.ShowInterstitial();

        exit.SetActive(false);
        home.SetActive(true);
    }
    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sampleapp");
    }
    public void Help()
    {
        AdsManager.Instance.ShowInterstitial();

        home.SetActive(false);
        this.help.SetActive(true);
    }
    public void helpback()
    {
        AdsManager.Instance.ShowInterstitial();

        this.help.SetActive(false);
        home.SetActive(true);
    }
    public void lvlback()
    {
        AdsManager.Instance.ShowInterstitial();

       levels.SetActive(false);
        home.SetActive(true);
    }
    public void SouindOn()
    {
        soundon.SetActive(false);
        soundoff.SetActive(true);
        cam.GetComponent<AudioSource>().mute = true;
        PlayerPrefs.SetInt("sound", 1);
    }

    public void SouindOff()
    {
        soundon.SetActive(true);
        soundoff.SetActive(false);
        cam.GetComponent<AudioSource>().mute = false;
        PlayerPrefs.SetInt("sound", 0);
    }
}
