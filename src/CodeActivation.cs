/*
 * Hands an enemy from its patrol script to its attack script once the tagged player comes within
 * ZombiActivation units. The player is looked up again each frame, and the handover only ever goes
 * one way.
 */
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
		// FindWithTag skips an inactive player, as after a win or a death.
		GameObject playerObject = GameObject.FindWithTag("Player");
		if(playerObject == null) {
			return;
		}
		player = playerObject.transform;
		// This is straight-line distance, so height counts too. With the default of 10, a player 6
		// units across and 8 units up is exactly 10 away and triggers the switch.
		if(Vector3.Distance(player.position, enemy.position) <= ZombiActivation){
			patrolScript.enabled = false;
			AIscript.enabled = true;
		}
	}

	public virtual void Main () {
	}
}
