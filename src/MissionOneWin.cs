/*
 * Watches the count of objects tagged Enemy. Once none remain, it hides the player and, about two
 * seconds later, draws the mission-complete screen with the shot counters. The screen shows an
 * interstitial ad once per scene load and offers retry, main-menu and next-level buttons, each of
 * which zeroes the shared counters in Hit_Body and TimerClass.
 */
using UnityEngine;




public class MissionOneWin : MonoBehaviour {
		
	private AdmobVNTIS_Interstitial interstitial;	
		
	public GameObject[] enemies;
	public GameObject player;
	public int enemiesLeft;
	public bool missioncomplete;
	public GUISkin guiskin;
	public Texture mission;
	public Texture mission_complete;
	public Texture results;
	public bool complete;
	public float bg_move = -0.4f;
	public float movetexture = 1.5f;
	public float movete = -0.2f;
	public float moveup = 0.2f;
	public float size = 0.1f;
	
	
	
	// Use this for initialization
		void Start () {
				
				
				// Requires an active scene object with exactly this name carrying the interstitial
				// component; otherwise GameObject.Find returns null and the GetComponent call
				// throws.
				interstitial = (AdmobVNTIS_Interstitial) GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
				
			
				 enemies = GameObject.FindGameObjectsWithTag("Enemy");
				enemiesLeft = enemies.Length;
				
				// complete guards the ad so showInterstitial is called only on the first
				// complete-screen draw.
				complete = true;
		
		}
		
		// Update is called once per frame
		void Update () {
			// The count is refreshed every frame; a scene that starts with no tagged enemies
			// counts as won at once.
			enemies = GameObject.FindGameObjectsWithTag("Enemy");
				enemiesLeft = enemies.Length;
			
		}

		void delay(){
			missioncomplete = true;
		}
		void OnGUI ()
		{
				
				if (enemiesLeft == 0) {
						player.SetActive (false);
						// Every OnGUI call while the count is zero schedules another delay, so
						// missioncomplete turns true about two seconds after the last enemy goes.
						Invoke("delay",2);
				}
				
				// Each call eases these values a fixed fraction toward their targets; movetexture
				// drives the results card sliding in from the right.
				bg_move = Mathf.Lerp(bg_move, 0.2f, (0.5f * Time.fixedDeltaTime));
				movetexture = Mathf.Lerp (movetexture, 0f, (0.5f * Time.fixedDeltaTime));	
				movete = Mathf.Lerp(movete,0f,(0.5f * Time.fixedDeltaTime));
				moveup = Mathf.Lerp(movete,0f,(0.5f * Time.fixedDeltaTime));	
				size = Mathf.Lerp(size, 0.8f, (0.5f * Time.fixedDeltaTime));		
						
				
						
						if (missioncomplete) {
								
								
			
								GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), mission);
								if(complete){
									
									interstitial.showInterstitial ();
									complete = false;
									
								}
								
								GUI.DrawTexture (new Rect ((Screen.width * 0.2f), Screen.height * 0.2f, Screen.width * 0.35f, Screen.height * 0.25f), mission_complete);
								GUI.Label (new Rect ((Screen.width * 0.23f), Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.2f), "You hunt Crocodile Sucessfully ", guiskin.customStyles [7]);						
								GUI.DrawTexture (new Rect ((Screen.width * 0.6f) + (Screen.width * movetexture), Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.4f), results);
								GUI.Label (new Rect (((Screen.width * 0.63f) + (Screen.width * movetexture)), Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), "Head Shot:   " + Hit_Body.head_shot, guiskin.customStyles [7]);
								GUI.Label (new Rect (((Screen.width * 0.63f) + (Screen.width * movetexture)), Screen.height * 0.45f, Screen.width * 0.8f, Screen.height * 0.8f), "Body Shot:   " + Hit_Body.bodyshot, guiskin.customStyles [7]);
								if (GUI.Button (new Rect (Screen.width * 0.375f, Screen.height * 0.83f, Screen.width * 0.25f, Screen.height * 0.175f), string.Empty, guiskin.customStyles [5])) {
										TimerClass.died =0;
										Hit_Body.head_shot =0;
										Hit_Body.bodyshot = 0;
										audio.enabled = true;
										missioncomplete = false;
										Application.LoadLevel (Application.loadedLevel);
								}
								if (GUI.Button (new Rect (0, Screen.height * 0.83f, Screen.width * 0.25f, Screen.height * 0.175f), string.Empty, guiskin.customStyles [6])) {
										// Only this button resets Time.timeScale to 1 before going
										// to scene 0.
										Time.timeScale = 1;
										audio.enabled = true;
										Application.LoadLevel (0);
										TimerClass.died = 0;
										Hit_Body.head_shot = 0;
										Hit_Body.bodyshot = 0;
								}
								if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.83f, Screen.width * 0.25f, Screen.height * 0.175f), string.Empty, guiskin.customStyles [2])) {
									
										// Loads the next build index, so the scene after this one
										// must be in the build settings.
										Application.LoadLevel (Application.loadedLevel+1);
										TimerClass.died = 0;
										Hit_Body.head_shot = 0;
										Hit_Body.bodyshot = 0;
						
								}
						}
		}
}
