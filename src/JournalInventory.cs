/*
 * Stores collected journal entries and draws a paused, full-screen journal browser. addJournal
 * saves a title and text, plays a sound and opens that entry at once. While the browser is open,
 * OnGUI freezes time and disables mouse look, and it restores both once the browser closes.
 * drawList picks between the list of titles, where a click opens an entry, and a single entry with
 * a Back button; the scroll view is sized for whichever mode is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class JournalInventory : MonoBehaviour
{
	public Texture backgroundTexture;
	public Texture  mainBoxTexture;
	public Texture  scrollViewTexture;

	private bool drawJournals;
	private bool drawOneJournal;
	private int currentJournal;
	
	private Rect scrollView;
	private Rect scrollViewRect;
	
	public float mainBoxWidth = 1000;
	
	public float scrollViewTopPadding = 200 ;
	public float padding = 20 ;
	public float journalPadding = 10 ;
	
	public float titleWidth = 200;
	public float titleHeight = 40;
	
	private Rect mainBox;
		
	public GUISkin guiSkin;
	public GUIStyle listStyle;
	public GUIStyle joystickSelectedStyle;
	public GUIStyle titleStyle;
	public GUIStyle mainTextStyle;
	public GUIStyle buttonStyle;
	
	
	public float journalHeight;
	public float textSnippetWidth;
	
	public float textWidth;
	public float textHeight;
	
	private Vector2 scrollPosition = Vector2.zero;
	private bool drawList = true;
	
	
	public float timeBetweenSelectionChangeWithJoystick = 0.2f;
	private bool joystickCanChangeSelection = true;
	
	private List<Journal> journals;
	
	private AudioSource journalSound;
			
	private int currentSelectedJournal;
	
	public Texture2D AButton;
	public Texture2D BButton;
	
	private MouseInput mouseScript;
	
	void Start()
	{
		mouseScript = GameObject.Find("Player").GetComponent("MouseInput") as MouseInput; 
		
		// The main box is mainBoxWidth wide and centred horizontally. It starts 10 px from the top
		// and, with a height of Screen.height-10, reaches the bottom edge.
		mainBox =  new Rect((Screen.width-mainBoxWidth)*0.5f, 10 ,mainBoxWidth,Screen.height-10);
		// The scroll view starts scrollViewTopPadding below the box's top and ends padding above
		// its bottom.
		scrollView = new Rect(mainBox.x+padding,mainBox.y+scrollViewTopPadding,mainBox.width-padding-padding,mainBox.height-scrollViewTopPadding-padding);
			
		// Each list row is one fifteenth of the box height, and listStyle is fixed to that height
		// so labels and buttons line up with the rows.
		journalHeight = mainBox.height/15;
		
		listStyle.fixedHeight = journalHeight;
		
		// These inspector fields are overwritten here, so the title and buttons are always 200 by
		// 40.
		titleWidth = 200;
		titleHeight = 40;
		
		textWidth = mainBox.width-2*journalPadding;
		// The entry's text area is 150 px shorter than the scroll view.
		textHeight = scrollView.height-150;
		
		
		mainTextStyle.fixedWidth = textWidth;
		
		
	    textSnippetWidth = mainBox.width-titleWidth-3*padding;
		
		journalSound 	= transform.Find("JournalSound").GetComponent<AudioSource>();
		journals = new List<Journal>();
	
	}
	
	void Update()
	{ 		
		
	}
	
	/// <summary>
	/// Waits in real time, because the browser sets timeScale to 0 and scaled time would not
	/// advance.
	/// </summary>
	IEnumerator DelayBetweenChangeInSelection()
	{
		joystickCanChangeSelection = false;
		float realTimeStart = Time.realtimeSinceStartup;
		while(realTimeStart+timeBetweenSelectionChangeWithJoystick>Time.realtimeSinceStartup)
		{
			yield return 0;	
		}
		joystickCanChangeSelection = true;
	}
	void OnGUI()	{
		
			GUI.skin = guiSkin;
		
		if(drawJournals){
			drawJournalsGUI();
			// OnGUI runs this on every GUI event, so closing the browser restores timeScale 1 and
			// mouse input on the next call.
			Time.timeScale = 0;
			mouseScript.enabled = false;
			// The cursor is shown or hidden only when joystick input is in use.
			if(MouseInput.UseJoystick)
				Screen.showCursor = true; 
		}
		else{
			Time.timeScale = 1;
			mouseScript.enabled = true;
			if(MouseInput.UseJoystick)
				Screen.showCursor = false;
		}
		
		

	}
	
	private void drawJournalsGUI()
	{
		// Without a background texture, an error is logged and nothing is drawn.
		if(!backgroundTexture)
		{
			Debug.LogError("Assign a Texture in the inspector!");
			return;
		}
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), backgroundTexture, ScaleMode.StretchToFill, true, 10);
		GUI.Box(mainBox, "Journals");
		GUI.BeginGroup (scrollView, scrollViewTexture);
		
		// In list mode, the content height is the view height plus one row and one padding per
		// journal; a 400 view with 60 rows, 10 padding and 3 journals gives 610.
		if(drawList)
			scrollViewRect = new Rect(0,0,scrollView.width-100,scrollView.height+journalHeight*journals.Count+journalPadding*journals.Count);
		else
			scrollViewRect = new Rect(0,0,scrollView.width-100,textHeight+titleHeight+journalPadding*7);
		
		// scrollPosition is kept between frames so the scroll offset persists.
		scrollPosition = GUI.BeginScrollView (new Rect(0,0,scrollView.width,scrollView.height), scrollPosition, scrollViewRect);
		
		if(drawList)
			drawJournalList();
		else
			ViewJournalEntry();
		
		GUI.EndScrollView();
		GUI.EndGroup ();
	}
	
	public void addJournal(string inTitle, string inText)
	{
		journalSound.Play();	
		journals.Add(new Journal(){title = inTitle, text = inText});
		// The newest entry becomes current and opens straight into entry view.
		currentJournal = journals.Count -1;
		drawJournals = true;
		drawList = false;
	}

	
	private void drawJournalList()
	{
	
  		// Row i sits at y = i*(journalHeight+journalPadding); with rows of 60 and padding of 10,
  		// row 2 sits at 140.
  		for(int i = 0; i< journals.Count; i++)
		{	
			string shortenedText = journals[i].title;
			
			
			// In joystick mode the rows are plain labels, and the currentSelectedJournal row gets
			// the A-button icon and the selected style; rows are clickable only in mouse mode.
			if(MouseInput.UseJoystick)
			{
				if(i!=currentSelectedJournal){
					GUI.Label(new Rect(journalPadding,i*journalHeight+i*journalPadding, mainBox.width-journalPadding, journalHeight), shortenedText, listStyle);														
					}
				else
				{
					
					GUI.Label(new Rect(journalPadding,i*journalHeight+i*journalPadding, mainBox.width-journalPadding, journalHeight),new GUIContent(shortenedText, AButton), joystickSelectedStyle);
					
				}
			}
			else if(GUI.Button(new Rect(journalPadding,i*journalHeight+i*journalPadding, mainBox.width-journalPadding, journalHeight), shortenedText, listStyle))
			{
				currentJournal = i;
				drawList = false;
			}
				
			
		   	
		}
		
		
		//Button to exit
		if(GUI.Button(new Rect(scrollView.width/2 - titleWidth/2, (journals.Count)*journalHeight+journalHeight+journals.Count*journalPadding+journalPadding, titleWidth,titleHeight), new GUIContent("Exit" ,BButton),buttonStyle))
		{
			// Closing here lets the next OnGUI call unpause time and re-enable mouse input.
			drawJournals = false;
		}
		
	}
	
	private void ViewJournalEntry()	
	{
			

			// Shows journals[currentJournal], which is set either by addJournal or by a click in
			// the list.
			GUI.Label(new Rect(journalPadding,journalPadding*2, textWidth, titleHeight), journals[currentJournal].title, titleStyle);
		    GUI.Label(new Rect(journalPadding,4*journalPadding+titleHeight,textWidth,textHeight), journals[currentJournal].text, mainTextStyle);
			if(GUI.Button(new Rect(scrollView.width/2 - titleWidth/2, 5*journalPadding+titleHeight+textHeight,titleWidth,titleHeight),new GUIContent("Back", BButton),buttonStyle))
			{
				// Returns to the list view on the next GUI pass.
				drawList = true;
			}
	}	
	
	
}
