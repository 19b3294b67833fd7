/*
 * Drives one enemy soldier that wakes when the player comes within zombieActivationDistance, then
 * chases, attacks and damages the player. Each frame, Update picks one branch by distance: a
 * one-time hit-down reload when first within reloadDistance, a chase while farther than
 * attackDist, or an attack at close range. Attack raycasts at the player and, on a hit, schedules
 * blood_display and health with Invoke, and health subtracts from GamePlay.playerHealth.
 */
using UnityEngine;
using System.Collections;

public class MarineTroopHitDownRun : MonoBehaviour {
		
		public float attackDist = 5f;
		public float reloadDistance = 5f;
		
		public Transform player;
		
		public AnimationClip ReloadAnim;
		public AnimationClip moveAnim;
		public AnimationClip attackAnim;
		public AnimationClip idleAnim;
		public AnimationClip StandToSquadAnim;
		
		public AudioClip zombieFootStep;
		public AudioClip zombieAttack1;
		public AudioClip zombieAttack2;
		public AudioClip playerHit1;
		public AudioClip playerHit2;
		
		public float fadeSpeed = 1.5f;
		
		public Transform model;
		public int zombieActivationDistance = 30;
		
		private Transform _me;
		
		public Transform zombieForDist;
		public Transform playerForDist;
		
		public float localSpeed = 5;
		private float damage = 0.5f;
		private float tempspeed;
		
		private bool isZombieHit;
		private bool isZombieRun;
		
		public static bool isDrawBloodTexture;
		public static bool isDrawBloodTexture1;
		/// <summary>
		/// Static, so one soldier entering hit-down blocks the reload and chase branches for every
		/// other soldier until its ReloadAnimStop runs.
		/// </summary>
		public static bool isEnemyHitDown;
		private bool isEnemyReloadComplete;
		public static bool shake;
	
		public static bool isZombieHitPlayer = false;
		public GameObject redlight;
		public GameObject redlight2;
		public GameObject whitelight;
		public GameObject whitelight2;
		
		private float time;
		private float alpha;
		
		public GameObject bloodcamera;
		public GameObject FapCamera;
	
		void Start()
		{
		
		bloodcamera.SetActive(false);
		redlight.SetActive(false);
		redlight2.SetActive(false);
		tempspeed = localSpeed;
		
				if (!_me) _me = transform;

				model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
				model.animation.Stop(attackAnim.name);
				model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
				model.animation[idleAnim.name].wrapMode = WrapMode.Once;
		}
		
		void Spark ()
		{
		
		}
		
		void Update()
		{
		if (Vector3.Distance(playerForDist.position, zombieForDist.position) <= zombieActivationDistance)
		{
			Debug.Log("Distance is less than activation distance");
			
			// isEnemyReloadComplete is never cleared here, so this reload plays at most once per
			// instance; with both distances at their default of 5, it runs on the first close
			// approach instead of an attack.
			if(Vector3.Distance(_me.position,player.position) <= reloadDistance && !isEnemyHitDown && !isEnemyReloadComplete)
			{
				isEnemyHitDown = true;
				model.animation.Stop(StandToSquadAnim.name);
				model.animation.Stop(attackAnim.name);
				model.animation[ReloadAnim.name].wrapMode = WrapMode.Once;
				model.animation[ReloadAnim.name].layer = 6;
				animation.Play(ReloadAnim.name);
				// ReloadAnimStop clears isEnemyHitDown after 2 seconds, which lets the chase
				// branch run again.
				Invoke("ReloadAnimStop",2f);
				rigidbody.constraints = RigidbodyConstraints.FreezeRotationX |RigidbodyConstraints.FreezeRotationZ 
| RigidbodyConstraints.FreezeRotationY;
                rigidbody.useGravity = false;
                isEnemyReloadComplete = true;
			}
			
			else if(Vector3.Distance(_me.position,player.position) > attackDist && !isEnemyHitDown)
			{
				rigidbody.useGravity = true;
				localSpeed = tempspeed;
				rigidbody.constraints = RigidbodyConstraints.None;
				isZombieHitPlayer = false;
				// Turns toward the player at a rate of deltaTime times 9, keeps only the yaw, then
				// moves forward localSpeed units per second through the rigidbody.
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
				_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
				Vector3 movedir = _me.TransformDirection(0, 0, localSpeed);
				rigidbody.MovePosition(rigidbody.position + (movedir * Time.deltaTime));
		
				// isZombieRun makes the run animation and footstep start once per chase, 2 seconds
				// in; Attack clears it so the next chase schedules them again.
				if (!isZombieRun)
				{
					isZombieRun = true;
					Invoke("ZombieRun",2);
				}
			}
			
			else if(Vector3.Distance(_me.position,player.position) <= attackDist)
			{
				localSpeed = 0.0f;
                // Runs every frame while in range, so the attack cross-fade is requested on each
                // frame.
                StartCoroutine(AttackAnimation());
				Attack();
				rigidbody.constraints = RigidbodyConstraints.FreezeRotationX |RigidbodyConstraints.FreezeRotationZ 
| RigidbodyConstraints.FreezeRotationY;
			}
			else
			{
			model.animation[attackAnim.name].layer = -1;
			localSpeed = tempspeed;
			}
		}
		
		else
		{
		rigidbody.constraints = RigidbodyConstraints.FreezeRotationX |RigidbodyConstraints.FreezeRotationZ 
| RigidbodyConstraints.FreezeRotationY;
		}
	}
	
