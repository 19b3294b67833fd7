/*
 * Shows the mission-complete screen while the static TimerClass.achieved flag is set, hiding the
 * player and activating the other object. On the first draw it shows an interstitial ad, then
 * lists head shots, body shots and kills from the shared counters. Its retry, main-menu and
 * next-level buttons clear achieved, zero those counters and load a scene; retry also restores the
 * player and hides other before reloading.
 */
using UnityEngine;

public class MissionThreeWin : MonoBehaviour {
		
	private AdmobVNTIS_Interstitial interstitial;
		
	public GameObject player;
	public GameObject other;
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
				
				// Needs a scene object named exactly AdmobVNTISInterstitialObject with that
				// component, or GetComponent is called on null and throws.
				interstitial = (AdmobVNTIS_Interstitial) GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");			
				complete = true;
		}
		
		// Update is called once per frame
		void Update () {
				
		}
		
		void OnGUI ()
		{
			
				// These ease toward their targets by a fixed fraction per OnGUI call, and OnGUI
				// can run more than once per frame; with fixedDeltaTime at 0.02, movetexture goes
				// from 1.5 to 1.485 on the first call.
				bg_move = Mathf.Lerp(bg_move, 0.2f, (0.5f * Time.fixedDeltaTime));
				movetexture = Mathf.Lerp (movetexture, 0f, (0.5f * Time.fixedDeltaTime));	
				movete = Mathf.Lerp(movete,0f,(0.5f * Time.fixedDeltaTime));
				moveup = Mathf.Lerp(movete,0f,(0.5f * Time.fixedDeltaTime));	
				size = Mathf.Lerp(size, 0.8f, (0.5f * Time.fixedDeltaTime));		
			
				// achieved is static and persists across scene loads, so each button clears it
				// before loading.
				if (TimerClass.achieved) {
						// This runs on every draw while achieved holds, so the player stays hidden
						// until a button resets it.
						player.SetActive (false);
						other.SetActive (true);
				
			
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), mission);
			
			// complete starts true in Start and is cleared here, so the ad is requested once per
			// scene load.
			if(complete){
					interstitial.showInterstitial ();
					complete = false;
				}
			
						// guiskin.customStyles is indexed directly, so the skin needs custom
						// styles at indexes 2, 5, 6 and 7.
						GUI.DrawTexture (new Rect ((Screen.width * 0.2f), Screen.height * 0.2f, Screen.width * 0.35f, Screen.height * 0.25f), mission_complete);
						GUI.Label (new Rect ((Screen.width * 0.23f), Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.2f), "You hunt both Crocodile", guiskin.customStyles [7]);
						// The results card is offset by movetexture widths, so it slides in from
						// the right.
						GUI.DrawTexture (new Rect ((Screen.width * 0.6f) + (Screen.width * movetexture), Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.4f), results);
						GUI.Label (new Rect (((Screen.width * 0.63f) + (Screen.width * movetexture)), Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), "Head Shot:   " + Hit_Body.head_shot, guiskin.customStyles [7]);
						GUI.Label (new Rect (((Screen.width * 0.63f) + (Screen.width * movetexture)), Screen.height * 0.45f, Screen.width * 0.8f, Screen.height * 0.8f), "Body Shot:   " + Hit_Body.bodyshot, guiskin.customStyles [7]);	
						GUI.Label (new Rect (((Screen.width * 0.63f) + (Screen.width * movetexture)), Screen.height * 0.5f, Screen.width * 0.8f, Screen.height * 0.8f), "Kill:   " + TimerClass.died, guiskin.customStyles [7]);
						if (GUI.Button (new Rect (Screen.width * 0.375f, Screen.height * 0.83f, Screen.width * 0.25f, Screen.height * 0.175f), string.Empty, guiskin.customStyles [5])) {
								audio.enabled = true;
								TimerClass.achieved = false;
								player.SetActive (true);                    
								other.SetActive (false);
								Application.LoadLevel (Application.loadedLevel);
								TimerClass.died = 0;
								Hit_Body.bodyshot = 0;
								Hit_Body.head_shot = 0;
						}
			
						if (GUI.Button (new Rect (0, Screen.height * 0.83f, Screen.width * 0.25f, Screen.height * 0.175f), string.Empty, guiskin.customStyles [6])) {
								TimerClass.achieved = false;
								audio.enabled = true;	
								Application.LoadLevel (0);
								TimerClass.died = 0;
								Hit_Body.head_shot = 0;
								Hit_Body.bodyshot = 0;
						}
			
						if (GUI.Button (new Rect (Screen.width * 0.75f, Screen.height * 0.83f, Screen.width * 0.25f, Screen.height * 0.175f), string.Empty, guiskin.customStyles [2])) {
								TimerClass.achieved = false;
								// Loads the next build index; the resets below still run in this
								// same click.
								Application.LoadLevel (Application.loadedLevel + 1);
								TimerClass.died = 0;
								Hit_Body.head_shot = 0;
								Hit_Body.bodyshot = 0;
				
						}
				}
		}
}
