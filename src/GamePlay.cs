/*
 * Runs the in-level interface of a sniper game. Each OnGUI pass draws the HUD, the pause dialog or
 * the death results screen, chosen by the shared static flags isPause and playerHealth. Other
 * scripts read and write these statics, such as score, playerHealth and the radar and crosshair
 * flags. Because statics outlive Application.LoadLevel, Start puts them back to their starting
 * values on every level load. Pausing disables the three player control components and sets
 * Time.timeScale to 0, while restart and home reload a scene. An interstitial ad component found
 * by name in Start is shown on pause and once on death.
 */
using UnityEngine;
using System.Collections;

public class GamePlay : MonoBehaviour {

	private AdmobVNTIS_Interstitial interstitialAd;

	public Texture blood;   // blood overlay
	public GUISkin skin;
  public static bool isGamePaused=false;													// pause flag
	public Texture scoreback; 
	public Texture bestcoreback; 
	public static int score=0;
    int bestScore;	
	public static bool isPause=false;
    public static bool isHideCrossOver = false;
    
    
    public GUISkin guiSkin;
    public Texture texPause;
    public Texture clockBG;

    private Texture texScore;
    private Texture texBest;
    public Texture clockFG;

    public Texture gameOverTexture;
    
	public Texture gamePause;
	
    public Texture shootTex;
	public Texture zoomTex;
	public static bool isSnipper;
	private int timeReload = 0;
    public static bool isReadarShow;
    public static bool  isTextureFireZoom=false;


    float clockFGMaxWidth;
    float currentHealth;
    float btnHealthX;
    float btnHealthY;
    float btnHealthWidth;
    float btnHealthHeight;
	float newBarWidth;
    /// <summary>
    /// Captured once when the component is created, so the layout keeps the screen size from that
    /// moment. Most HUD sizes below are fractions of the height SH, so they scale with the screen.
    /// </summary>
    float SW = Screen.width;
	float SH = Screen.height;

	
	
	public static bool levelClearEscPressed=false;
	public static bool help = false;
	/// <summary>
	/// Health runs from 0 to 1000. DrawHealthBar divides by 1000 to get the fill fraction, and any
	/// value at or below 0 switches OnGUI to the results screen.
	/// </summary>
	public static float playerHealth=1000;
	public static bool isGameOver=true;
	
	public FPSController fpsController;
	public FPSInputController fpsInputController;
	public GunHanddle gunHandle;
	private GunHanddle gunHanddle;
	public static bool isRedarShowing = false;
	
	/// <summary>
	/// Gates the death interstitial. Within this class it only ever goes from true to false, so the
	/// ad shows once per instance of this component.
	/// </summary>
	public bool isDeathAds=true;
	
	public bool pause_Ad;
	
	public Texture description;
	public static bool mission_failed;
	public GameObject view_camera;
	public GameObject player;
	public Texture mission;
	public Texture mission_complete;
	public Texture results;
	public float bg_move = -.2f;
	public float movetexture = .2f;
	public float movete = -.2f;
	public float size = 0.1f;
	public float moveup = .2f;
	void Update(){
		
		// The pause button sets pause_Ad, and it is cleared on the next frame, so it stays true
		// for at most one frame.
		if(pause_Ad)
		{
			
			pause_Ad = false;
		}	
		
    }

   
void Start () {
	
		// Statics and the time scale survive a scene reload, so each level start resets them here,
		// with health back to the full 1000.
		Time.timeScale = 1;
		isRedarShowing = false;
		levelClearEscPressed  =false;
		mission_failed = false;
		score=0;
	
		loadResources();

		playerHealth=1000f;
		loadResources();

      currentHealth =  1000f;
    
      // Frame of the health bar is 0.6 SH wide and 0.1 SH tall, placed 0.6 SH from the left just
      // under the top edge. On a 720-pixel-high screen that is 432 by 72 pixels at x 432.
      btnHealthWidth = SH *0.6F; 
      btnHealthHeight = SH*0.1f;
        
        
        
        
      btnHealthX = SH*0.6F;
      btnHealthY = SH*0.005f;
      // A full fill keeps the same 0.065 SH margin inside both ends of the frame.
      clockFGMaxWidth = SH*0.47F;
      // Any stored value other than the exact string "False" counts as sound on, including a
      // missing key, and is written back as "True".
      if (PlayerPrefs.GetString("SoundOn")=="False")
  	  {
  		AudioListener.volume = 0;
  	  }
      else
  	  {
  	  PlayerPrefs.SetString("SoundOn","True");
  		AudioListener.volume = 1;
  	  }  
		isPause=false; 
		gunHanddle =GetComponent<GunHanddle>();
		// The scene must hold an object with this exact name carrying the AdmobVNTIS_Interstitial
		// component, or the ad calls in OnGUI have no target.
		GameObject interstitialObject = GameObject.Find("AdmobVNTISInterstitialObject");
		interstitialAd = (AdmobVNTIS_Interstitial)interstitialObject.GetComponent("AdmobVNTIS_Interstitial");
}

