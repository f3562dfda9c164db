/*
 * Runs one level of the bike game: it enables the chosen level and its parking goal, counts a
 * 180-second timer down each frame, and drives the success and fail endings. The bike's collision
 * script shares state with it through the life image, the score flag and the static timecheck
 * flag, and the timer only runs while timecheck is false. Public handlers pause, resume, restart
 * or leave the scene. Update shows one ad when the success or fail canvas first appears.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Gameplayer : MonoBehaviour {
	public GameObject[] bikes;
	public Transform[] bikes1;
	public GameObject[] levels;
	public Transform[] levelcompletepos;
	public Transform parking;
	public BikeCamera cam;

	public int argu;
	public Text timeMins,txtscore;
	public GameObject successCanvas,failed,paused;
	public Text successScore;

	public Text failTextTotalScore, successTotalScore;
	int totalscore;
	public float waitTime=30;
	public int arrow=1;
	public Image life;
	public GameObject particle;
	public bool completed;

	/// <summary>
	/// Static, so its value survives scene reloads; Start clears it so a restarted level counts
	/// down again.
	/// </summary>
	public static bool timecheck=false;
	public float MyTimer;
	float TimeInSeconds;
	public int c=0;
	public bool score= false;
	public allAds AlladsObj;
	/// <summary>
	/// One flag serves both endings, so only the first of the two canvases to appear triggers an
	/// ad.
	/// </summary>
	public bool AdsTrig= false;
	public GameObject endpark;
	public Image full;
	public int f=0;
	public GameObject parking1;
	public AudioClip sound_touch;
	public Transform[] bikeposition;

	// Use this for initialization
	void Start () {

		AlladsObj = FindObjectOfType (typeof(allAds)) as allAds;

		timecheck=false;
		Time.timeScale=1;
		MyTimer=180;
		totalscore =PlayerPrefs.GetInt("Totalscore");
		txtscore.text=(totalscore).ToString();

		life =life.GetComponent<Image>();
		full = full.GetComponent<Image>();


		endpark.SetActive(false);
		argu = PlayerPrefs.GetInt ("CurrentLevel");
		// Levels are numbered from 1, so level n enables element n-1; a missing CurrentLevel key
		// gives 0 and an index of -1, which throws.
		levels [argu-1].SetActive (true);


		
		parking.transform.position = levelcompletepos[argu-1].transform.position;
		cam.target= bikes [inappurchase.count].transform;
	}
	
	// Update is called once per frame
	void Update () {
			
		if(successCanvas.activeSelf && AdsTrig==false)
		{
			AlladsObj.showAllAds ("success");
			AdsTrig=true;
		}

		if(failed.activeSelf && AdsTrig==false)
		{
			AlladsObj.showAllAds ("fail");
			AdsTrig=true;
		}
			if (timecheck == false) {
				SetTime ();

			}
		if(score==true && full.fillAmount>=0)
		{
			// Once parking is confirmed, the full bar grows by 0.05 per frame. Image clamps
			// fillAmount to 1, so from empty it reaches exactly 1 after about 20 frames, and the
			// success ending starts once because score is cleared here.
			if(full.fillAmount==1)
			{
				endpark.SetActive(false);
				parking1.SetActive(false);
				StartCoroutine(success());
				arrow=2;
				score=false;
			}
			if(full.fillAmount<1)
			{
				full.fillAmount+=0.05f;
			}
		}

		// Read again every frame so the labels show the bonus that success writes to PlayerPrefs.
		totalscore =PlayerPrefs.GetInt("Totalscore");
		txtscore.text=(totalscore).ToString();


			successTotalScore.text=(totalscore).ToString();
			failTextTotalScore.text=(totalscore).ToString();


	}

	public void OnPlay(){
			AudioSource.PlayClipAtPoint (sound_touch, transform.position);
		}

	private void MarkLevelCompleted()
	{
		
		LevelManger.ins.LevelCompleted (3);
		
		Application.LoadLevel ("LevelSelection");
		
	}

	public IEnumerator success(){
		Instantiate(particle,bikeposition[inappurchase.count].position,bikeposition[inappurchase.count].rotation);
		yield return new WaitForSeconds(1.5f);
		int scr=PlayerPrefs.GetInt("Totalscore");
		// MyTimer is read 1.5 seconds after parking, while it is still counting down. For example,
		// 121.3 seconds left adds 1100; a timer of exactly 0 matches no band and adds nothing.
		if(MyTimer>=150 && MyTimer<200)
		{
			PlayerPrefs.SetInt("Totalscore",scr+1200);
		}
		if(MyTimer>=100 && MyTimer<150)
		{
			PlayerPrefs.SetInt("Totalscore",scr+1100);
		}
		if(MyTimer>=50 && MyTimer<100)
		{
			PlayerPrefs.SetInt("Totalscore",scr+1000);
		}
		if(MyTimer>=25 && MyTimer<50)
		{
			PlayerPrefs.SetInt("Totalscore",scr+900);
		}
		if(MyTimer>0 && MyTimer<25)
		{
			PlayerPrefs.SetInt("Totalscore",scr+850);
		}
		successCanvas.SetActive (true);
		yield return new WaitForSeconds(1f);
		
		bikes [inappurchase.count].GetComponent <BikeControl> ().activeControl = false;
		bikes [inappurchase.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		timecheck = true;
	}

	public void RestLevel(){
		OnPlay ();
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void Resume(){
		OnPlay ();
		bikes [inappurchase.count].GetComponent <BikeControl> ().activeControl = true;
		bikes [inappurchase.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		paused.SetActive (false);
		timecheck = false;
		
		
	}
	public void pause(){
		OnPlay ();
		paused.SetActive (true);
		StartCoroutine(paused1());
		bikes [inappurchase.count].GetComponent <BikeControl> ().activeControl = false;
		bikes [inappurchase.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		
	}
	IEnumerator paused1(){
		yield return new WaitForSeconds(0.1f);
		timecheck = true;
		
	}
	public void mainmenu(){
		OnPlay ();
		Application.LoadLevel ("mainmenu");
	}
	public void rateus(){
		OnPlay ();
		Application.OpenURL ("market://details?id="+allAds.PACKAGE_NAME);
	}
	public void SetTime()
	{
		if(MyTimer>0)
		{
			MyTimer-=Time.deltaTime;
			timeMins.text=Mathf.FloorToInt(MyTimer).ToString();
			
		}
		// Below 1 second the display already shows 0, so the timer is pinned to 0 and the fail
		// ending begins.
		if (MyTimer < 1) {
			MyTimer = 0;
			StartCoroutine(failed1());

		}
	}

	IEnumerator failed1()
	{
		yield return new WaitForSeconds (.5f);
		failed.SetActive (true);
		yield return new WaitForSeconds (.5f);
		bikes [inappurchase.count].GetComponent <BikeControl> ().activeControl = false;
		bikes [inappurchase.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		timecheck = true;
	}
	

	
	public void NextLevel(){
		OnPlay ();
		MarkLevelCompleted ();
		Application.LoadLevel ("LevelSelection");
	}	
}
