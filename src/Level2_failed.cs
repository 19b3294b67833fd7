/*
 * Draws the mission-failed screen whenever the static GamePlay.mission_failed flag is set, hiding
 * the player and showing head-shot, body-shot and kill counts from Hit_Body and TimerClass. Its
 * two buttons either restart the current scene or load scene 0, and both zero those shared
 * counters so the next run starts from nothing.
 */
using UnityEngine;

public class Level2_failed : MonoBehaviour {
		
	public GameObject[] enemies;
	public GameObject player;
	public int enemiesLeft;
	public bool missioncomplete;
	public GUISkin guiskin;
	public Texture mission;
	public Texture mission_complete;
	public Texture  results;
	
	public float bg_move = -0.4f;
	public float movetexture = 1.5f;
	public float movete = -0.2f;
	public float moveup = 0.2f;
	public float size = 0.1f;
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
			
	}

		
	void OnGUI ()
	{
				
		// OnGUI can run several times per frame, once per GUI event, and each call moves these
		// values a fixed fraction of the way to their targets; with fixedDeltaTime at 0.02 that
		// fraction is 0.01, so movetexture goes 1.5, 1.485, 1.470 and eases toward 0.
		bg_move = Mathf.Lerp(bg_move, 0.2f, (0.5f * Time.fixedDeltaTime));
		movetexture = Mathf.Lerp (movetexture, 0f, (0.5f * Time.fixedDeltaTime));	
		movete = Mathf.Lerp(movete,0f,(0.5f * Time.fixedDeltaTime));
		moveup = Mathf.Lerp(movete,0f,(0.5f * Time.fixedDeltaTime));	
		size = Mathf.Lerp(size, 0.8f, (0.5f * Time.fixedDeltaTime));		
	
				
		if (GamePlay.mission_failed) {
			player.SetActive(false);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mission);
			
			GUI.DrawTexture(new Rect(Screen.width * 0.2f,Screen.height * 0.2f,Screen.width * 0.35f,Screen.height * 0.25f),mission_complete);
			// Styles are read by index from guiskin.customStyles, so the skin needs custom styles
			// at indexes 5, 6 and 7.
			GUI.Label (new Rect((Screen.width * 0.23f),Screen.height * 0.35f,Screen.width * 0.2f,Screen.height * 0.2f),"You can't hunt Crocodile",guiskin.customStyles[7]);
			GUI.DrawTexture (new Rect((Screen.width * 0.6f) + (Screen.width * movetexture),Screen.height * 0.2f,Screen.width * 0.2f,Screen.height * 0.4f),results);
			GUI.Label (new Rect(((Screen.width * 0.63f) + (Screen.width * movetexture)),Screen.height * 0.4f,Screen.width * 0.2f,Screen.height * 0.2f), "Head Shot:   " + Hit_Body.head_shot,guiskin.customStyles[7]);
			GUI.Label (new Rect(((Screen.width * 0.63f) + (Screen.width * movetexture)),Screen.height * 0.45f,Screen.width * 0.8f,Screen.height * 0.8f), "Body Shot:   " + Hit_Body.bodyshot,guiskin.customStyles[7]);
			GUI.Label (new Rect(((Screen.width * 0.63f) + (Screen.width * movetexture)),Screen.height * 0.5f,Screen.width * 0.8f,Screen.height * 0.8f), "Kill:   " + TimerClass.died,guiskin.customStyles[7]);
			
			
			if (GUI.Button (new Rect (Screen.width * 0.575f, Screen.height * 0.83f, Screen.width * 0.25f, Screen.height * 0.175f), string.Empty, guiskin.customStyles[5])) {
				audio.enabled = true;
				// The flag is cleared and the player reactivated before the reload so this screen
				// stops drawing; the counters are zeroed after the load call within the same
				// click.
				GamePlay.mission_failed = false;
				player.SetActive(true);
				
				Application.LoadLevel(Application.loadedLevel);
				TimerClass.died = 0;
				Hit_Body.head_shot = 0;
				Hit_Body.bodyshot = 0;
				
			}
		
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.83f, Screen.width * 0.25f, Screen.height * 0.175f), string.Empty, guiskin.customStyles[6])) {
				audio.enabled = true;	
				Application.LoadLevel (0);
				TimerClass.died = 0;
				Hit_Body.head_shot = 0;
				Hit_Body.bodyshot = 0;
			}
		}
	}
}
