using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

/// <summary>
/// Gamaemanger scrip is used to handle the countroller and ui based on
/// on each event.
/// It manages number of enemyKilled,Health of the player and bullets left.
/// There is ads implemeted in this script only but  in all the scene in the project.
/// Ads are: bannerAd,unityAds, LagacyAd(used only on pause button), Interstialad and RewardedVideoAds.
/// </summary>	
public class GameManager : MonoBehaviour {

	public static GameManager instance;

	// Use this to know whether we have successfully win the game or not
	public static bool win;

	// Use this to know whether we have successfully loose the game or not
	public static bool loose;

	// G=Use this to know whether we have click on pause button or not
	public static bool pause;
	
	// Use this to know whether we have press on Passwored pannel or not
	public static bool password;

	// Use this to determine when we enter the Password depending on the number of enemies killed or passed
	public static bool EnterPass;

	// Use this to determine when player can  shoot  or not
	public static bool shoot;

	public Text EnemyKilled;
	public Text txtAd;


	// Use this to know the number of enemy killed successfully
	public static int counter;

	// this keep the track of number of times health is required
	public static int health_count;

	// Use this to know when the player has ran out of bullets and wants to shoot
	public static int bullet_count;

	//Use this to decrement the health pannel in slider
	public Slider slider;

	float dist;
	GameObject env;

	//Use this to store Button name which is used to check for which bonus it uses
	string btnName;
	public GameObject passwordTxt;
	public GameObject Gameplay;
	public GameObject cam;
	public GameObject cage;
	public GameObject passwordPannel;
	public GameObject winPannel;
	public GameObject loosePannel;
	public GameObject pausePannel;
	public GameObject map;
	public GameObject showPass;
	public GameObject shootBarrels;
	public GameObject barral;
	public GameObject player;

	//Use this to enable pannel when render or when user is running out Health or Bullets
	public GameObject adsPaannel;

	//Use this to enable Btn when render or when user is running out Health or Bullets
	public GameObject btnVideo;

	void Awake ()
	{
		
		// Set in Awake so other scripts can reach the manager before any Start runs.
		instance = this;
		
	}
	// Use this for initialization
	void Start () {

		// timeScale is global and outlives scene loads, so a level reached from a paused, won or
		// lost screen would stay frozen without this.
		Time.timeScale =1;

		env = GameObject.Find ("LevelDesignedObjects");
		Gameplay.SetActive(true);
		map.SetActive(true);
		passwordTxt.SetActive (false);
		passwordPannel.SetActive (false);
		loosePannel.SetActive (false);
		winPannel.SetActive (false);
		pausePannel.SetActive (false);
		showPass.SetActive (false);
		// Statics survive scene reloads, so the counters and the hint flag must be reset per
		// level.
		counter = 0;
		health_count = 0;
		bullet_count = 0;
		shoot = true;
		txtAd.text = string.Empty;
		EnemyKilled.text = counter.ToString();
		// Pref 1 mutes and 0 unmutes; a missing pref reads as 0, so sound is on by default.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			cam.GetComponent <AudioSource>().mute= true;

		}
		else if (PlayerPrefs.GetInt ("sound") == 0) {
			cam.GetComponent <AudioSource>().mute= false;

		}



