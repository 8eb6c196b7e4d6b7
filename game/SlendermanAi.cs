/*
 * Drives a stalking enemy that alternates between visible phases, in which it faces the player,
 * walks toward them and can kill or frighten them, and hidden phases, in which it relocates near
 * them. The active flag links the two: Update hides the mesh and collider while it is false, and
 * the Teleport and TeleportWait coroutines flip it while chaining into each other. An Angry loop
 * raises a shared aggression counter, which ChangeProperties maps to movement and teleport tuning.
 */
using UnityEngine;
using System.Collections;

public class SlendermanAi : MonoBehaviour {

public GameObject player;

private float distance;

private bool active;
private int randompos;
private bool jumpplayed;

public AudioClip jumpscare;
public GameObject childmesh;

private float speed;
private float mindistance;
private float maxDistance;
private float teleportWaitTime;

private bool dontflow=false;

/// <summary>
/// This is shared across instances, and Start resets it to 10.
/// </summary>
public static int aggressionLevel;

	// Use this for initialization
	void Start () {
		active=true;
		jumpplayed=false;
		// Coroutines are started by name so that the name-based StopCoroutine call in Update can
		// cancel TeleportWait.
		StartCoroutine("Teleport");
		dontflow=false;
		aggressionLevel=10;
		
		speed=4;
		maxDistance=80;
		teleportWaitTime=7;
		mindistance=30;
		
		
		StartCoroutine("Angry");
	}
	
	// Update is called once per frame
	void Update () {
		
		// dontflow latches so the wait restarts once when full vision begins rather than every
		// frame. It is cleared again once full vision ends.
		if(FOVCheck.fullvision==true && !dontflow){
			StopCoroutine("TeleportWait");
			StartCoroutine("TeleportWait");
			dontflow=true;
		}
		
		Debug.Log(active);
		
		if(distance>maxDistance && active==true){
			active=false;
			StartCoroutine("Teleport");
		}
		
		if(FOVCheck.fullvision==false){
			dontflow=false;
		}
		
		// It steps forward only while the player has line of sight but is not fully looking at it.
		if(FOVCheck.lineofsight==true && active==true && FOVCheck.fullvision==false && KillPlayer.playerdead==false){
			transform.Translate(Vector3.forward*speed*Time.deltaTime);
		}
		
		// Aiming at the player's position at its own height keeps rotation about the vertical
		// axis, so forward movement stays level.
		transform.LookAt(new Vector3(player.transform.position.x,transform.position.y,player.transform.position.z), Vector3.up);
	
		distance = Vector3.Distance(player.transform.position, transform.position);
		
		if(active==false){
			childmesh.renderer.enabled=false;
			childmesh.GetComponent<CapsuleCollider>().enabled=false;
		}
		else{
			childmesh.renderer.enabled=true;
			childmesh.GetComponent<CapsuleCollider>().enabled=true;
		}
		
		// Inside 8 units the player dies. The jumpscare below needs 15 units and then waits out
		// the 15-second WarmDown.
		if(distance<8 && active==true){
			KillPlayer.playerdead=true;
		}
		
		if(distance<15 && active==true && FOVCheck.fullvision==true && jumpplayed==false){
			audio.PlayOneShot(jumpscare);	
			jumpplayed=true;
			StartCoroutine("WarmDown");
		}
	}
	
	IEnumerator WarmDown(){
		yield return new WaitForSeconds(15);
		jumpplayed=false;
	}
	
