/*
 * Drives an enemy on a NavMeshAgent through three states held in the static string state. It is
 * "roaming" between seven fixed waypoints, "direct chasing" once the player has stayed in its view
 * cone longer than noticeTime, and "hunting" after sight is lost mid-chase, when it heads for the
 * player and breaks through LanterenLight.activeDoor. Update recomputes sight, distance and state
 * every frame. Short self-restarting coroutines act as timers: SeeYou counts time seen, Timer
 * counts time lost, HurtDelay gates attacks, and SoundWait with EmitSounds loops the noises.
 * Player movement and flashlight flags come from other classes' statics, and panic and damage go
 * out the same way.
 */
using UnityEngine;
using System.Collections;

public class DecayedScript : MonoBehaviour {
	private NavMeshAgent Controller;
	private float dist;
	public static string state = "roaming";
      public static float pincherdistance;
      public HealthSystem healthsystem;
      private bool hurtEnabled = true;
      private float speed = 16.0f;
      public GameObject player;
      public FOVCheck fovcheck;
      /// <summary>
      /// The first four points form the corners of a rectangle and the last three lie inside it;
      /// Wait relies on that split.
      /// </summary>
      private Vector3[] waypoints = {new Vector3(266.0f,40.2f,-235.0f), new Vector3(267.9f,40.2f, -52.0f), new Vector3(52.9f,40.2f,-52.0f), new Vector3(52.9f,40.2f,-235.0f), new Vector3(131.7f,40.2f,-137.0f), new Vector3(189.0f,40.2f,-137.6f), new Vector3(157.0f,40.2f,-95.3f)};
      public static float timeLost;
      private bool chasing = false;
      private bool slowdownbro;
      
      private bool waitPlease;
      private bool doorHunting;
      public static GameObject door;
      public AudioClip doordie;
      private int currentSound = 1;
      private float randomTime;
      private bool inpincherfov;
      public static bool lineofsight;
      public vp_FPSPlayer fpsplayer;
      private int fovamount;
      private bool isWaiting;
      private int oldWaypoint;
      public AudioClip sound1;
      public AudioClip sound2;
      public AudioClip sound3;
      public AudioClip sound4;
      public AudioClip sound5;
      public AudioClip sound6;
      private bool dropwaypoint;
      private float timenotseen;
      public static bool killme;
      private bool huntingplayer;
      private bool emitsound;
      private float noticeTime;
      private bool runonce;
      private float timeSeen;
      private int nextWaypoint;
      private float playerDist;
	// Use this for initialization
	void Start () {
            runonce = false;
            Controller = GetComponent<NavMeshAgent> ();
            Controller.acceleration = 1000;
            state = "roaming";
            StartCoroutine ("SoundWait");
            StartCoroutine ("NotSeen");
            nextWaypoint = Random.Range(0, 7);
            timeSeen = 0.0f;
            runonce = false;
	}
	