		AdsManager.Instance.ShowBannerAtTop ();
		AdsManager.Instance.ShowInterstitial ();

	}
	
	// Update is called once per frame
	void Update () {


		// Each flag is cleared before its coroutine starts, so one raise starts exactly one
		// coroutine.
		if(password)
		{
			password=false;
			StartCoroutine (pass ());
		}
		if(EnterPass)
		{
			EnterPass=false;
			StartCoroutine (Enterpassword ());
		}

		if(win)
		{
			win = false;
			StartCoroutine(youWin());		
		}
		if (loose) {
			loose = false;
			StartCoroutine(youloose());			
		}
		if (CF2Input.GetKeyDown (KeyCode.Escape)) {
			Pausebtn ();
				}

		if (barral != null) {
			dist = Vector3.Distance (barral.transform.position, player.transform.position);
			// Shown within 15 units until crosB clears shoot; moving away does not hide it.
			if (dist <= 15 && shoot) {
				shootBarrels.SetActive (true);
			} 

		}

		// The rewarded ad result arrives through PlayerPrefs: 1 means watched, 2 means no video.
		// It is reset to 0 first so it is handled only once.
		if (PlayerPrefs.GetInt ("reward") == 1) {


				PlayerPrefs.SetInt ("reward",0);

				RewardedVideoHandler (1);


		} else if (PlayerPrefs.GetInt ("reward") == 2) {
			
			PlayerPrefs.SetInt ("reward",0);
			
			RewardedVideoHandler (2);


			
		}

	

	}


	//It incremnet the  Total EnemyKilled per game
	public void enemKilled()
	{
		counter = counter+1;
		EnemyKilled.text = counter.ToString();
	}

	IEnumerator Enterpassword()
	{

		// WaitForSeconds runs on scaled time, so this delay stalls while timeScale is 0 and
		// resumes after resume() or crossAd().
		yield return new WaitForSeconds (2f);
		map.SetActive (false);
		Gameplay.SetActive (false);
		passwordPannel.SetActive (true);
		Debug.Log ("Enter password");

	}



	IEnumerator youWin()
	{
		yield return new WaitForSeconds (2f);
		AdsManager.Instance.ShowAdmobAndUnity ();

		// The game is frozen only after the 2 second wait; freezing first would stop the wait from
		// ever ending.
		Time.timeScale =0;
		map.SetActive (false);
		Gameplay.SetActive (false);
		winPannel.SetActive (true);
	}

	IEnumerator youloose()
	{
		yield return new WaitForSeconds (2f);
		AdsManager.Instance.ShowAdmobAndUnity ();

		Time.timeScale =0;
		map.SetActive (false);
		Gameplay.SetActive (false);
		loosePannel.SetActive (true);
		Debug.Log ("you looser");
	}
	IEnumerator pass()
	{
		yield return new WaitForSeconds (2f);

		map.SetActive (false);
		passwordTxt.SetActive (true);
		
	}

	//On Button PauseRelated
	// Use to get pause during the game 
	public void Pausebtn()
	{

		AdsManager.Instance.ShowUnityAddAndHeyzapp();

		// Coroutines waiting on WaitForSeconds stay suspended while paused.
		Time.timeScale =0;

		Gameplay.SetActive (false);
		map.SetActive (false);
		pausePannel.SetActive (true);

	}

	//On Button Cross
	// Use in run-Time for password input
	public void crossPassword()
	{

		passwordTxt.SetActive (false);
		cage.GetComponent<bl_MiniMapItem> ().enabled=true;
		map.SetActive (true);
		cage.SetActive (true);


	}


	//On Button Continue
	// Use for exit from pause pannel and continue game
	public void resume()
	{
		pausePannel.SetActive (false);	
		Gameplay.SetActive (true);
		map.SetActive (true);
		Time.timeScale =1;


		
	}

	//On Button Replay
	// Use either for  winning game or for  loosing game or in pause panel
	public void replay()
	{
		// Destroyed as in home and next: disabling EnvirementDont does not undo DontDestroyOnLoad.
		Destroy (env);

		// Reloads the current scene by build index.
		Application.LoadLevel (Application.loadedLevel);

	}


	//On Button Quit or Next while winning the game
	// Use to back to main menu
	public void home()
	{
		AdsManager.Instance.ShowInterstitial ();
		Destroy (env);
		Application.LoadLevel ("Main Menu");

	}
	//On Button Next while winning the game
	// Use to get next level
	public void next()
	{
		Destroy (env);
		PlayerPrefs.SetInt ("clear" ,1);
		// A level is unlocked only when the played scene is the next one. For example, with leval
		// 2, clearing scene 3 sets leval to 3, while replaying scene 2 changes nothing.
		if (Application.loadedLevel == (PlayerPrefs.GetInt ("leval") + 1)) {
			PlayerPrefs.SetInt ("leval" ,PlayerPrefs.GetInt ("leval")+ 1);
	
		}
		Application.LoadLevel ("Main Menu");
		
	
	}


	//On Button ShowPass
	// Use to show Password
	public void showp()
	{
	
		AdsManager.Instance.ShowInterstitial ();
		showPass.SetActive (true);

	}

	//On Button ShowAd
	// Use to show the GamePlay Ads
	public void showad()
	{	
	
		AdsManager.Instance.ShowGamePlayAd ();
	}


	//On Button Cross of the shoot barrels hint
	// Use to hide the hint and stop showing it again
	public void crosB()
	{
	
		shootBarrels.SetActive (false);
		shoot = false;
	}
     
    /// <summary>
	/// Shows the ad panel with the rewarded video button for Health or Bullet.
	/// </summary>
	///<param name="name">Name.</param>
 
	public void HealthAndBuullet(string name)
	{


		// The game pauses before name is checked; only "bullet" and "health" open the panel.
		Time.timeScale =0;
	
		if (name == "bullet") {
			adsPaannel.SetActive (true);
			txtAd.text = string.Empty;
			txtAd.text = "You are short of Bullets. Kill enemy and pick up their guns or Watch Video to Get Bullets.";
			bullet_count++;
			// Records which reward a watched video grants; crossAd clears it.
			btnName = "bullet";
			btnVideo.SetActive (true);

		}
		if (name == "health") {
			adsPaannel.SetActive (true);
			txtAd.text = string.Empty;
			txtAd.text = "Your Health is Getting Low. Cancel to Continue or Watch video to Regenerate Health.";
			health_count++;
			btnName = "health";
			btnVideo.SetActive (true);
		}



	}

	//On Button CrossAd
	// Use to cross Ad panel
	public void crossAd()
	{
		adsPaannel.SetActive (false);
		Time.timeScale =1;
		// With btnName empty, a reward arriving later grants nothing.
		btnName = string.Empty;
		
	}


	//On Button AdBtn
	// Use to Show rewarded Ads
	public void ShowAd()
	{

		AdsManager.Instance.ShowRewardedAd ();

	}

	//Call by GameManger for rewarded Ads
	private void RewardedVideoHandler(int index)
	{
		
		if (index == 1) {
			if (btnName == "health") {

				txtAd.text = "Video is Watched Successfully! Health is Regenerated!";
				// Adds 100 hit points, or 20 bullets below. Hiding the button allows only one
				// reward per panel opening.
				FPSPlayer.instance.hitPoints = FPSPlayer.instance.hitPoints + 100;
				btnVideo.SetActive (false);}
			if (btnName == "bullet") {

				txtAd.text = "Video is Watched Successfully! Bullets are Rewarded!";
				WeaponBehavior.instance.bulletsLeft = WeaponBehavior.instance.bulletsLeft + 20;
				btnVideo.SetActive (false);}

		}

		if (index == 2) {
		txtAd.text = "Sorry No Video Available due to Poor Internet Connection. Try Again Later!";
				btnVideo.SetActive (false);
		}
		
	}




}
