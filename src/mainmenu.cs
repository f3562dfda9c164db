using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class mainmenu : MonoBehaviour
{
	//activty window
	public Canvas exitwind, ratewind;
	public Button playbtn, morebtn, ratebtn, exitbtn;
	public Button volumeBtnon, volumeBtnoff;
	public GameObject volumeBtnon1, volumeBtnoff1;

	public allAds AlladsObj;

	public AudioClip sound_touch;

	private AudioSource audio;     // AudioSource

	AudioClip defaultClip;     // default audio clip

	void Start()
	{
		// an allAds object must already be in the scene, or the next line fails
		AlladsObj = (allAds)FindObjectOfType (typeof(allAds));
		AlladsObj.showAllAds ("loading");
		exitwind = exitwind.GetComponent<Canvas> (); 
		ratewind = ratewind.GetComponent<Canvas> (); 

		Screen.orientation = ScreenOrientation.LandscapeLeft; 
		Time.timeScale = 1;

		audio=GetComponent<AudioSource>();
		audio.volume=1;	
		defaultClip = audio.clip;
		volumeBtnon = volumeBtnon.GetComponent<Button>();
		volumeBtnoff = volumeBtnoff.GetComponent<Button>();
		volumeBtnoff.enabled = false;
		volumeBtnoff1.SetActive (false);
		playbtn= playbtn.GetComponent<Button> ();
		morebtn= morebtn.GetComponent<Button> ();
		ratebtn= ratebtn.GetComponent<Button> ();
		exitbtn= exitbtn.GetComponent<Button> ();

		//as intial activty off

		exitwind.enabled = false;
		ratewind.enabled = false;

		// score and ad flag are reset every time the menu starts, then written to disk
		PlayerPrefs.SetInt ("Score", 0);
		PlayerPrefs.SetInt("ads", 1);
		PlayerPrefs.Save();



	}
	public void OnPlay()
	{
		// plays the click on a temporary source, separate from this object's audio source
		AudioSource.PlayClipAtPoint(sound_touch,transform.position);
	}

	//if we press voloume btn
	public void triggerAudio()
	{
		OnPlay();
		// muting only happens when sound is on, so a second press while muted just plays the click
		if (AudioListener.volume > 0)
		{
			AudioListener.volume = 0;
			volumeBtnoff.enabled=true;
			volumeBtnon.enabled=false;
			volumeBtnoff1.SetActive (true);
			volumeBtnon1.SetActive (false);
		}

}
	//if we press volume btn
	public void triggerAudio1()
	{
		OnPlay();
		AudioListener.volume = 1;
		volumeBtnoff1.SetActive (false);
		volumeBtnon.enabled=true;
		volumeBtnoff.enabled=false;
		volumeBtnon1.SetActive (true);
	}

	//if we press on play button  and play game
	public void play()
    {
		OnPlay();
		Application.LoadLevel ("Inapp");
        }



	//rate us window
	public void ratewind1()
    {
		OnPlay();
		ratewind.enabled = true;
		// main buttons are disabled so they can't be pressed behind the window
		playbtn.enabled = false;
		exitbtn.enabled = false;
		ratebtn.enabled = false;
		morebtn.enabled = false;
	}

	//redirect on play store for rate us
	public void rateUrl()
    {
		OnPlay();
		Application.OpenURL ("market://details?id="+allAds.PACKAGE_NAME);
    }

	public void moregames()
	{
		OnPlay();
		Application.OpenURL ("market://details?id="+allAds.MORE_APPS_URL);
	}


	//exit sub win
	public void exit()
    {
		OnPlay();
		// time stays frozen while the quit window is up; Start sets it back to 1 because the time
		// scale carries over between scenes
		Time.timeScale = 0f;
		exitwind.enabled = true;
		playbtn.enabled = false;
		exitbtn.enabled = false;
		ratebtn.enabled = false;
		morebtn.enabled = false;
	}
	//if "yes" pressed close app
	public void yespressed()
    {
		OnPlay();
		Application.Quit ();
    }
	//fbLink
	public void fbLink()
    {
		OnPlay();
		UnityEngine.Application.OpenURL("https://www.facebook.com/lorletor");
    }
	//if "no" pressed close sub window
	public void Nopressed()
    {
		OnPlay();
		Time.timeScale = 1f;
		exitwind.enabled = false;
		playbtn.enabled = true;
		exitbtn.enabled = true;
		ratebtn.enabled = true;
		morebtn.enabled = true;
    }

	//reload main menu
	public void back()
    {
		OnPlay();
		Application.LoadLevel ("mainMenu");
    }

	//if above window appear, and dont want to rate us they pressed on later
	public void later()
    {
		OnPlay();
		ratewind.enabled = false;
		// choosing later moves on to the quit window
		exitwind.enabled = true;
	}

	void Update()
	{

		// while escape is held, and on the frame it is let go, the rate window is shown and the main
		// buttons are locked; letting it go also opens the quit window
		if (Input.GetKey(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Escape))

		{

			if (Input.GetKeyUp(KeyCode.Escape))
			{
				exit();
			}

			ratewind.enabled = true;
			playbtn.enabled = false;
			exitbtn.enabled = false;
			ratebtn.enabled = false;
			morebtn.enabled = false;


		}
	}
}
