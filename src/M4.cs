/*
 * Shows a mission-complete screen once the static flag Timer_Class4.achieved is set. It swaps the
 * player object for the other object, draws result textures and the static hit and kill counters,
 * and shows an interstitial ad once. It offers buttons to replay the scene or load scene 0. Both
 * buttons zero the shared static counters.
 */
using UnityEngine;

public class M4 : MonoBehaviour 
{
    AdmobVNTIS_Interstitial interstitial;
	
	public GameObject player;
	public GameObject other;
	public int enemiesLeft;
	public bool missioncomplete;

	public GUISkin guiskin;
	public Texture mission,mission_complete,results;	

	public bool complete;

	public float bg_move = -0.4f;
	public float movetexture =1.5f;
	public float movete = -0.2f;
	public float moveup  = 0.2f;
	public float size = 0.1f;
	
	void Start()
	{	        
        interstitial = (AdmobVNTIS_Interstitial)GameObject.Find("AdmobVNTISInterstitialObject").GetComponent("AdmobVNTIS_Interstitial");
        complete = true;
		
	}
	
	void Update()
	{
	}
	
	void OnGUI()
	{
		
		// Each OnGUI call moves these values a fraction of the way to their targets. For example,
		// with fixedDeltaTime 0.02 the step is 1%, so movetexture goes from 1.5 to 1.485.
		bg_move = Mathf.Lerp(bg_move,0.2f,0.5f*Time.fixedDeltaTime);
		movetexture = Mathf.Lerp(movetexture,0.0f,0.5f*Time.fixedDeltaTime);
		movete = Mathf.Lerp(movete,0f,0.5f*Time.fixedDeltaTime);
		moveup = Mathf.Lerp(movete,0f,0.5f*Time.fixedDeltaTime);
		size = Mathf.Lerp(size,0.8f,0.5f*Time.fixedDeltaTime);
		
		if(Timer_Class4.achieved)
		{
			player.SetActive(false);
			other.SetActive(true);
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),mission);
			
			if(complete)
			{
				interstitial.showInterstitial();
				complete = false;
			}
			
			
			GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.2f,Screen.width*0.35f,Screen.height*0.25f),mission_complete);		
			GUI.Label(new Rect(Screen.width*0.23f,Screen.height*0.35f,Screen.width*0.2f,Screen.height*0.2f),"You hunt all Crocodile",guiskin.customStyles[7]);
			// Adding movetexture times the screen width slides the results panel in from the
			// right. It starts 1.5 widths off and settles at 0.6 width.
			GUI.DrawTexture(new Rect((Screen.width*0.6f)+(Screen.width*movetexture),Screen.height*0.2f,Screen.width*0.2f,Screen.height*0.4f),results);		
			GUI.Label(new Rect((Screen.width*0.63f)+(Screen.width*movetexture),Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),"Head Shot:   "+Hit_Body.head_shot,guiskin.customStyles[7]);
			GUI.Label(new Rect((Screen.width*0.63f)+(Screen.width*movetexture),Screen.height*0.45f,Screen.width*0.8f,Screen.height*0.8f),"Body Shot:   "+Hit_Body.bodyshot,guiskin.customStyles[7]);
			GUI.Label(new Rect((Screen.width*0.63f)+(Screen.width*movetexture),Screen.height*0.50f,Screen.width*0.8f,Screen.height*0.8f),"Kill:   "+TimerClass.died,guiskin.customStyles[7]);
			
				// Replay clears the flag and counters, then reloads the current scene.
				if(GUI.Button(new Rect(Screen.width*0.375f,Screen.height*0.83f,Screen.width*0.25f,Screen.height*0.175f),"",guiskin.customStyles[5]))
				{
                    audio.enabled = true;
					Timer_Class4.achieved = false;
					player.SetActive(true);
					other.SetActive(false);
					Application.LoadLevel(Application.loadedLevel);
					TimerClass.died = 0;
					Hit_Body.bodyshot = 0; Hit_Body.head_shot=0;
				}
				
				// Home does the same resets but loads scene 0.
				if(GUI.Button(new Rect(0,Screen.height*0.83f,Screen.width*0.25f,Screen.height*0.175f),"",guiskin.customStyles[6]))
				{
					Timer_Class4.achieved = false;
					audio.enabled = true;
					Application.LoadLevel(0);
					TimerClass.died = 0;
					Hit_Body.head_shot=0; Hit_Body.bodyshot = 0;
				}			
			
		}		
	}
}
