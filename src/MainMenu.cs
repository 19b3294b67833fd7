/*
 * Drives the main menu screen. Update counts a ten-second timer down and, from its value, raises
 * the green, blue or black flag that OnGUI uses to tint a background GUITexture; the timer
 * restarts at 10 after it passes zero. OnGUI eases several offset fields toward rest so the title
 * and buttons slide in. It then draws the settings dialog, the quit dialog or the main buttons,
 * returning early from either dialog. Music and sound choices are stored in PlayerPrefs as the
 * strings "True" and "False", and both write the single global AudioListener.volume.
 */
using UnityEngine;


public class MainMenu : MonoBehaviour {
		
		
		public AudioSource music;//for background music
		
		private AdmobVNTIS bannerAd;
		
		public Texture sound;//for sound icon Texture on
		public Texture music1;//for music icon Texture on
		public Texture TextureButton;//for music Texture button
		public Texture TextureButton1;//for sound Texture button 
		public Texture debutton;//for sound icon Texture off
		public Texture demusic;//for music icon Texture off
		public GUISkin guiSkin;
		public Texture PlayIconTexture;
		public GUIStyle play;
		public Texture settings; //for setting img  
		public Texture closeBtn;  //for close setting dialog 
		public bool issetting;
		public Texture soundDialogue;	// to show music/sound buttons
		public Texture Name; //main game name

		public Texture BackgroundTexture; //game bg
		public Texture texQuit;	//for game quite dialog bg
		public Texture texNo;	//to confirm from user
		public Texture texYes;	//to confirm from user
		public Texture helpimage;	//help screen
		public bool help;
		
		
		// uptime
		public GameObject menu;
	
		private int minutes;
		private int seconds;
		private int fraction;
		/// <summary>
		/// Static, so its countdown position carries across scene loads until Start sets it back to
		/// 10.
		/// </summary>
		public static float myTimer;
		private bool isInMyTimer;
		public string textTime;
		
		
		//	main background fade: black, blue, green
		public bool t1;
	    public bool t2;
		public bool t3;
		public bool t4;
		public Texture tex1;
		public Texture tex2;
		public Texture tex3;
		public Texture tex4;
		public bool green;
		public bool blue;
		public bool black;
		public GUITexture guiTexture;
		
		
		//play button
		public bool mc1;
		
		public float fadeSpeed = 0.5f;
		private bool onOff=true;
		private bool OnOff=true;
		/// <summary>
		/// Vertical position of the title as a fraction of screen height. It starts at 1.2, below
		/// the visible area, and OnGUI moves it up to 0.5.
		/// </summary>
		public float neechay_ao = 1.2f;
		public float bg_move = -.2f;
		public float movetexture = .2f;
		public float movete = -.2f;
		public float moveup = .2f;
		public float size = 0.3f;
		
		
	void Awake() {

		// Button fields start on the "on" icons. OnGUI itself picks on or off icons from the saved
		// settings.
		TextureButton = sound;
		TextureButton1 = music1;
	}
	
	/// <summary>
	/// Escape in OnGUI sets it, and the quit dialog's second button clears it. While it is true,
	/// only the quit dialog is drawn.
	/// </summary>
	public static bool isQuit =false;
	
	void FadeToBlue () {
		}
		
	void FadeToGreen () {
	}
		
	void FadeToBlack () {
	}
		
	void Start () {
			minutes = 0;
			seconds = 0;
			fraction = 0;
			myTimer = 10f;
			// Requires a scene object with this exact name carrying the AdmobVNTIS component. The
			// banner is shown at the end of Start.
			GameObject adObject = GameObject.Find("AdmobVNTISObject");
			bannerAd = (AdmobVNTIS)adObject.GetComponent("AdmobVNTIS");

			
		 // Missing or unknown values are normalised to "True" and saved. Either setting stored as
		 // "False" mutes the listener. The "True" branches never raise the volume, so music off
		 // with sound on still starts muted.
		 if (PlayerPrefs.GetString("MusicOn")=="False")
		{
		    		PlayerPrefs.SetString("MusicOn","False");//music off
				AudioListener.volume = 0;
				PlayerPrefs.Save();
		}
         else
		{
		    		PlayerPrefs.SetString("MusicOn","True");//music True        
		    	PlayerPrefs.Save();

         }  
		 if (PlayerPrefs.GetString("SoundOn")=="False")
		{
		    		PlayerPrefs.SetString("SoundOn","False");//soundon off
				AudioListener.volume = 0;
				PlayerPrefs.Save();
		}
         else
		{
		    		PlayerPrefs.SetString("SoundOn","True");//soundon on        
		    	PlayerPrefs.Save();
         }  
			
		bannerAd.showBanner();
			
		}
	
