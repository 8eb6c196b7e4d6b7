/*
 * Picks one of three variants for each of eight pages when the scene starts, enabling the chosen
 * variant's object and disabling the other two. Each page has three assigned objects, a, b and c,
 * and a private roll that selects among them. The rolls are made once in Start and never change
 * afterwards, and Update does nothing.
 */
using UnityEngine;

public class RandomPages : MonoBehaviour {

/// <summary>
/// These are the three alternatives for each page. All of them must be assigned, because every
/// branch below calls SetActive on all three objects of its page.
/// </summary>
public GameObject page1a;
public GameObject page1b;
public GameObject page1c;
public GameObject page2a;
public GameObject page2b;
public GameObject page2c;
public GameObject page3a;
public GameObject page3b;
public GameObject page3c;
public GameObject page4a;
public GameObject page4b;
public GameObject page4c;
public GameObject page5a;
public GameObject page5b;
public GameObject page5c;
public GameObject page6a;
public GameObject page6b;
public GameObject page6c;
public GameObject page7a;
public GameObject page7b;
public GameObject page7c;
public GameObject page8a;
public GameObject page8b;
public GameObject page8c;

/// <summary>
/// Each page gets a rolled value of 1, 2 or 3, which picks its variant a, b or c.
/// </summary>
private int page1;
private int page2;
private int page3;
private int page4;
private int page5;
private int page6;
private int page7;
private int page8;

		
	// Use this for initialization
	void Start () {
		
		// Unity's integer Random.Range excludes its upper bound, so Range(1,4) yields only 1, 2 or
		// 3. Each page is rolled independently, so several pages can land on the same letter.
		page1 = Random.Range(1,4);
		page2 = Random.Range(1,4);
		page3 = Random.Range(1,4);
		page4 = Random.Range(1,4);
		page5 = Random.Range(1,4);
		page6 = Random.Range(1,4);
		page7 = Random.Range(1,4);
		page8 = Random.Range(1,4);
		
		// Each branch sets all three objects of the page, so exactly one variant ends up active no
		// matter how they were left in the scene. For example, a roll of 2 enables page1b and
		// disables page1a and page1c.
		if(page1==1){
			page1a.SetActive(true);
			page1b.SetActive(false);
			page1c.SetActive(false);
		}	
		if(page1==2){
			page1a.SetActive(false);
			page1b.SetActive(true);
			page1c.SetActive(false);
		}	
		if(page1==3){
			page1a.SetActive(false);
			page1b.SetActive(false);
			page1c.SetActive(true);
		}
		
		if(page2==1){
			page2a.SetActive(true);
			page2b.SetActive(false);
			page2c.SetActive(false);
		}	
		if(page2==2){
			page2a.SetActive(false);
			page2b.SetActive(true);
			page2c.SetActive(false);
		}	
		if(page2==3){
			page2a.SetActive(false);
			page2b.SetActive(false);
			page2c.SetActive(true);
		}			
		
		if(page3==1){
			page3a.SetActive(true);
			page3b.SetActive(false);
			page3c.SetActive(false);
		}	
		if(page3==2){
			page3a.SetActive(false);
			page3b.SetActive(true);
			page3c.SetActive(false);
		}	
		if(page3==3){
			page3a.SetActive(false);
			page3b.SetActive(false);
			page3c.SetActive(true);
		}	
		
		if(page4==1){
			page4a.SetActive(true);
			page4b.SetActive(false);
			page4c.SetActive(false);
		}	
		if(page4==2){
			page4a.SetActive(false);
			page4b.SetActive(true);
			page4c.SetActive(false);
		}	
		if(page4==3){
			page4a.SetActive(false);
			page4b.SetActive(false);
			page4c.SetActive(true);
		}	
		
		if(page5==1){
			page5a.SetActive(true);
			page5b.SetActive(false);
			page5c.SetActive(false);
		}	
		if(page5==2){
			page5a.SetActive(false);
			page5b.SetActive(true);
			page5c.SetActive(false);
		}	
		if(page5==3){
			page5a.SetActive(false);
			page5b.SetActive(false);
			page5c.SetActive(true);
		}	
		
		if(page6==1){
			page6a.SetActive(true);
			page6b.SetActive(false);
			page6c.SetActive(false);
		}	
		if(page6==2){
			page6a.SetActive(false);
			page6b.SetActive(true);
			page6c.SetActive(false);
		}	
		if(page6==3){
			page6a.SetActive(false);
			page6b.SetActive(false);
			page6c.SetActive(true);
		}	
		
		if(page7==1){
			page7a.SetActive(true);
			page7b.SetActive(false);
			page7c.SetActive(false);
		}	
		if(page7==2){
			page7a.SetActive(false);
			page7b.SetActive(true);
			page7c.SetActive(false);
		}	
		if(page7==3){
			page7a.SetActive(false);
			page7b.SetActive(false);
			page7c.SetActive(true);
		}	
		
		// The last page follows the same pattern, and all three of its objects are switched on
		// every roll.
		if(page8==1){
			page8a.SetActive(true);
			page8b.SetActive(false);
			page8c.SetActive(false);
		}	
		if(page8==2){
			page8a.SetActive(false);
			page8b.SetActive(true);
			page8c.SetActive(false);
		}	
		if(page8==3){
			page8a.SetActive(false);
			page8b.SetActive(false);
			page8c.SetActive(true);
		}	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