	// Update is called once per frame
	void Update () {
            // Distance from player variable.
            if (inpincherfov && !runonce) {
                // runonce keeps a single SeeYou chain alive. SeeYou clears runonce when the player
                // leaves view or the chase starts.
                runonce = true;
                StartCoroutine("SeeYou");
            }
            playerDist = Vector3.Distance (player.transform.position, transform.position);
            // Farther players take longer to notice: at 25 units noticeTime is 25/50 + 0.5 = 1.0 s
            // of sight, and at 50 units it is 1.5 s.
            noticeTime = (playerDist / 50) + 0.5f;
            dist = Controller.remainingDistance;
          // Arrival test: under 2 units left starts Wait once. The > 0 check skips a zero
          // distance, and isWaiting clears only once the agent is more than 5 units from its new
          // target.
          if (dist < 2.0f && !isWaiting && dist > 0.0f) {
            isWaiting = true;
            StartCoroutine("Wait");
          }
          if (dist > 5.0f && isWaiting) {
          	isWaiting = false;
          }
          if (LanterenLight.flashlightOn) {
              // Half-angle in degrees for the Vector3.Angle check below: 70 gives a 140° cone
              // while the flashlight is on, and 50 gives a 100° cone otherwise.
              fovamount = 70;
          }  else {
            fovamount = 50;
          }
          // Noise detection while roaming: running is heard within 40 units and walking within 20.
          // WalkWaypoint sends the agent to where the player stood at that moment and blocks a new
          // fix for 9 seconds.
          if (vp_FPSPlayer.plrrun && state == "roaming" && playerDist < 40.0f) {
            huntingplayer = true;
            if (!emitsound) {
            	StartCoroutine("EmitSounds");
            	emitsound = true;
            }
            if (!dropwaypoint) {
            	dropwaypoint = true;
            	StartCoroutine("WalkWaypoint");
            }
          }
          if (vp_FPSPlayer.plrwalk && state == "roaming" && playerDist < 20.0f) {
            huntingplayer = true;
            if (!emitsound) {
            	StartCoroutine("EmitSounds");
            	emitsound = true;
            }
            if (!dropwaypoint) {
            	dropwaypoint = true;
            	StartCoroutine("WalkWaypoint");
            }
          }
          // Once the player stops walking and the agent is within 5 units of its target, it picks
          // a fresh random waypoint and drops the hunt.
          if (!vp_FPSPlayer.plrwalk && state == "roaming" && dist < 5.0f && huntingplayer) {
          	nextWaypoint = Random.Range(0, 7);
          	huntingplayer = false;
          }
          if (huntingplayer && playerDist > 70.0f) {
            state = "roaming";
            killme = true;
          }
          // End variable.
          // Called to locate line of sight with enemy.
          CheckSightLine();
          // End call.
          // Check for state in the long chase.
          if (!inpincherfov && !chasing) {
            // chasing stays true after sight is lost, so the agent moves to "hunting" instead of
            // "roaming" until CheckSightLine clears it.
            state = "roaming";
          } else if (inpincherfov && timeSeen > noticeTime) { 
            timenotseen = 0.0f;
            state = "direct chasing";
            chasing = true;
            timeLost = 0;
            doorHunting = false;
          } else if (!inpincherfov && chasing) {
            state = "hunting";
          }
          // End state.
          if (slowdownbro) {
          	// HurtDelay sets slowdownbro for 4.5 seconds after a hit or a broken door. Meanwhile
          	// the agent walks at 5 and the run speed below is skipped.
          	animation.Play("SeekerWalk");
          	Controller.speed = 5.0f;
          }
          // Specific call for the direct chasing state.
          if (state == "direct chasing") {
            transform.LookAt(new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z), Vector3.up);
            // 0.1 a second of chase; deltaTime is 0 while the game is paused, so panic stops rising.
            PanicSystem.panic+=0.1f*Time.deltaTime;
          }
          // End call.
          if (inpincherfov && playerDist > 8.0f) {
            Controller.destination = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
            if (!slowdownbro) {
            	Controller.speed = 14;
            	animation.Play("SeekerRun");
            }
          } else if (state == "hunting") {
            Controller.speed = 8;
            animation.Play("SeekerRun");
            Controller.destination = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
          }
          // Raycast for the farther objects.
          RaycastHit hit;
           Vector3 target2plr = (player.transform.position - transform.position);
          // The ray starts 1.75 up and one unit ahead of the agent and reaches 85 units. Only a
          // first hit tagged "Player" counts as sight, and a miss leaves lineofsight as it was.
          if(Physics.Raycast(transform.position + (Vector3.up * 1.75f) + transform.forward, target2plr, out hit, 85)){
          	if(hit.collider.gameObject.tag.Equals("Player")){
                lineofsight = true;
          	} else {
            lineofsight = false;
          	}
          }
          // Example: with the flashlight on, a player 60° off the agent's forward axis is in view
          // (60 < 70). With it off, the same player is not (60 > 50).
          if (Vector3.Angle(target2plr, transform.forward) < fovamount && lineofsight)
            inpincherfov = true;
          else {
            inpincherfov = false;
          }
          
