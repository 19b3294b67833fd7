/*
 * Walks an enemy around patrolPoints in a loop as a two-state machine. In the moving state it
 * heads straight for the current point. Within 5 units it switches to waiting for a random time,
 * then advances the index, wrapping to 0. Update pauses the machine while the "Dead_2" animation
 * plays, and LateUpdate pins the height afterwards.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class PatrolJavaScript : MonoBehaviour {
	public Transform[] patrolPoints;
	public float patrolWalkSpeed = 2f;
	public AnimationClip[] patrolWalkAnimationList;
	public AnimationClip[] patrolIdleAnimationList;
	public float delayAtPatrolPointMin = 2f;
	public float delayAtPatrolPointMax = 5f;
	private PatrolBehaviorState patrolBehaviorState;
	private int patrolPointIndex;
	private float timeToWaitBeforeNextMove;
	public AudioClip roar4LegsSound;
	public AudioClip roar2LegsSound;
	public float enemyHeight;

	public virtual void PlayRandomWalkAnimation () {
		// The integer overload of Random.Range excludes its maximum, so any clip can be chosen; an
		// empty list throws.
		this.animation.CrossFade(patrolWalkAnimationList[UnityEngine.Random.Range(0, patrolWalkAnimationList.Length)].name, 0.2f, PlayMode.StopAll);
	}

	public virtual void PlayRandomIdleAnimation () {
		this.animation.CrossFade(patrolIdleAnimationList[UnityEngine.Random.Range(0, patrolIdleAnimationList.Length)].name, 0.2f, PlayMode.StopAll);
		string soundState = PlayerPrefs.GetString("Sound Status");
		// A stored "False" or an unset key plays the attached audio; any other value stops it.
		if(soundState == "False" || soundState == string.Empty) {
			this.audio.Play();
		}
		else {
			this.audio.Stop();
		}
	}

	public virtual void PlayAudioClipAnimalHit (AudioClip clip, Vector3 position, float volume) {
		// The temporary object is destroyed after the clip's length, so each call cleans up its
		// own source.
		GameObject hitObject = new GameObject("Animal Hit");
		hitObject.transform.position = position;
		AudioSource audioSource = hitObject.AddComponent<AudioSource>();
		audioSource.clip = clip;
		audioSource.volume = volume;
		// The sound stays at full volume within 150 units of the position.
		audioSource.minDistance = 150;
		audioSource.Play();
		GameObject.Destroy(hitObject, clip.length);
	}

	public virtual void Start () {
		patrolPointIndex = 0;
		patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
		timeToWaitBeforeNextMove = -1;
		PlayRandomWalkAnimation();
	}

	public virtual Vector3 GetCurrentDestination () {
		return patrolPoints[patrolPointIndex].position;
	}

	public virtual void ChooseNextDestination () {
		patrolPointIndex++;
		if(patrolPointIndex >= patrolPoints.Length) {
			patrolPointIndex = 0;
		}
	}

	public virtual void UpdateMovingToNextPatrolPoint () {
		Vector3 currentDestination = GetCurrentDestination();
		this.transform.forward = currentDestination - this.transform.position;
		this.transform.Translate((Vector3.forward * patrolWalkSpeed * Time.deltaTime));
		// The distance is checked after this frame's step. At the default speed of 2 the enemy
		// moves about 0.03 units per frame at 60 fps, well under the 5-unit radius.
		if(((GetCurrentDestination() - this.transform.position)).magnitude < 5) {
			// The float overload includes both ends, so waits run from 2 to 5 seconds by default.
			timeToWaitBeforeNextMove = UnityEngine.Random.Range(delayAtPatrolPointMin, delayAtPatrolPointMax);
			patrolBehaviorState = PatrolBehaviorState.WaitingForNextMove;
			PlayRandomIdleAnimation();
		}
	}

	public virtual void UpdateWaitingForNextMove () {
		timeToWaitBeforeNextMove -= Time.deltaTime;
		// A wait of 3.2 seconds ends after about 192 frames at 60 fps.
		if(timeToWaitBeforeNextMove < 0) {
			ChooseNextDestination();
			patrolBehaviorState = PatrolBehaviorState.MovingToNextPatrolPoint;
			PlayRandomWalkAnimation();
		}
	}

	public virtual void Update () {
		if(!(this.animation.IsPlaying("Dead_2"))) {
			if(patrolBehaviorState == PatrolBehaviorState.MovingToNextPatrolPoint) {
				UpdateMovingToNextPatrolPoint();
			}
			else {
				if(patrolBehaviorState == PatrolBehaviorState.WaitingForNextMove) {
					UpdateWaitingForNextMove();
				}
			}
		}
	}

	public virtual void LateUpdate () {
		// Translate moves along a forward vector that may be tilted toward the point, so the
		// height is forced back here after Update.
		this.transform.position = new Vector3(this.transform.position.x, enemyHeight, this.transform.position.z);
	}

	public virtual void Main () {
	}
}