	void Attack()
	{
	
				_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9);
				_me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
				// localSpeed is 0 when called from Update's attack branch, so this step only turns
				// the soldier to face the player.
				Vector3 movedir = _me.TransformDirection(0, 0, localSpeed);
				rigidbody.MovePosition(rigidbody.position + (movedir * Time.deltaTime));
		
				

				model.GetComponent<CapsuleCollider>().direction = 1;
				model.GetComponent<CapsuleCollider>().center = new Vector3(0, 1, 0.14f);
					isZombieRun = false;
					if(model.animation.IsPlaying(attackAnim.name))
					{
						
						// Slows every state on this object's own Animation, not on
						// model.animation, to a fifth of normal speed.
						foreach (AnimationState state in animation)
				        {
								state.speed = 0.2f;
				        }

						Invoke("Spark",0.5f);
						isDrawBloodTexture = true;
					
						Vector3 direction = player.transform.position - transform.position;
						// Integer Range excludes the max, so hitSoundRoll is 0..4 and 0 is a
						// 1-in-5 chance per frame.
						int hitSoundRoll = Random.Range(0, 5);
						RaycastHit hit;
						// The ray starts 0.1 above the soldier and the first collider hit decides,
						// so anything in between blocks the damage.
						if (Physics.Raycast(transform.position+new Vector3 (0,0.1f,0), direction, out hit))
						{
							// only do damage if we hit the player
							if (hit.collider.tag == "Player" || hit.collider.tag == "MainCamera")
							 {
							     isDrawBloodTexture = true;
								isDrawBloodTexture1 = true;			
										// Attack runs every frame in range, so a hit queues
										// blood_display and health only while no health call is
										// waiting. Each health call costs 1000 health.
										if (!IsInvoking("health"))
										{
										Invoke("blood_display",1);							
								Invoke("health",3);
										}
							
								 
						
							if (hitSoundRoll == 0)
							{
							isZombieHitPlayer = true;
						
							Vector3 dir = hit.point - transform.position;
							Vector3 reflectedVector = Vector3.Reflect(dir, hit.normal);
							
							Debug.DrawLine(transform.position, hit.point, Color.red);
							Debug.DrawRay(hit.point, reflectedVector, Color.green);
							
							// isZombieHit keeps at most one attack sound pending; PlayAudioClip
							// clears it when the sound plays.
							if(!isZombieHit)
							{
							isZombieHit = true;
							Invoke("SoliderHitPlayer",1.3f);
							}
							
							}
							 }
						}
					}
					
		
					
					// Cleared at the end of each call, so the flag reads false once Attack
					// returns.
					isDrawBloodTexture = false;
					}
	
	
	IEnumerator AttackAnimation()
    {
		animation.CrossFade(attackAnim.name);
    	Invoke("Spark",0.5f);
    	yield return new WaitForSeconds(animation[attackAnim.name].length);
    	
    }
    
    private void SoliderHitPlayer()
    {
	    PlayAudioClip(zombieAttack1, transform.position, 0.7f);
    }
    
    private void ZombieRun()
    {
	    model.animation.CrossFade(moveAnim.name);
	    audio.PlayOneShot(zombieFootStep);
    }
    
    private void ReloadAnimStop()
    {
	isEnemyHitDown = false;
	model.animation.Stop(ReloadAnim.name);
    }
    private void PlayAudioClip(AudioClip clip, Vector3 position, float volume)  
	{  
		  // A temporary object carries the 3D sound at the given position and is destroyed once
		  // the clip length has passed; the same clip also plays on this object's own source at
		  // volume scale 2.
		  GameObject go = new GameObject("One shot audio");  
		  go.transform.position = position;  
		  AudioSource source = go.AddComponent<AudioSource>();  
		  source.clip = clip;  
		  source.volume = volume;  
		  source.minDistance=20;
		  source.Play();  
		  	audio.PlayOneShot(clip,2);	
		  Destroy(go, clip.length);  
		  isZombieHit = false;
	}
	
	void health(){
		
		// The cosine of Time.time times 2π gives an intensity between 0 and 1, sampled once per
		// call: at Time.time 10.25, t is 20.5π, the cosine is 0 and both red lights get 0.5.
		float t = Time.time * 2 * Mathf.PI ;
		float a = (Mathf.Cos(t) * 0.5f) + 0.5f;
		redlight2.light.intensity = a;
		redlight.light.intensity = a;
		redlight2.SetActive(true);
		redlight.SetActive(true);
		whitelight.SetActive(false);
		whitelight2.SetActive(false);
		GamePlay.playerHealth -= 1000f;
		model.animation.Stop(attackAnim.name);
		rigidbody.constraints = RigidbodyConstraints.FreezeRotationX |RigidbodyConstraints.FreezeRotationZ 
| RigidbodyConstraints.FreezeRotationY;

	}
	void blood_display(){
		
		// Switches from FapCamera to bloodcamera, which Start deactivated.
		FapCamera.SetActive(false);
		bloodcamera.SetActive(true);
		
		
		
	}
}