	IEnumerator Teleport(){
	
		if(KillPlayer.playerdead==false){
			Debug.Log("Teleport");
			yield return new WaitForSeconds(0.1f);
			
			active=false;
			
			// Steps 7 units on both x and z toward the player's side. Starting at (0,0) with the
			// player at (10,10), it moves to (7,7). A tie on either axis falls to the last branch.
			if(transform.position.x<player.transform.position.x && transform.position.z<player.transform.position.z){
				transform.position=new Vector3(transform.position.x+7,transform.position.y,transform.position.z+7);
			}
			else if(transform.position.x<player.transform.position.x && transform.position.z>player.transform.position.z){
				transform.position=new Vector3(transform.position.x+7,transform.position.y,transform.position.z-7);
			}
			else if(transform.position.x>player.transform.position.x && transform.position.z>player.transform.position.z){
				transform.position=new Vector3(transform.position.x-7,transform.position.y,transform.position.z-7);
			}
			else{
				transform.position=new Vector3(transform.position.x-7,transform.position.y,transform.position.z+7);
			}
			
			RaycastHit hit;
			// A downward ray of 10 units checks for ground under the new spot. If there is none,
			// the coroutine restarts and steps again from here.
			if(Physics.Raycast( transform.position,-Vector3.up, out hit,10)) {
				
				// distance comes from the last Update, before this step. When too close, it moves
				// 300 units away on x and z and retries; when looked at or too far, it retries.
				if(FOVCheck.fullvision==false && distance<maxDistance){
					if(distance>mindistance){
						active=true;
						StartCoroutine("TeleportWait");
					}
					else{
						transform.position=new Vector3(transform.position.x+300,transform.position.y,transform.position.z+300);
						StartCoroutine("Teleport");
					}
				}
				else{
					StartCoroutine("Teleport");
				}
				
			}
			else{
				StartCoroutine("Teleport");			
			}
		}
	}
	
	/// <summary>
	/// Marks it visible, then relocates after teleportWaitTime seconds, so visible phases repeat
	/// while the player lives.
	/// </summary>
	IEnumerator TeleportWait(){
		active=true;
		yield return new WaitForSeconds(teleportWaitTime);
		StartCoroutine("Teleport");			
	}
	
	public void ChangeProperties(){
		
	
		// The bounds are strict, so values of 10 or below, exact multiples of ten such as 20, and
		// 120 or above match no band and leave the settings unchanged.
		if(aggressionLevel<20 && aggressionLevel>10){
		speed=6;
		maxDistance=80;
		teleportWaitTime=7;
		mindistance=30;
		
		}
		else if(aggressionLevel>20 && aggressionLevel<30){
		speed=8;
		maxDistance=75;
		teleportWaitTime=6;
		mindistance=25;
		}
		else if(aggressionLevel>30 && aggressionLevel<40){
		speed=10;
		maxDistance=60;
		teleportWaitTime=5.5f;
		mindistance=20;
		}
		else if(aggressionLevel>40 && aggressionLevel<50){
		speed=10;
		maxDistance=55;
		teleportWaitTime=5;
		mindistance=16;
		}
		else if(aggressionLevel>50 && aggressionLevel<60){
		speed=12;
		maxDistance=50;
		teleportWaitTime=5;
		mindistance=15;
		}
		else if(aggressionLevel>60 && aggressionLevel<70){
		speed=16;
		maxDistance=40;
		teleportWaitTime=4.5f;
		mindistance=12;
		}
		else if(aggressionLevel>70 && aggressionLevel<80){
		speed=16;
		maxDistance=40;
		teleportWaitTime=3.5f;
		mindistance=8;
		}
		else if(aggressionLevel>80 && aggressionLevel<90){
		speed=16;
		maxDistance=35;
		teleportWaitTime=3.5f;
		mindistance=8;
		}
		else if(aggressionLevel>90 && aggressionLevel<100){
		speed=17;
		maxDistance=30;
		teleportWaitTime=3.5f;
		mindistance=8;
		}
		else if(aggressionLevel>100 && aggressionLevel<110){
		speed=18;
		maxDistance=30;
		teleportWaitTime=3;
		mindistance=8;
		}
		else if(aggressionLevel>110 && aggressionLevel<120){
		speed=18;
		maxDistance=25;
		teleportWaitTime=3;
		mindistance=8;
		}
				
	}
	
	/// <summary>
	/// Restarts itself after each wait, so the counter climbs once every 9 seconds: it is 11 after
	/// 9 s and 20 after 90 s.
	/// </summary>
	IEnumerator Angry(){
		yield return new WaitForSeconds(9);
		aggressionLevel++;
		StartCoroutine("Angry");
		
	}
	
}
