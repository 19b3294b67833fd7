/*
 * Runs a level's on-screen HUD, its pause menu and its game-over screen through immediate-mode
 * GUI. The static fields are shared state: Start resets health, score and pause and writes 0 to
 * the Pause and GameOver preference keys. OnGUI reads health to choose which screens to draw.
 * Freezing works by setting Time.timeScale to 0 and disabling this object's audio, and every exit
 * path restores both before loading a level.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang;

[Serializable]
public class GameController : MonoBehaviour {
	/// <summary>
	/// This is the value the health bar is drawn from, on the same 0–1000 scale as playerHealth.
	/// </summary>
	public float currentHealth;
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	public Texture clockBG;
	public Texture clockFG;
	public Texture clockFG1;
	public Texture clockFGred;
	[NonSerialized]
	public static float playerHealth;
	[NonSerialized]
	public static bool isPause;
	[NonSerialized]
	public static bool isPlayerDestroyed;
	public Texture Design;
	public Texture texBG;
	public Texture pause;
	public Texture gameOver;
	public Texture Blood;
	[NonSerialized]
	public static bool Pause_Ad = true;
	[NonSerialized]
	public static bool Death_Ad = true;
	[NonSerialized]
	public static int Score;
	public int BestScore;
	public GUISkin guiSkin;
	public GameObject Disable_Control;
	public GameObject Polygon;
	public GameObject[] enemies;
	public int enemiesLeft;

	public virtual void Start () {
		PlayerPrefs.SetInt("Pause", 0);
		PlayerPrefs.SetInt("GameOver", 0);
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		enemiesLeft = enemies.Length;
		Disable_Control.SetActive(true);
		isPlayerDestroyed = false;
		Time.timeScale = 1;
		Score = 0;
		isPause = false;
		playerHealth = 1000;
		currentHealth = 1000;
		btnHealthWidth = (int)(Screen.height * 0.332f);
		btnHealthHeight = (int)(Screen.height * 0.043f);
		btnHealthX = (int)(Screen.height * 0.17f);
		btnHealthY = (int)(Screen.height * 0.065f);
	}

	public virtual void Update () {
		// Update runs before OnGUI in a frame. On the Escape frame while unpaused, this branch
		// resumes time, and then OnGUI pauses it in the same frame. Escape never clears isPause,
		// so only the resume button unpauses.
		if((Input.GetKeyDown(KeyCode.Escape)) && (!(playerHealth <= 0))) {
			if(isPause) {
				Time.timeScale = 0;
				this.audio.enabled = false;
			}
			else {
				Time.timeScale = 1;
				this.audio.enabled = true;
			}
		}
		// Counting again every frame lets destroyed enemies drop out of the label.
		enemies = GameObject.FindGameObjectsWithTag("Enemy");
		enemiesLeft = enemies.Length;
	}

	public virtual void OnGUI () {
		GUI.skin = guiSkin;
		// Font size follows screen width; a 1280-pixel-wide screen gives size 32.
		guiSkin.customStyles[0].fontSize = (Screen.width / 40);
		if(!(playerHealth <= 0)) {
			GUI.Label(new Rect(Screen.width * 0.02f, 0, (Screen.width * 0.1f), (Screen.height * 0.1f)), ("Enemies Remaining: "+enemiesLeft), guiSkin.customStyles[0]);
			GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height * 0.03f, Screen.width * 1.1f, (Screen.height * 0.1f)), Design);
			float width;
			// Below full health, currentHealth copies playerHealth. For example, playerHealth 400
			// on a 1000-wide screen gives 0.4 × 200 = 80 pixels.
			if(playerHealth == 1000) {
				width = (currentHealth / 1000) * (Screen.width * 0.2f);
			}
			else {
				currentHealth = playerHealth;
				width = (currentHealth / 1000) * (Screen.width * 0.2f);
			}
			GUI.Label(new Rect(Screen.width * 0.85f, Screen.height * 0.03f, (Screen.width * 0.1f), Screen.height * 0.1f), "Health", guiSkin.customStyles[0]);
			// Negative width and height make the bar extend left and up from near the right edge,
			// so lost health shortens it toward that edge.
			GUI.DrawTexture(new Rect(Screen.width * 0.999f, (Screen.height * 0.1f), -width, -(Screen.height * 0.03f)), clockFG1);
			// Both the on-screen button and Escape lead here, but only while the player is alive.
			if((GUI.Button(new Rect(0, (Screen.height * 0.08f), (Screen.width * 0.04f), (Screen.height * 0.06f)), string.Empty, guiSkin.customStyles[11])) || (Input.GetKeyDown(KeyCode.Escape))) {
				isPause = true;
				this.audio.enabled = false;
				Time.timeScale = 0;
				if(Pause_Ad) {
					PlayerPrefs.SetInt("Pause", 1);
					Debug.Log("PauseAd Show");
					Pause_Ad = false;
				}
			}
			GUI.Label(new Rect(0, Screen.height * 0.16f, (Screen.width * 0.2f), (Screen.height * 0.2f)), ("Score: "+Score), guiSkin.customStyles[0]);
			GUI.Label(new Rect(0, (Screen.height * 0.21f), (Screen.width * 0.2f), (Screen.height * 0.2f)), ("Best Score: "+PlayerPrefs.GetInt("BestScore")), guiSkin.customStyles[0]);
		}
		// For Pause
		if(isPause) {
			// These two objects are hidden while paused and shown again on resume.
			Disable_Control.SetActive(false);
			Polygon.SetActive(false);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texBG);
			GUI.DrawTexture(new Rect(Screen.width * 0.24f, Screen.height * 0.25f, Screen.width * 0.6f, (Screen.height * 0.45f)), pause);
	        if(GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.75f, Screen.width * 0.15f, (Screen.height * 0.08f)), string.Empty, guiSkin.customStyles[13])) {
				// A "SoundOn" value of "False" mutes everything; any other value, including an
				// unset one, gives full volume.
				AudioListener.volume = PlayerPrefs.GetString("SoundOn") == "False" ? 0 : 1;
				isPause = false;
				Time.timeScale = 1;
				this.audio.enabled = true;
				Disable_Control.SetActive(true);
				Polygon.SetActive(true);
			}
			if(GUI.Button(new Rect(Screen.width * 0.47f, Screen.height * 0.75f, Screen.width * 0.15f, (Screen.height * 0.08f)), string.Empty, guiSkin.customStyles[12])) {
				AudioListener.volume = PlayerPrefs.GetString("SoundOn") == "False" ? 0 : 1;
				Score = 0;
				// Starts the Android activity indicator before the same level is reloaded.
				StartCoroutine(Load());
				Time.timeScale = 1;
				this.audio.enabled = true;
				isPause = false;
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.75f, Screen.width * 0.15f, (Screen.height * 0.08f)), string.Empty, guiSkin.customStyles[14])) {
				StartCoroutine(Load());
				Time.timeScale = 1;
				this.audio.enabled = true;
				isPause = false;
				// Level 0 is the first scene in the build list.
				Application.LoadLevel(0);
			}
		}
		// For GameOver
		if(!(playerHealth > 0)) {
			Time.timeScale = 0;
			this.audio.enabled = false;
			// GetInt returns 0 for a missing key, so even a first game scoring 0 writes a best
			// score. A score that ties the best rewrites the same value.
			if(Score >= PlayerPrefs.GetInt("BestScore")) {
				BestScore = Score;
				PlayerPrefs.SetInt("BestScore", BestScore);
				PlayerPrefs.Save();
			}
			Disable_Control.SetActive(false);
			GUI.DrawTexture(new Rect(Screen.width * 0.24f, Screen.height * 0.25f, Screen.width * 0.6f, (Screen.height * 0.45f)), gameOver);
			if(GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.75f, Screen.width * 0.15f, (Screen.height * 0.08f)), string.Empty, guiSkin.customStyles[12])) {
				Time.timeScale = 1;
				this.audio.enabled = true;
				StartCoroutine(Load());
				isPause = false;
				Application.LoadLevel(Application.loadedLevel);
				Disable_Control.SetActive(true);
			}
			if(GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.75f, Screen.width * 0.15f, (Screen.height * 0.08f)), string.Empty, guiSkin.customStyles[14])) {
				Time.timeScale = 1;
				this.audio.enabled = true;
				StartCoroutine(Load());
				Application.LoadLevel(0);
			}
			// Like Pause_Ad, this flag survives reloads, so the GameOver key is set once per app
			// run.
			if(Death_Ad) {
				PlayerPrefs.SetInt("GameOver", 1);
				Debug.Log("DeathAd Show");
				Death_Ad = false;
			}
		}
	}

	public virtual void DrawPauseDialog () {
	}

	public virtual IEnumerator Load () {
		// Setting the style before starting the indicator makes it appear in that style. The
		// coroutine then yields once and ends.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}

	public virtual void Main () {
	}
}
