using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class CodeActivation : MonoBehaviour {
	public PatrolJavaScript patrolScript;
	public MarineTroopHitDownRun AIscript;
	public Transform enemy;
	public Transform player;
	public float ZombiActivation = 10;

	public virtual void Start () {
	}

	public virtual void Update () {
		player = GameObject.FindWithTag("Player").transform;
		// Once the player comes within ZombiActivation units, patrol stops and the attack script
		// takes over. Nothing here switches back.
		if(Vector3.Distance(player.position, enemy.position) <= ZombiActivation){
			patrolScript.enabled = false;
			AIscript.enabled = true;
		}
	}

	public virtual void Main () {
	}
}
