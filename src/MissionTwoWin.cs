/*
 * Counts objects tagged Enemy every frame and, as soon as none remain, hides the player and draws
 * the mission-complete screen with head-shot, body-shot and kill counters. An interstitial ad is
 * requested on the first complete draw of each scene load. Retry, main-menu and next-level buttons
 * zero the shared counters in Hit_Body and TimerClass and load a scene.
 */
using UnityEngine;

public class MissionTwoWin : MonoBehaviour {
		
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
				
				
				// Fails with a null reference if no active object has this exact name, since
				// GameObject.Find returns null.
				interstitial = (AdmobVNTIS_Interstitial) GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
				
			
				 enemies = GameObject.FindGameObjectsWithTag("Enemy");
				enemiesLeft = enemies.Length;
				
				complete = true;
		
		}
		
		// Update is called once per frame
		void Update () {
			
			// Because Start and Update both recount, a scene with no tagged enemies shows the
			// complete screen on its first OnGUI.
			enemies = GameObject.FindGameObjectsWithTag("Enemy");
				enemiesLeft = enemies.Length;
		}
		
		void OnGUI ()
		{
				
				// Unlike MissionOneWin there is no delay: missioncomplete turns true on the same
				// call in which the count reaches zero.
				if (enemiesLeft == 0) {
						player.SetActive (false);
						missioncomplete = true;
				}
			
				// Each OnGUI call moves these values toward their targets by 0.5 times
				// fixedDeltaTime of the remaining gap; movetexture, starting at 1.5, offsets the
				// results card by that many screen widths.
				bg_move = Mathf.Lerp(bg_move, 0.2f, (0.5f * Time.fixedDeltaTime));
				movetexture = Mathf.Lerp (movetexture, 0f, (0.5f * Time.fixedDeltaTime));	
				movete = Mathf.Lerp(movete,0f,(0.5f * Time.fixedDeltaTime));
				moveup = Mathf.Lerp(movete,0f,(0.5f * Time.fixedDeltaTime));	
				size = Mathf.Lerp(size, 0.8f, (0.5f * Time.fixedDeltaTime));		
						
			
				
						
						if (missioncomplete) {
								
								
			
								GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), mission);
								// complete is set true in Start and cleared here, so
								// showInterstitial runs once per scene load.
								if(complete){
									interstitial.showInterstitial ();
									complete = false;
								}
							
			
								GUI.DrawTexture (new Rect ((Screen.width * 0.2f), Screen.height * 0.2f, Screen.width * 0.35f, Screen.height * 0.25f), mission_complete);
								GUI.Label (new Rect ((Screen.width * 0.23f), Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.2f), "You hunt both Crocodile", guiskin.customStyles [7]);			
								GUI.DrawTexture (new Rect ((Screen.width * 0.6f) + (Screen.width * movetexture), Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.4f), results);
								GUI.Label (new Rect (((Screen.width * 0.63f) + (Screen.width * movetexture)), Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), "Head Shot:   " + Hit_Body.head_shot, guiskin.customStyles [7]);
								GUI.Label (new Rect (((Screen.width * 0.63f) + (Screen.width * movetexture)), Screen.height * 0.45f, Screen.width * 0.8f, Screen.height * 0.8f), "Body Shot:   " + Hit_Body.bodyshot, guiskin.customStyles [7]);	
								GUI.Label (new Rect (((Screen.width * 0.63f) + (Screen.width * movetexture)), Screen.height * 0.5f, Screen.width * 0.8f, Screen.height * 0.8f), "Kill:   " + TimerClass.died, guiskin.customStyles [7]);
								if (GUI.Button (new Rect (Screen.width * 0.375f, Screen.height * 0.83f, Screen.width * 0.25f, Screen.height * 0.175f), string.Empty, guiskin.customStyles [5])) {
										// Retry restores Time.timeScale to 1 and zeroes the
										// counters before the reload; the main-menu button does
										// not touch timeScale.
										Time.timeScale = 1;
										audio.enabled = true;
										missioncomplete = false;
										Hit_Body.head_shot = 0;
										Hit_Body.bodyshot = 0;
										TimerClass.died = 0;
										Application.LoadLevel (Application.loadedLevel);
								}
								if (GUI.Button (new Rect (0, Screen.height * 0.83f, Screen.width * 0.25f, Screen.height * 0.175f), string.Empty, guiskin.customStyles [6])) {
										audio.enabled = true;
										Application.LoadLevel (0);
										TimerClass.died = 0;
										Hit_Body.head_shot = 0;
										Hit_Body.bodyshot = 0;
								}
								if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.83f, Screen.width * 0.25f, Screen.height * 0.175f), string.Empty, guiskin.customStyles [2])) {
									
										// Loads the next build index, which must exist in the
										// build settings.
										Application.LoadLevel (Application.loadedLevel+1);
										TimerClass.died = 0;
										Hit_Body.head_shot = 0;
										Hit_Body.bodyshot = 0;
						
								}
						}

				}
}
