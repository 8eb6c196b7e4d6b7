/*
 * Drives a NavMeshAgent enemy through three string states: roaming between four fixed waypoints,
 * direct chasing once the player has stayed in its view cone for a distance-based notice time or
 * is within 12 units in line of sight, and hunting toward the player after sight is lost.
 * Coroutines keep the timing: SeeYou counts time seen, Timer counts time lost, HurtDelay paces
 * attacks, and SoundWait with EmitSounds loops state-specific clips. About six seconds out of
 * sight while chasing returns it to roaming and triggers a respawn through PincherSpawn.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// AI for the Pincher enemy class
/// </summary>
public class PincherScript : MonoBehaviour
{
    private NavMeshAgent Controller;
    private int nextWaypoint;
    private float dist;
    private bool isWaiting;
    private int oldWaypoint;
    private int fovamount;
    /// <summary>
    /// runonce is true while a SeeYou chain is running, so Update starts only one at a time.
    /// </summary>
    private bool runonce;
    public HealthSystem healthsystem;
    public GameObject player;
    public FOVCheck fovcheck;
    /// <summary>
    /// Static fields here are shared by every instance and can be read by other scripts.
    /// </summary>
    public static string state;
    public static float timeLost;
    private bool chasing;
    /// <summary>
    /// slowdownbro is true for six seconds after HurtDelay starts; meanwhile Update plays Anim_1,
    /// blocks the chase animation and the chase speed of 13, and skips the roaming waypoint logic.
    /// </summary>
    private bool slowdownbro;
    private bool waitPlease;
    private float speed = 16f;
    private bool doorHunting;
    public static GameObject door;
    public AudioClip doordie;
    private int currentSound = 1;
    private float randomTime;
    private bool hurtEnabled = true;
    private bool inpincherfov;
    public static bool lineofsight;
    public vp_FPSPlayer fpsplayer;
    public PincherSpawn pincherspawn;
    public static float pincherdistance = 0;
    private float noticeTime;
    private float timeSeen;

    /// <summary>
    /// Patrol points in world coordinates; Start and Wait pick indices 0 to 3, so the selection
    /// rules assume exactly four entries.
    /// </summary>
    private Vector3[] waypoints = new Vector3[]
                                      {
                                          new Vector3(132f, 42f, -145f), new Vector3(132f, 42f, -215f),
                                          new Vector3(207, 42f, -160f), new Vector3(240, 42f, -130f)
                                      };

    // non movement related sounds
    public AudioClip spawnsound;
    // movement related sounds
    public AudioClip roaming1;
    public AudioClip roaming2;
    public AudioClip roaming3;
    public AudioClip chase1;
    public AudioClip chase2;
    public AudioClip chase3;
    public AudioClip hunting1;
    public AudioClip hunting2;
    public AudioClip hunting3;

    private void Start()
    {
        runonce = false;
        Controller = GetComponent<NavMeshAgent>();
        // Integer Random.Range excludes the maximum, giving a start index of 0 to 3; oldWaypoint
        // matches it so Wait treats it as the current point.
        nextWaypoint = Random.Range(0, 4);
        oldWaypoint = nextWaypoint;
        Controller.acceleration = 1000;
        state = "roaming";
        StartCoroutine("SoundWait");
        audio.PlayOneShot(spawnsound, 1);
        timeSeen = 0;
    }

    private void Update()
    {
        // widen the field of view while the flashlight is on
        if(LanterenLight.flashlightOn == true)
        {
            fovamount = 70;
        }
        else
        {
            fovamount = 50;
        }

        // respawn waypoint
        if(PincherSpawn.respawn == true)
        {
            // Respawn hid the object, which stopped Timer and the sound loop; start them again.
            waitPlease = false;
            StartCoroutine("SoundWait");
            if(lineofsight == false)
            {
                PincherSpawn.respawn = false;
            }
            else
            {
                transform.position = new Vector3(240.8f, 40.12f, -119.4f);
                PincherSpawn.respawn = false;
            }
        }

		// SeeYou is started at most once per sighting; it clears runonce itself when the sighting
		// ends.
		if(inpincherfov == true && runonce == false)
		{	
			runonce = true;
			StartCoroutine("SeeYou");
		}
        
        // CheckSightLine and the state tests below read inpincherfov and noticeTime as they were
        // set near the end of the previous frame.
        CheckSightLine();

        // state machine and 'see delay' functionality
        if (inpincherfov == false && chasing == false)
        {
            state = "roaming";
        }
        else if(inpincherfov == true && timeSeen > noticeTime)
        {
            // Example: at 25 units noticeTime is 25 / 50 + 0.5 = 1 second, so SeeYou must count
            // just over a second of continuous sight before the chase starts.
            state = "direct chasing";
            chasing = true;
            timeLost = 0;
            doorHunting = false;
        }
        else if (inpincherfov == false && chasing == true)
        {
            state = "hunting";
        }

        if(inpincherfov == true)
        {
            timeLost = 0;
        }      

        // speed and animation logic
        if (slowdownbro == true)
        {
            animation.Play("Anim_1");
            Controller.speed = 4;
        }
        if (state == "direct chasing")
        {
            transform.LookAt(new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z), Vector3.up);
            PanicSystem.panic += (1f * Time.deltaTime);
        }
        if (state == "direct chasing" && slowdownbro != true)
        {
            animation.Play("Anim_10");
        }

        // movement engine update and logic
        float playerDist = Vector3.Distance(player.transform.position, transform.position);
        noticeTime = (playerDist / 50f) + 0.5f;

        // Seeing the player beyond 8 units sends the agent straight at them at speed 13; this
        // branch wins over the hunting and roaming ones.
        if (inpincherfov == true && playerDist > 8f)
        {
            Controller.destination = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
            if (slowdownbro != true)
            {
                Controller.speed = 13;
            }
        }
        else if (state == "hunting")
        {
            Controller.speed = 9f;
            animation.Play("Anim_10");
            Controller.destination = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
        }
        else if (state == "roaming")
        {
            // Every remaining case uses a base speed of 3 scaled by KeyCardController.pinchermult.
            Controller.speed = 3f * KeyCardController.pinchermult;
        }
        else
        {
            Controller.speed = 3f * KeyCardController.pinchermult;
        }

        // checks player line of sight, distance and checks if the player is in FOV
        RaycastHit hit;
        Vector3 vecToPlayer = player.transform.position - transform.position;

        // The ray starts 1.75 units up and one unit ahead of the object and reaches 85 units; when
        // it hits nothing, lineofsight keeps its previous value.
        if (Physics.Raycast(transform.position + Vector3.up * 1.75f + transform.forward, vecToPlayer, out hit, 85))
        {
            if (hit.collider.gameObject.tag.Equals("Player"))    
            {
                lineofsight = true;
            }
            else
            {
                lineofsight = false;
            }
        }
        // Example: with the flashlight off, a player 60 degrees off forward is outside the 50
        // degree limit even with line of sight.
        if (Vector3.Angle(vecToPlayer, transform.forward) < fovamount && lineofsight == true)
        {
            inpincherfov = true;
        }
        else
        {
            inpincherfov = false;
        }        
        // An attack needs the player within 9 units; hurtEnabled then stays false until HurtDelay
        // sets it again 1.5 seconds later.
        if (playerDist < 9f && inpincherfov == true && state == "direct chasing" && hurtEnabled == true)  
        {
            healthsystem.HurtPlayer();
            // The hit's sound takes over the sound loop instead of starting a second one.
            StopCoroutine("SoundWait");
            StartCoroutine("EmitSounds");
            StartCoroutine("HurtDelay");
            hurtEnabled = false;
        }

        // roaming code
        if (state == "roaming" && slowdownbro != true)
        {
            animation.Play("Anim_1");
            doorHunting = false;
            Controller.destination = waypoints[nextWaypoint];
            dist = Controller.remainingDistance;
            // remainingDistance under 2 counts as arrival; isWaiting stays true until the next
            // path is longer than 5 units, so Wait starts once per arrival.
            if (dist < 2f && !isWaiting && dist > 0)
            {
                isWaiting = true;
                StartCoroutine("Wait");

            }
            if (dist > 5f && isWaiting == true)
            {
                isWaiting = false;
            }
        }

        // door hunting
        if(state == "hunting" && LanterenLight.activeDoor != null)
        {
            // This runs after the movement branch, so an active door replaces the player as the
            // hunting destination.
            doorHunting = true;
            Controller.destination = new Vector3(LanterenLight.activeDoor.transform.position.x, LanterenLight.activeDoor.transform.position.y, LanterenLight.activeDoor.transform.position.z);
            // Once within 7.5 units the door's parent object is destroyed; the > 0 test skips the
            // frame where the new path is still being computed, as in roaming.
            if (Controller.remainingDistance < 7.5f && Controller.remainingDistance > 0)
            {
                timeLost = 0;
                audio.PlayOneShot(doordie, 1);
                Destroy(LanterenLight.activeDoor.transform.parent.gameObject);
                PanicSystem.panic += 10;
                StartCoroutine("HurtDelay");
            }
        }

        pincherdistance = playerDist;
        // if the player is close and in line of sight, run towards them
        if (playerDist < 12f && lineofsight == true && state != "direct chasing")
        {

            // A close sighting skips the notice delay entirely; speed is zeroed for this frame and
            // set again by the movement logic on the next one.
            Controller.speed = 0;
            state = "direct chasing";
            chasing = true;
            timeLost = 0;
            doorHunting = false;
        }

        // pause movement state temporarily if chasing and close to player
        if (playerDist < 8.75f && state == "direct chasing" && inpincherfov == true)
        {
            // The stop range of 8.75 sits just inside the attack range of 9, so the enemy halts
            // where the attack check still passes.
            Controller.speed = 0;
        }
    }

    #region Coroutines

    /// <summary>
    /// Sets slowdownbro for six seconds in total and allows attacks again after the first 1.5.
    /// </summary>
    private IEnumerator HurtDelay()
    {
        slowdownbro = true;
        yield return new WaitForSeconds(1.5f);
        hurtEnabled = true;
        yield return new WaitForSeconds(4.5f);
        slowdownbro = false;
    }

    /// <summary>
    /// Picks the next waypoint after arrival: from 2 or 3 it goes to 0 or 1; from 0 or 1 it rerolls
    /// among all four until the index differs, since oldWaypoint equals nextWaypoint on entry.
    /// Example: from 0 the result is 1, 2 or 3.
    /// </summary>
    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.01f);
        if (nextWaypoint == 2 || nextWaypoint == 3)
        {
            nextWaypoint = Random.Range(0, 2);
        }
        else
        {
            while (oldWaypoint == nextWaypoint)
            {
                nextWaypoint = Random.Range(0, 4);
            }
        }
        oldWaypoint = nextWaypoint;
        Controller.speed = 5f;
    }

    #endregion

    /// <summary>
    /// Out of sight, Timer raises timeLost by 0.1 about every 0.1 seconds; once it passes 6 while
    /// chasing, the chase ends, the music is set to 1 and pincherspawn is asked to respawn this
    /// enemy.
    /// </summary>
    private void CheckSightLine()
    {
        if(inpincherfov == false)
        {
            if(waitPlease == false)
            {
                waitPlease = true;
                StartCoroutine("Timer");
            }
            if(timeLost > 6 && chasing == true)
            {
                chasing = false;
                timeLost = 0;
                state = "roaming";
                AmbientMusic.currentmusic = 1;
                pincherspawn.RespawnPincher();
            }
            
        }
        else
        {
            timeLost = 0;
        }
    }

    private IEnumerator Timer()
    {
        // The increment comes before the wait, so timeLost starts rising as soon as sight is lost.
        timeLost = timeLost + 0.1f;
        yield return new WaitForSeconds(0.1f);
        waitPlease = false;
    }

    /// <summary>
    /// Plays the next of three clips for the current state, advancing currentSound from 1 to 2 to 3
    /// and back to 1, then restarts SoundWait. currentSound is shared by all states, so a state
    /// change continues the cycle from the same position.
    /// </summary>
    private IEnumerator EmitSounds()
    {
        yield return new WaitForSeconds(0.01f);
        if (state == "roaming")
        {
            if (currentSound == 1)
            {
                audio.PlayOneShot(roaming1, 1);
                currentSound = 2;
                StartCoroutine("SoundWait");
                StopCoroutine("EmitSounds");
            }
            else if (currentSound == 2)
            {
                audio.PlayOneShot(roaming2, 1);
                currentSound = 3;
                StartCoroutine("SoundWait");
                StopCoroutine("EmitSounds");
            }
            else if (currentSound == 3)
            {
                audio.PlayOneShot(roaming3, 1);
                currentSound = 1;
                StartCoroutine("SoundWait");
                StopCoroutine("EmitSounds");
            }
        }
        else if (state == "hunting")
        {
            if (currentSound == 1)
            {
                audio.PlayOneShot(hunting1, 1);
                currentSound = 2;
                StartCoroutine("SoundWait");
                StopCoroutine("EmitSounds");
            }
            else if (currentSound == 2)
            {
                audio.PlayOneShot(hunting2, 1);
                currentSound = 3;
                StartCoroutine("SoundWait");
                StopCoroutine("EmitSounds");
            }
            else if (currentSound == 3)
            {
                audio.PlayOneShot(hunting3, 1);
                currentSound = 1;
                StartCoroutine("SoundWait");
                StopCoroutine("EmitSounds");
            }
        }
        else if (state == "direct chasing")
        {
            if (currentSound == 1)
            {
                audio.PlayOneShot(chase1, 1);
                currentSound = 2;
                StartCoroutine("SoundWait");
                StopCoroutine("EmitSounds");
            }
            else if (currentSound == 2)
            {
                audio.PlayOneShot(chase2, 1);
                currentSound = 3;
                StartCoroutine("SoundWait");
                StopCoroutine("EmitSounds");
            }
            else if (currentSound == 3)
            {
                audio.PlayOneShot(chase3, 1);
                currentSound = 1;
                StartCoroutine("SoundWait");
                StopCoroutine("EmitSounds");
            }
        }

    }

    private IEnumerator SoundWait()
    {
        // Float Random.Range gives 3 to 8 seconds; hunting divides this by 1.5 (2 to about 5.3)
        // and direct chasing by 2 (1.5 to 4).
        randomTime = UnityEngine.Random.Range(3f, 8f);
        if (state == "hunting")
        {
            randomTime = randomTime / 1.5f;
        }
        else if (state == "direct chasing")
        {
            randomTime = randomTime / 2f;
        }
        yield return new WaitForSeconds(randomTime);
        StartCoroutine("EmitSounds");    
        // Panic rises while the player is within 70 units.
        if(pincherdistance < 70)
        {
            PanicSystem.panic += 1;
        }
    }

	/// <summary>
	/// Each 0.1 second tick adds to timeSeen and starts a fresh SeeYou; once the player leaves view
	/// or the chase begins, the chain resets timeSeen and runonce.
	/// </summary>
	private IEnumerator SeeYou()
	{
		if(inpincherfov == true && state != "direct chasing")
		{
			yield return new WaitForSeconds(0.1f);
			timeSeen = timeSeen + 0.1f;
			StartCoroutine("SeeYou");
		}
		else
		{
			timeSeen = 0;
			runonce = false;
		}
	}
}