		void Update () 
		{
			// time update;
		
			myTimer -= Time.deltaTime;
			
			if (myTimer > 0) 
			{
				isInMyTimer = true;
				// The cast binds to myTimer before the division, so 7.25 seconds gives minutes 0,
				// seconds 7 and fraction 25.
				minutes = (int)myTimer / 60;
				seconds = (int)myTimer % 60;
				fraction = (int)(myTimer * 100) % 100;
			}
			
			
			
			// fade loop
			
			if  (myTimer <= 10)
				t1=true;
				
			// Later checks win within one frame, because each threshold clears the previous
			// colour. At 5 seconds green is set and then cleared by the blue check, and at 3
			// seconds only black remains.
			if (myTimer < 8) 
			{		
				green = true;t1=false;
			}
			
			if (myTimer <= 6)
			{
				blue= true;	green=false;			
			}
			
			
			if (myTimer <= 4) 
			{			
				black= true;	blue=false;	
			}
			
		
			// After zero the cycle restarts from 10 with black cleared. No colour flag is set
			// again until the timer drops below 8.
			if  (myTimer < 0)
			{
				myTimer = 10f;	black=false;
			}

		}
		
		void OnGUI () {
		// The Lerp factor grows with total time and Lerp clamps it at 1. From 10 seconds of fixed
		// time on, the title sits exactly at 0.5.
		neechay_ao= Mathf.Lerp(neechay_ao,0.5f,0.1f*Time.fixedTime);
		// These offsets ease toward zero and slide the buttons into their resting places.
		bg_move = Mathf.Lerp(bg_move,0f, 0.5f*Time.fixedDeltaTime);
		// With the usual 0.02 fixed step, each call closes 1% of the remaining gap. OnGUI can run
		// several times per frame, so the slide speed follows the event count.
		movetexture = Mathf.Lerp(movetexture,0f, 0.5f*Time.fixedDeltaTime);
		movete = Mathf.Lerp(movete,0f, 0.5f*Time.fixedDeltaTime);
		moveup = Mathf.Lerp(movete,0f, 0.5f*Time.fixedDeltaTime);

		size = Mathf.Lerp(size,0.8f, 0.5f*Time.fixedDeltaTime);
			GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), BackgroundTexture);
			
			// bg fade animation
	
			if (t1)
			{
				// While t1 is set, from 10 down to 8 seconds, this stretches the tinted GUITexture
				// over the whole screen.
				guiTexture.pixelInset = new Rect (0,0, Screen.width,Screen.height);
			}
		
			if (green)
			{
				// Each colour flag nudges the tint toward its target by fadeSpeed × frame time. At
				// 0.5 and 60 fps that is under 1% per call.
				guiTexture.color = Color.Lerp (guiTexture.color, Color.green, fadeSpeed * Time.deltaTime);		
			}
		
			if (blue)
			{
				guiTexture.color = Color.Lerp (guiTexture.color, Color.blue, fadeSpeed * Time.deltaTime);
			}
			
			if (black)
			{
				guiTexture.color = Color.Lerp (guiTexture.color, Color.grey, fadeSpeed * Time.deltaTime);
			}
			
			// bg fade animation ended		
					    	
	        GUI.skin = guiSkin;
			
			
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				isQuit=true;
			}
		 if(!isQuit)
		 {	
             // The settings dialog ends in a return, so the main buttons are not drawn or
             // clickable while it is open.
             if (issetting) 
				{
					
					if(Input.GetKeyDown(KeyCode.Escape))
					{
						issetting = false;
					}
					GUI.DrawTexture(new Rect((Screen.width*0.1f),(Screen.height*0.1f +(Screen.height*bg_move)),(Screen.width*size),(Screen.height*size)),soundDialogue);	// to show music/sound buttons         		    		       		    		                  	    	  
						
                	// Shows the on icon while MusicOn is "True" and the off icon otherwise. A
                	// press flips the saved string and sets the volume to match at once.
                	if (PlayerPrefs.GetString("MusicOn")=="True")
			        { 
			        			if(GUI.Button (new Rect((Screen.width*0.40f) + (Screen.width*movetexture), (Screen.height*0.3f), (Screen.width*0.2f),(Screen.height*0.2f)), music1))
			        			{
				            		PlayerPrefs.SetString("MusicOn","False");
									AudioListener.volume = 0;
									PlayerPrefs.Save();
						    	}
			        }
			       else 
			        {
                			if (GUI.Button (new Rect((Screen.width*0.40f) + (Screen.width*movetexture), (Screen.height*0.3f), (Screen.width*0.2f),(Screen.height*0.2f)), demusic))
				            { 
				            	PlayerPrefs.SetString("MusicOn","True");
								AudioListener.volume = 1;
								PlayerPrefs.Save();
			        	 	}
			        }
			        
			        
			        if (PlayerPrefs.GetString("SoundOn")=="True")
			        { 
			        			if(GUI.Button (new Rect((Screen.width*0.40f) + (Screen.width*movete), (Screen.height*0.6f), (Screen.width*0.2f),(Screen.height*0.2f)), sound))
			        			{
				            		PlayerPrefs.SetString("SoundOn","False");
									AudioListener.volume = 0; 
									PlayerPrefs.Save();
				    			}
			        }
			       else 
			        {
                			if (GUI.Button (new Rect((Screen.width*0.40f) + (Screen.width*movete), (Screen.height*0.6f), (Screen.width*0.2f),(Screen.height*0.2f)), debutton))
				            { 
				            	PlayerPrefs.SetString("SoundOn","True");
								AudioListener.volume = 1; 
								PlayerPrefs.Save();
			        	 	}
			        }
					// Assigning play changes guiSkin's default button style, so the close button
					// below is drawn with it too.
					GUI.skin.button = play;
					GUILayout.Button(PlayIconTexture);
				
					if(GUI.Button (new Rect((Screen.width*0.865f), (Screen.height*0.11f),(Screen.width*0.06f),(Screen.height*0.05f)), closeBtn))
					{
						issetting = false;      
		            } 
					return;
				}

				if(GUI.Button (new Rect((Screen.width*0.50f) + (Screen.width*movetexture), (Screen.height*0.83f),(Screen.width*0.25f),(Screen.height*0.175f)), string.Empty, guiSkin.customStyles[8]))
				{
					issetting = true;
				}
			GUI.skin.button = play;
			GUILayout.Button(PlayIconTexture);

				
			
			GUI.DrawTexture (new Rect(Screen.width*0.35f, Screen.height*neechay_ao,(Screen.width*0.40f),(Screen.height*0.2f)),Name);
			
		    // Play loads scene index 1 and starts the small inverted activity indicator through
		    // Load.
		    if(GUI.Button (new Rect((Screen.width*0.75f),  (Screen.height*0.83f+(Screen.height*bg_move)),  (Screen.width*0.25f), Screen.height*0.175f), string.Empty, guiSkin.customStyles[1])){
				    mc1 = true;
					Application.LoadLevel(1);
					Load();
		    }		
		    if(GUI.Button (new Rect((Screen.width*0.25f) + (Screen.width*movete), (Screen.height*0.83f),(Screen.width*0.25f),(Screen.height*0.175f)), string.Empty, guiSkin.customStyles[4]))
			{
				// Skipped in the Windows editor; on every other platform both branches open the
				// same store page.
				if(Application.platform != RuntimePlatform.WindowsEditor)
				{
					if(Application.platform == RuntimePlatform.IPhonePlayer)
						Application.OpenURL("https://play.google.com/store/apps/developer?id=QualeTec%20Studios&hl=en");
					else 
						Application.OpenURL("https://play.google.com/store/apps/developer?id=QualeTec%20Studios&hl=en");
				}
			}
			// Opens a share link for the game's store listing in the browser.
			if(GUI.Button (new Rect((0), (Screen.height*0.83f +(Screen.height*bg_move)),  (Screen.width*0.25f), Screen.height*0.175f), string.Empty, guiSkin.customStyles[3]))
			{
					Application.OpenURL("http://www.facebook.com/sharer.php?u='https://play.google.com/store/apps/details?id=com.qualetec.crocodile.sniper.hunter");
			}
			
			
			
			// Help stands just above share, in the same column.
			if(GUI.Button (new Rect((0), (Screen.height*0.655f +(Screen.height*bg_move)),  (Screen.width*0.25f), Screen.height*0.175f), string.Empty, guiSkin.customStyles[7]))
			{help = true;
				
			}
				
		     	
				// The help image is drawn over the buttons and stays until any key or button is
				// held.
				if (help)
				{
						GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),helpimage);
				
					if (Input.anyKey)
					{
						help=false;
					}
				}
			}
		
			// The first button quits the application and the second closes the dialog. The early
			// return skips the timer text below.
			if (isQuit)
			{
				
				GUI.DrawTexture(new Rect((Screen.width*0.1f),(Screen.height*0.1f +(Screen.height*bg_move)),(Screen.width*size),(Screen.height*size)),texQuit);
					
				if(GUI.Button (new Rect((Screen.width*0.40f) + (Screen.width*movetexture),(Screen.height*0.3f) ,(Screen.width*0.2f), (Screen.height*0.2f)), string.Empty, guiSkin.customStyles[0]))
				{
					Application.Quit();
				}
		
		    	
		    	if(GUI.Button (new Rect((Screen.width*0.40f) + (Screen.width*movete),(Screen.height*0.6f) ,(Screen.width*0.2f), (Screen.height*0.2f)), string.Empty, guiSkin.customStyles[2]))
		    	{
		    			isQuit=false;
			    }
			    print ("Yes button clicked");
			    GUI.skin.button = play;
			    GUILayout.Button(PlayIconTexture);
				return;
			}	
			
			
			
	
			if (isInMyTimer)
			{
				// Two-digit fields turn 0, 7 and 25 into "00:07:25". isInMyTimer is set on the
				// first positive timer value and never cleared here.
				textTime = string.Format("{0:00}:{1:00}:{2:00}",  minutes, seconds, fraction);
			}
			
		}


	// Load Loading Image
	void Load()	
	{
		// Starts the device activity indicator so it shows while scene 1 loads.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
        Handheld.StartActivityIndicator();
	}
}
