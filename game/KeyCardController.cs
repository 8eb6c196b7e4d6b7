/*
 * Tracks key-card pickups and guards a door that needs six of them. Clicking or pressing E on a
 * card within 4 units counts and destroys it. On this object's own collider it either reports how
 * many cards are missing or, with six, saves lantern supplies and difficulty, fades to black and
 * loads scene 10. Other scripts such as PincherSpawn read the static keycards count.
 */
using UnityEngine;
using System.Collections;

public class KeyCardController : MonoBehaviour {
	
	public static int keycards;
	int keycardtemp;
	BoxCollider collision;
	bool showtext;
	public GUIStyle pickText;
	int cardsleft; 
	bool showcollecttext;
	public AudioClip error;
	public AudioClip access;
	public AudioClip collect;
	bool activated;
	bool iwin;
	float zAlpha;
	public Texture black;
	bool once;
	public static float pinchermult = 1;
	
	
	void Start () {
		// Statics outlive scene loads, so the count is zeroed each time the scene starts.
		keycards=0;
		keycardtemp=0;
		collision= GetComponent<BoxCollider>();
		showtext=false;
		cardsleft=6;
		activated=false;
		pinchermult=1;
	}
	
	void Update () {
		
		
		// At 0.5 per second the fade reaches full black in about 2 s, and WinLevel then waits 1 s
		// more.
		if (iwin && zAlpha<1){
			zAlpha+=0.5f*Time.deltaTime;
		}
		if(zAlpha>0.99f && !once){
			once=true;
			StartCoroutine("WinLevel");
		}
		
		if(Input.GetMouseButtonDown(0) || Input.GetKeyDown("e"))
		{
		Ray ray1= Camera.main.ScreenPointToRay(new Vector3(Screen.width*0.5f,Screen.height*0.5f,0));
		RaycastHit hit1;
		if ( Physics.Raycast (ray1, out hit1, 4)){
			if (hit1.collider.gameObject.name=="KeyCard"){
				keycards+=1;
				Destroy(hit1.collider.gameObject);
				audio.PlayOneShot(collect,1);
				
			}
			// The showtext check keeps a click during the 3 s message from restarting it.
			if (hit1.collider==collision){
				if(!showtext) {
					if (keycards<6){
					StartCoroutine("ShowCards");}
					else if(!activated){
						activated=true;
						iwin=true;
						audio.PlayOneShot(access,1);
						gameObject.tag="NullTag";
						PlayerPrefs.SetInt("batteriessave", LanterenLight.batteries);
						PlayerPrefs.SetInt("medicinesave", LanterenLight.medicine);
						PlayerPrefs.SetFloat("batterysave", LanterenLight.battery);
						if (MenuScript.difficulty=="normal"){
						PlayerPrefs.SetInt("survivor",0);
						}
						else {
							PlayerPrefs.SetInt("survivor",1);
							}
					}
				}
			}
		}
		}
		
		// Comparing with the last seen count shows the collected message once per increase.
		if (keycards>keycardtemp){
			keycardtemp=keycards;
			StartCoroutine("ShowCardText");
		}
	}
	
	IEnumerator ShowCards(){
		showtext=true;
		// For example, with 2 cards collected this reports 4 more.
		cardsleft=6-keycards;
		audio.PlayOneShot(error,1);
		yield return new WaitForSeconds(3);
		showtext=false;
	}
	
	IEnumerator ShowCardText(){
		showcollecttext=true;
		yield return new WaitForSeconds(3);
		showcollecttext=false;
		
	}
	
	void OnGUI () {
		if (showtext){
			GUI.Label ( new Rect ( Screen.width/2-100,Screen.height/2+30,200,20), cardsleft + " More Key Cards Required",pickText);
		}
		if (showcollecttext){
			GUI.Label ( new Rect ( Screen.width/2-100,Screen.height/2+30,200,20), keycards + "/6 Key Cards Collected",pickText);
		}
		
		if (iwin) {
			Color GuiColor = GUI.color;
			GUI.color = new Color(GuiColor.r, GuiColor.g, GuiColor.b, zAlpha);
			GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height), black, ScaleMode.StretchToFill, true);
			GUI.color = GuiColor;
		}
	}
	
	IEnumerator WinLevel() {
		yield return new WaitForSeconds(1);
		Application.LoadLevel(10);
	}
}