          // An attack needs all four: under 9 units, in view, direct chasing, and hurtEnabled,
          // which stays false until HurtDelay restores it 1.5 seconds later.
          if(playerDist < 9.0f && inpincherfov && state == "direct chasing" && hurtEnabled == true){
              healthsystem.HurtPlayer();
              // The hit's sound takes over the sound loop instead of starting a second one.
              StopCoroutine("SoundWait");
              StartCoroutine("EmitSounds");
              StartCoroutine("HurtDelay");
              hurtEnabled = false;
          }
          if (state == "roaming" && !slowdownbro) {
          	animation.Play("SeekerWalk");
          	doorHunting = false;
          	// A roaming agent walks its waypoint path at 5, or 7 while the player runs. During a
          	// noise hunt, the target set by WalkWaypoint is kept.
          	if (!huntingplayer) Controller.destination = waypoints[nextWaypoint];
          	if(vp_FPSPlayer.plrrun){
          	Controller.speed = 7;
          	} else {
          	Controller.speed = 5;
          	}
          }
          if (state == "hunting" && LanterenLight.activeDoor != null) {
            doorHunting = true;
            Controller.destination = new Vector3(LanterenLight.activeDoor.transform.position.x, LanterenLight.activeDoor.transform.position.y, LanterenLight.activeDoor.transform.position.z);
            // Within 7.5 units of the active door it breaks through, destroying the door's parent
            // object; the > 0 test skips the frame where the new path is still being computed.
            if (Controller.remainingDistance < 7.5f && Controller.remainingDistance > 0) {
              timeLost = 0.0f;
              audio.PlayOneShot(doordie, 1f);
              Destroy(LanterenLight.activeDoor.transform.parent.gameObject);
              PanicSystem.panic+=10.0f;
              StartCoroutine("HurtDelay");
            }
          }
          pincherdistance = playerDist;
          if (playerDist > 65.0f) {
            timenotseen = 0.0f;
          }
          // Clear us of doubts.
          if (playerDist < 8.75f && inpincherfov) {
            // Under 8.75 units with the player in view, it stops and enters direct chase at once,
            // skipping the noticeTime wait.
            Controller.speed = 0.0f;
            state = "direct chasing";
            chasing = true;
            timeLost = 0;
            doorHunting = false;
          }
	}
	
      IEnumerator HurtDelay(){
          slowdownbro = true;
          yield return new WaitForSeconds(1.5f);
          hurtEnabled = true;
          yield return new WaitForSeconds(3.0f);
          slowdownbro = false;
      }
      
      /// <summary>
      /// Picks the next patrol point after arrival: from a corner (index 0 to 3) it draws from 4 to
      /// 6, otherwise from all seven. The loops redraw only while the pick equals oldWaypoint, so a
      /// nextWaypoint that already differs is kept.
      /// </summary>
      IEnumerator Wait() {
        yield return new WaitForSeconds(0.01f);
          if (nextWaypoint < 4) {
      				while (oldWaypoint == nextWaypoint) {
      					nextWaypoint = Random.Range(4, 7);
      				}
      		} else {
      					while (oldWaypoint == nextWaypoint) {
      					  nextWaypoint = Random.Range(0, 7);	
      					}
      		}
      	oldWaypoint = nextWaypoint;
      	Controller.speed = 5.0f;
      }
	/// <summary>
	/// Called every frame from Update. While the player is out of view, Timer adds about 0.1 to
	/// timeLost every 0.1 s. Past 4 a direct chase drops to hunting; past 6 the agent returns to
	/// roaming and picks a new waypoint. Any frame in view resets timeLost to 0.
	/// </summary>
	void CheckSightLine() {
        if(inpincherfov==false){
          if (waitPlease == false) {
            waitPlease = true;
            StartCoroutine("Timer");
          }
          if (timeLost > 4.0f && chasing) {
            if (state == "direct chasing") {
              state = "hunting";
            }
          }
          if (timeLost>6.0f){
            chasing = false;
            timeLost = 0.0f;
            state = "roaming";
            isWaiting = true;
            StartCoroutine("Wait");
          }
        }else{
          timeLost = 0.0f;
        }
		
	}
	
	IEnumerator Timer () { 
		timeLost+=0.1f;
		yield return new WaitForSeconds(0.1f);
		waitPlease = false;
	}
	
	IEnumerator EmitSounds () {
		yield return new WaitForSeconds(0.01f);
		currentSound = Random.Range(1, 7);
		if (currentSound == 1) {
			audio.PlayOneShot(sound1);
		} else if (currentSound == 2) {
			audio.PlayOneShot(sound2);
		} else if (currentSound == 3) {
			audio.PlayOneShot(sound3);
		} else if (currentSound == 4) {
			audio.PlayOneShot(sound4);
		} else if (currentSound == 5) {
			audio.PlayOneShot(sound5);
		} else if (currentSound == 6) {
			audio.PlayOneShot(sound6);
		}
		StartCoroutine("SoundWait");
	}
	
	/// <summary>
	/// Pause between noises is 3 to 8 seconds, cut to 2 to about 5.3 while hunting and 1.5 to 4 in
	/// direct chase.
	/// </summary>
	IEnumerator SoundWait() {
		randomTime = Random.Range (3.0f, 8.0f);
          if (state == "hunting") {
            randomTime = randomTime / 1.5f;
          } else if (state == "direct chasing") {
            randomTime = randomTime / 2;
          }
		yield return new WaitForSeconds(randomTime);
		// EmitSounds restarts SoundWait, so the pair loops forever; a hit restarts the loop, and
		// the first time the player is heard adds a second one.
		StartCoroutine("EmitSounds");
         // dist is the agent's remaining path distance from Update, not the player distance. Each
         // noise while it is under 70 raises panic by 1.
         if (dist < 70.0f) {
           PanicSystem.panic++;
         }
      }

      IEnumerator WalkWaypoint() {
      	Controller.destination = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
      	yield return new WaitForSeconds(9.0f);
      	dropwaypoint = false;
      }

      /// <summary>
      /// Adds 1 to timenotseen every second for the agent's lifetime. Update zeroes it when the
      /// player is beyond 65 units or the chase begins.
      /// </summary>
      IEnumerator NotSeen() {
        yield return new WaitForSeconds(1.0f);
        timenotseen++;
        StartCoroutine("NotSeen");
      }
      /// <summary>
      /// Adds 0.1 to timeSeen every 0.1 s while the player stays in view outside direct chase. Once
      /// either condition fails, it zeroes timeSeen and clears runonce so Update can start a new
      /// count.
      /// </summary>
      IEnumerator SeeYou() {
        if (inpincherfov && state != "direct chasing") {
          yield return new WaitForSeconds(0.1f);
          timeSeen+=0.1f;
          StartCoroutine("SeeYou");
        } else {
        timeSeen = 0.0f;
        runonce = false;
        }

      }
}
