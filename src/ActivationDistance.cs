using UnityEngine;

/// <summary>
/// While FPSInputController.attack is set, patrolling stops and marinactivate is enabled one second
/// later. Otherwise patrolling resumes and marinactivate is disabled.
/// </summary>
public class ActivationDistance : MonoBehaviour {
	
    public Transform target;  //A reference to our player’s transform
	 public MarineTroopHitDownRun marinactivate;
	 public PatrolJavaScript patroling;//our patrol behavior
    public int enemyActivationDistance; //A public, editable value of the distance we want the enemy to activate within
	// Use this for initialization
	void Start () {
		// Needs an object tagged "Player". FindWithTag returns null otherwise.
		target = GameObject.FindWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(FPSInputController.attack)
		{
		patroling.enabled=false;
            // This runs every frame during an attack, so one delayed call is queued per frame.
            Invoke("delay",1);
		}
		else
	{patroling.enabled=true;
	marinactivate.enabled=false;
	CancelInvoke("delay");
}
	}
void delay()
	{
marinactivate.enabled=true;
}
}