    void loadResources()
    {
    }


	
	
	/// <summary>
	/// Invoked one second after the death ad. It leaves isDeathAds false, so the ad is not repeated
	/// on later death frames.
	/// </summary>
	private void ShowAdds()
	{
		isDeathAds = false;
	}
    void delayIt()
    {
        // Ends the blood flash that OnGUI started, 0.3 seconds after the overlay is drawn.
        MarineTroopHitDownRun.isDrawBloodTexture1 = false;
    }
    void delayItfirst()
    {
    }
    void OnGUI()
    {

        // The flag lives on MarineTroopHitDownRun. The overlay is drawn on every pass until
        // delayIt clears it.
        if (MarineTroopHitDownRun.isDrawBloodTexture1 == true)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blood);
            Invoke("delayIt", .3f);
        }
        GUI.skin = guiSkin;
        // Font sizes follow screen width; a screen 1280 pixels wide gives 32 for style 2 and 128
        // for style 3.
        guiSkin.customStyles[2].fontSize = Screen.width / 40;
        guiSkin.customStyles[3].fontSize = Screen.width / 10;

        // At most one layer is drawn. The HUD shows while alive and unpaused, the dialog while
        // alive and paused, and the results screen when health is at or below 0 while unpaused.
        if(isPause == false && playerHealth>0)
        {

            GUI.depth = 0;
            DrawGamePlayGUI();
		  if (isTextureFireZoom==false)
		 {
      GUI.DrawTexture(new Rect(Screen.width - 200, Screen.height * 0.64f, 200f, 200f), shootTex);     //  shootTex
            GUI.DrawTexture(new Rect(Screen.width * 0.85f, Screen.height * 0.47f, Screen.width * 0.1f, Screen.height * 0.15f), zoomTex);       // zoomTex
		  }
        }
        if(isPause == true && playerHealth>0)
        {
            DrawPauseDialog();
        }
		
         guiSkin.customStyles[1].fontSize = Screen.width / 30;


        if (isPause == false)
        {
            if (playerHealth <= 0)
            {
			
			// Only on the first death pass is the interstitial shown and ShowAdds scheduled.
			if (isDeathAds)
			{
				interstitialAd.showInterstitial();
				isDeathAds=false;
				Invoke("ShowAdds",1);
			}
			
			
                    fpsController.enabled = false;
					fpsInputController.enabled = false;
					gunHandle.enabled = false;	
						print("Player Health Down");
						
						print("player score = ");
						print(score);
						print(PlayerPrefs.GetInt("bestscore"));
						
						
						// Ties also save, so an equal score rewrites the same best value.
						if ( score >= PlayerPrefs.GetInt("bestscore"))
						{
							bestScore = score;
							PlayerPrefs.SetInt("bestscore",bestScore);
							PlayerPrefs.Save();
						}
						
						mission_failed = true;
						
						
						// On each OnGUI call these offsets close a small part of the gap to their
						// targets. movetexture starts the results panel 0.2 screen widths right of
						// its place and slides it toward zero.
						bg_move = Mathf.Lerp(bg_move,0.2f, 0.5f*Time.fixedDeltaTime);
		movetexture = Mathf.Lerp(movetexture,0f, 0.5f*Time.fixedDeltaTime);
		movete = Mathf.Lerp(movete,0f, 0.5f*Time.fixedDeltaTime);
		moveup = Mathf.Lerp(movete,0f, 0.5f*Time.fixedDeltaTime);
		size = Mathf.Lerp(size,0.8f, 0.5f*Time.fixedDeltaTime);
						player.SetActive(false);
						GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height),mission);
						GUI.DrawTexture(new Rect (Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.35f,Screen.height*0.25f),mission_complete);
						GUI.Label(new Rect((Screen.width*0.23f), (Screen.height*0.35f), (Screen.width*0.2f), (Screen.height*0.2f)),"You can't hunt Crocodile",guiSkin.customStyles[7]);
						GUI.DrawTexture(new Rect (Screen.width*0.6f + (Screen.width*movetexture),Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.4f),results);
		GUI.Label(new Rect((Screen.width*0.63f) + (Screen.width*movetexture), (Screen.height*0.4f), (Screen.width*0.2f), (Screen.height*0.2f)),"Head Shot:   "+Hit_Body.head_shot,guiSkin.customStyles[7]);
		GUI.Label(new Rect((Screen.width*0.63f) + (Screen.width*movetexture), (Screen.height*0.45f), (Screen.width*0.8f), (Screen.height*0.8f)),"Body Shot:   "+Hit_Body.bodyshot,guiSkin.customStyles[7]);
		GUI.Label(new Rect((Screen.width*0.63f) + (Screen.width*movetexture), (Screen.height*0.5f), (Screen.width*0.8f), (Screen.height*0.8f)),"Kill:   "+TimerClass.died,guiSkin.customStyles[7]);
		// Retry reloads the current level. The counter resets below still run in this same call,
		// so the next run starts from zero kills and shots.
		if(GUI.Button (new Rect((Screen.width*0.575f),(Screen.height*0.83f),(Screen.width*0.25f),(Screen.height*0.175f)), string.Empty, guiSkin.customStyles[5]))
			{
				audio.enabled = true;
		mission_failed = false;
		player.SetActive(true);
		Application.LoadLevel (Application.loadedLevel);
		TimerClass.died = 0;
		Hit_Body.head_shot = 0;
		Hit_Body.bodyshot = 0;
			}
				// Home loads scene index 0, with the same counter resets.
				if(GUI.Button (new Rect((Screen.width*0.2f),(Screen.height*0.83f),(Screen.width*0.25f),(Screen.height*0.175f)), string.Empty, guiSkin.customStyles[6]))
			{
				audio.enabled = true;
		Application.LoadLevel(0);
		TimerClass.died = 0;
		Hit_Body.head_shot = 0;
		Hit_Body.bodyshot = 0;
			}

            }


            // Called on every unpaused pass, but it returns at once when health is at or below
            // zero.
            DrawHealthBar();


        }
      
    }








    void DrawHealthBar()
    {
        

        if (isPause == true || playerHealth <= 0)
		return;
		
        // Fill width scales with health: at 500 it is 0.47 SH × 500 / 1000 = 0.235 SH, half of a
        // full fill. The frame is drawn after the fill, so it lies on top.
        newBarWidth = clockFGMaxWidth * playerHealth / 1000f;
        GUI.DrawTexture(new Rect(SH * 0.665F, SH * 0.07f + SH * 0.04f * 0.15f, newBarWidth, btnHealthHeight - (btnHealthHeight*1.42f)), clockFG);
        GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);

    }

    /// <summary>
    /// Runs on each OnGUI pass while paused. It reapplies the frozen time scale, raises the radar
    /// flags, sizes the skin's horizontal slider to the health frame, and then draws the panel and
    /// three buttons.
    /// </summary>
    void DrawPauseDialog()
    {
        
		isGamePaused=true;
		Time.timeScale = 0f; 
		isRedarShowing = true;
		     isHideCrossOver = false;
			 isReadarShow=true;
        guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
        guiSkin.horizontalSlider.fixedHeight= btnHealthHeight;
        guiSkin.horizontalSliderThumb.fixedWidth= btnHealthWidth*0.1f;
        guiSkin.horizontalSliderThumb.fixedHeight= btnHealthHeight;
		GUI.DrawTexture(new Rect((Screen.width*0.1f), (Screen.height*0.1f), (Screen.width*0.7f),(Screen.height*0.7f)), gamePause);
		
		if(isPause)
		{
			Time.timeScale = 0f;
			
				if(GUI.Button (new Rect((Screen.width*0.35f),(Screen.height*0.25f),(Screen.width*0.2f),(Screen.height*0.15f)), string.Empty, guiSkin.customStyles[4]))
				{
					// Resume restores volume from the saved sound setting rather than forcing it
					// on. It then unfreezes time and re-enables the three control components.
					AudioListener.volume = PlayerPrefs.GetString("SoundOn")=="False" ? 0 : 1;
					isReadarShow=false;
					isGamePaused = false; 
					isPause = false;
					isRedarShowing = false;
					Time.timeScale = 1;
					fpsController.enabled = true;
					fpsInputController.enabled = true;
					gunHandle.enabled = true;
					
					isHideCrossOver = false;
				}
				// Restart reloads the current level. Load only starts the device activity
				// indicator during the load.
				if(GUI.Button (new Rect((Screen.width*0.35f),(Screen.height*0.425f),(Screen.width*0.2f),(Screen.height*0.15f)), string.Empty, guiSkin.customStyles[5]))
				{
					Time.timeScale = 1;

					AudioListener.volume = 1;
					isGamePaused = false;
					isRedarShowing = false;
					isReadarShow=false;
					
					StartCoroutine(Load());
					
					isPause = false;
					print("Restart");
					isHideCrossOver = false;
					Application.LoadLevel(Application.loadedLevel);
				}
				// Home loads scene 0. This rectangle uses SW and SH captured at creation instead
				// of the live screen size.
				if(GUI.Button (new Rect(SW*0.35F,SH*0.6F,SW*0.2f,SH*0.15f), string.Empty, guiSkin.customStyles[6]))
				{
					 isPause = false;
					 isReadarShow=false;
					 Time.timeScale = 1;
					 isRedarShowing = false;
					 isGamePaused = false;
					StartCoroutine(Load());
					 isHideCrossOver = false;
			         Application.LoadLevel(0);
				}

		}  // end of isPause
		
		
		// The best score is also saved while paused, so leaving through restart or home keeps a
		// new best.
		if(score >= PlayerPrefs.GetInt("bestscore")){
							bestScore = score;
							PlayerPrefs.SetInt("bestscore",bestScore);
							PlayerPrefs.Save();
			}
		
		
    }

	
    void DrawGamePlayGUI()
    {
        // Escape acts the same as the pause button. The return skips the slider for this pass.
        if(GUI.Button(new Rect(SH*0.01f, SH*0.03f,SW*0.08f,SH*0.1f), texPause,guiSkin.customStyles[0]) || Input.GetKeyDown(KeyCode.Escape))
		{
			pause_Ad = true;
            isPause = true;
			fpsController.enabled = false;
			fpsInputController.enabled = false;
			gunHandle.enabled = false;
            isHideCrossOver = true;
			interstitialAd.showInterstitial();
			return;
		}

        // The vertical slider runs from 3 at the top to 0 at the bottom and writes straight into
        // the static Gun.SliderValue.
        if (FPSInputController.slider == true )
       Gun.SliderValue = GUI.VerticalSlider (new Rect (Screen.width * 0.9f , Screen.height * 0.15f , Screen.width * 0.5f , Screen.height * 0.25f ), Gun.SliderValue, 3, 0);
		
    }
	
	

	 /// <summary>
	 /// Starts the large device activity indicator, then yields a zero-second wait once and ends.
	 /// </summary>
	 IEnumerator Load()	
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
		
		yield return new WaitForSeconds(0f);
	}
	
}
