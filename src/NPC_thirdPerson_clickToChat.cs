/*
 * Runs a click-to-talk conversation with an NPC. OnMouseUp in range turns off the player and
 * mouse-look components and starts typing talkLines one character at a time. Fire1 either
 * completes the typing line or moves to the next one. Past line arrayButton, up to four choice
 * buttons appear. The static Button_global_toggles flags they set jump currentLine to an entry of
 * buttonArrayMatch, and normal clicks are blocked until then. After the last talk line, byeLines
 * are typed the same way, and the final one restores every disabled component and clears the
 * shared button flags. The three coroutines stop early once textIsScrolling is cleared or
 * currentLine changes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NPC_thirdPerson_clickToChat : MonoBehaviour
{
	public Transform player;
	public Transform cam;
	public GUIText talkTextGUI;
	public bool toggleColorChange;
	public GUITexture[] textures;
	public string[] talkLines;
	public bool toggleButton;
	public int arrayButton;
	public GUIText[] buttonTextGUI;
	public GUITexture[] buttonTextures;
	public string[] buttonsArray;
	public int[] buttonArrayMatch;
	private int buttonCount;
	public string[] byeLines;
	/// <summary>
	/// Divided by 100 to give seconds per character, so the default 20 types one character every
	/// 0.2 seconds.
	/// </summary>
	[HideInInspector] public float textScrollSpeed = 20.0f;
	[HideInInspector] public int distanceToChat = 5;
	[HideInInspector] public bool goodbyes;
	[HideInInspector] public Button_global_toggles buttonGlobals;
	/// <summary>
	/// While true, a Fire1 press after a talk line finishes no longer advances or ends the
	/// conversation; skipping the typing still works.
	/// </summary>
	[HideInInspector] public bool buttonReboot;
	private bool disableTemp;
	private bool disableClickNPC;
	private bool byetalking;
	private bool talking;
	private bool textIsScrolling;
	private int currentLine;
	private Player_Controller playerScript;
	private Mouse_Lock mouseLock;
	private Mouse_Look mouseLook;
	private Mouse_Look mouseLookCam;
	
	public virtual void  Start()
	{
		// Fills the textures array only as far as it stretches, which sets how many conversation
		// portraits can be shown.
		buttonGlobals = (Button_global_toggles) GetComponent(typeof(Button_global_toggles));
		for (int j = 0; j < textures.Length; j++)
		{
			textures[j].enabled = false;
		}
		buttonCount = 0;
		// The loop leaves buttonCount equal to buttonsArray.Length, or 0 when the array is empty.
		for (int i = 0; i < buttonsArray.Length; i++)
		{
			buttonCount = i + 1;
		}
	}
	
	public virtual void  OnMouseEnter()
	{
		// Without an assigned player the distance stays 0, so the range test always passes.
		float distance = 0;
		if (player)
			distance = Vector3.Distance(player.position, transform.position);
		if (toggleColorChange == true && distance <= distanceToChat)
			renderer.material.color = Color.green;
	}
	
	public virtual void  OnMouseExit()
	{
		if (toggleColorChange == true)
			renderer.material.color = Color.black;
	}
	
	public virtual void  OnMouseUp()
	{
		float distance = 0;
		if (player)
			distance = Vector3.Distance(player.position, transform.position);
		// disableClickNPC stays set until the last goodbye line, so clicking again
		// mid-conversation or during goodbyes does nothing.
		if(disableClickNPC == false && talking == false && distance <= distanceToChat)
		{
		if (player)
		{
			playerScript = (Player_Controller) player.GetComponent(typeof(Player_Controller));
			playerScript.enabled = false;
		}
		// The camera must carry both Mouse_Lock and Mouse_Look, since neither lookup is
		// null-checked here or when they are re-enabled at the end.
		mouseLock = (Mouse_Lock) cam.GetComponent(typeof(Mouse_Lock));
		mouseLock.enabled = false;
		if (player)
		{
			mouseLook = (Mouse_Look) player.GetComponent(typeof(Mouse_Look));
			mouseLook.enabled = false;
		}
		mouseLookCam = (Mouse_Look) cam.GetComponent(typeof(Mouse_Look));
		mouseLookCam.enabled = false;
		talking = true;
		disableClickNPC = true;
		currentLine = 0;
		StartCoroutine(startScrolling());
		}
	}
	
	public virtual void  Update()
	{
		// Each button maps to a fixed slot: button1 → buttonArrayMatch[2], button2 → [3], button3
		// → [0], button4 → [1], so buttonArrayMatch needs four entries once buttons are in use.
		if (Button_global_toggles.button1 == true && disableTemp == true)
		{
			currentLine = buttonArrayMatch[2];
			// The coroutine runs until its first wait inside this call, and that part clears all
			// four button flags, so this branch fires only once for each press.
			StartCoroutine(buttonArrayScrolling());
			// Assumes buttonTextGUI has at least as many entries as buttonTextures.
			for (int i = 0; i < buttonTextures.Length; i++)
			{
			buttonTextures[i].enabled = false;
			buttonTextGUI[i].text = string.Empty;
			}
		}
		if (Button_global_toggles.button2 == true && disableTemp == true)
		{
			currentLine = buttonArrayMatch[3];
			StartCoroutine(buttonArrayScrolling());
			for (int i = 0; i < buttonTextures.Length; i++)
			{
			buttonTextures[i].enabled = false;
			buttonTextGUI[i].text = string.Empty;
			}
		}
		if (Button_global_toggles.button3 == true && disableTemp == true)
		{
			currentLine = buttonArrayMatch[0];
			StartCoroutine(buttonArrayScrolling());
			for (int i = 0; i < buttonTextures.Length; i++)
			{
			buttonTextures[i].enabled = false;
			buttonTextGUI[i].text = string.Empty;
			}
		}
		if (Button_global_toggles.button4 == true && disableTemp == true)
		{
			currentLine = buttonArrayMatch[1];
			StartCoroutine(buttonArrayScrolling());
			for (int i = 0; i < buttonTextures.Length; i++)
			{
			buttonTextures[i].enabled = false;
			buttonTextGUI[i].text = string.Empty;
			}
		}
		// Shows the buttons and blocks Fire1 once the dialogue reaches arrayButton and no choice
		// is pending.
		if(toggleButton == true && currentLine >= arrayButton && Button_global_toggles.button2 == false && Button_global_toggles.button3 == false && Button_global_toggles.button1 == false && Button_global_toggles.button4 == false)
		{
			disableTemp = true;
			Buttons();
		}
			
		
		if (currentLine >= talkLines.Length - 1)
		disableTemp = false;
		
		// The else below belongs to the talking test, so the goodbye branch also runs only while
		// disableTemp is false.
		if(disableTemp == false)
		if (talking == true)
		{
		if (Input.GetButtonDown("Fire1"))
			{
				// Clearing textIsScrolling makes the running coroutine hit its yield break on its
				// next step, so the full line written here stays.
				if (textIsScrolling)
				{
					talkTextGUI.text = talkLines[currentLine];
					textIsScrolling = false;
				}
				else if(buttonReboot == false)
				{
				// The last talk line is index Length - 1, so a click there ends the talk instead
				// of advancing.
				if (currentLine < talkLines.Length - 1)
				{
					currentLine++;
					StartCoroutine(startScrolling());
				}
				else
				{
					// end the talking
					currentLine = 0;
					talkTextGUI.text = string.Empty;
					talking = false;
					for (int i = 0; i < textures.Length; i++)
					{
						textures[i].enabled = false;
					}
					// currentLine was reset to 0 just above, so goodbyes start at byeLines[0].
					StartCoroutine(goodbyeText());
					byetalking = true;
				}
				}
			}
		}
		else if(byetalking == true)
		{
			// Goodbye lines respond to the button's release, while talk lines respond to the
			// press.
			if  (Input.GetButtonUp("Fire1"))
			{
				if (textIsScrolling)
				{
					talkTextGUI.text = byeLines[currentLine];
					textIsScrolling = false;
				}
				else
				{
				if (currentLine < byeLines.Length - 1)
				{
					currentLine++;
					StartCoroutine(goodbyeText());
				}
				else
				{
					// end the talking
					currentLine = 0;
					talkTextGUI.text = string.Empty;
					byetalking = false;
					for (int i = 0; i < textures.Length; i++)
					{
						textures[i].enabled = false;
					}
					// Only the camera components are re-enabled without a check, because the
					// player ones are fetched only when a player was assigned.
					if (playerScript)
						playerScript.enabled = true;
					mouseLock.enabled = true;
					if (mouseLook)
						mouseLook.enabled = true;
					mouseLookCam.enabled = true;
					goodbyes = false;
					disableClickNPC = false;
					// The static button flags are shared through Button_global_toggles, so
					// clearing them here also affects any other script that reads them.
					Button_global_toggles.button1 = false;
					Button_global_toggles.button2 = false;
					Button_global_toggles.button3 = false;
					Button_global_toggles.button4 = false;
				}
				}
			}
		}
	}
	
	public virtual IEnumerator  startScrolling()
	{
		textIsScrolling = true;
		int startLine = currentLine;
		string displayText = string.Empty;
		// startLine records which line this run types, so a newer run started on another line
		// makes this one stop instead of both writing.
		for (int i = 0; i < talkLines[currentLine].Length; i++)
		{
		if (textIsScrolling == true && currentLine == startLine)
		{
			// Cleared on every character, so a choice pressed while a line is typing is dropped.
			Button_global_toggles.button1 = false;
			Button_global_toggles.button2 = false;
			Button_global_toggles.button3 = false;
			Button_global_toggles.button4 = false;

			displayText += talkLines[currentLine][i];
			talkTextGUI.text = displayText;
			// The portrait swap below happens after the first wait, so it lags the first character
			// by one delay.
			yield return new WaitForSeconds(textScrollSpeed / 100);
			
			// Texture Control
			if (currentLine == 0)
				textures[0].enabled = true;
			// For line n from 1 to 9, textures[n - 1] is hidden and textures[n] shown; textures
			// must have n + 1 entries, and lines from 10 on change no portrait.
			if (currentLine == 1)
			{
				textures[0].enabled = false;
				textures[1].enabled = true;
			}
			if (currentLine == 2)
			{
				textures[1].enabled = false;
				textures[2].enabled = true;
			}
			if (currentLine == 3)
			{
				textures[2].enabled = false;
				textures[3].enabled = true;
			}
			if (currentLine == 4)
			{
				textures[3].enabled = false;
				textures[4].enabled = true;
			}
			if (currentLine == 5)
			{
				textures[4].enabled = false;
				textures[5].enabled = true;
			}
			if (currentLine == 6)
			{
				textures[5].enabled = false;
				textures[6].enabled = true;
			}
			if (currentLine == 7)
			{
				textures[6].enabled = false;
				textures[7].enabled = true;
			}
			if (currentLine == 8)
			{
				textures[7].enabled = false;
				textures[8].enabled = true;
			}
			if (currentLine == 9)
			{
				textures[8].enabled = false;
				textures[9].enabled = true;
			}
		}
		else
		{
			yield break;
		}
		}
		// Reached only when every character was typed without being stopped early.
		textIsScrolling = false;
	}
	
	/// <summary>
	/// Same typing as startScrolling, started from Update when a choice button sets currentLine.
	/// </summary>
	public virtual IEnumerator  buttonArrayScrolling()
	{
		textIsScrolling = true;
		int startLine = currentLine;
		string displayText = string.Empty;
		for (int i = 0; i < talkLines[currentLine].Length; i++)
		{
		if (textIsScrolling == true && currentLine == startLine)
		{
			Button_global_toggles.button1 = false;
			Button_global_toggles.button2 = false;
			Button_global_toggles.button3 = false;
			Button_global_toggles.button4 = false;

			displayText += talkLines[currentLine][i];
			talkTextGUI.text = displayText;
			yield return new WaitForSeconds(textScrollSpeed / 100);
			
			// Texture Control
			if (currentLine == 0)
				textures[0].enabled = true;
			if (currentLine == 1)
			{
				textures[0].enabled = false;
				textures[1].enabled = true;
			}
			if (currentLine == 2)
			{
				textures[1].enabled = false;
				textures[2].enabled = true;
			}
			if (currentLine == 3)
			{
				textures[2].enabled = false;
				textures[3].enabled = true;
			}
			if (currentLine == 4)
			{
				textures[3].enabled = false;
				textures[4].enabled = true;
			}
			if (currentLine == 5)
			{
				textures[4].enabled = false;
				textures[5].enabled = true;
			}
			if (currentLine == 6)
			{
				textures[5].enabled = false;
				textures[6].enabled = true;
			}
			if (currentLine == 7)
			{
				textures[6].enabled = false;
				textures[7].enabled = true;
			}
			if (currentLine == 8)
			{
				textures[7].enabled = false;
				textures[8].enabled = true;
			}
			if (currentLine == 9)
			{
				textures[8].enabled = false;
				textures[9].enabled = true;
			}
		}
		else
		{
			yield break;
		}
		}
		textIsScrolling = false;
	}
	
	/// <summary>
	/// Types byeLines[currentLine] like the talk coroutines, after hiding all choice buttons.
	/// </summary>
	public virtual IEnumerator  goodbyeText()
	{
		textIsScrolling = true;
		int startLine = currentLine;
		string displayText = string.Empty;
		for (int i = 0; i < buttonTextures.Length; i++)
		{
			buttonTextures[i].enabled = false;
			buttonTextGUI[i].text = string.Empty;
		}
		// Indexes byeLines with the same portrait switching, so byeLines also needs matching
		// textures entries.
		for (int i = 0; i < byeLines[currentLine].Length; i++)
		{
		if (textIsScrolling == true && currentLine == startLine)
		{
			displayText += byeLines[currentLine][i];
			talkTextGUI.text = displayText;
			yield return new WaitForSeconds(textScrollSpeed / 100);
			
			// Texture Control
			if (currentLine == 0)
				textures[0].enabled = true;
			if (currentLine == 1)
			{
				textures[0].enabled = false;
				textures[1].enabled = true;
			}
			if (currentLine == 2)
			{
				textures[1].enabled = false;
				textures[2].enabled = true;
			}
			if (currentLine == 3)
			{
				textures[2].enabled = false;
				textures[3].enabled = true;
			}
			if (currentLine == 4)
			{
				textures[3].enabled = false;
				textures[4].enabled = true;
			}
			if (currentLine == 5)
			{
				textures[4].enabled = false;
				textures[5].enabled = true;
			}
			if (currentLine == 6)
			{
				textures[5].enabled = false;
				textures[6].enabled = true;
			}
			if (currentLine == 7)
			{
				textures[6].enabled = false;
				textures[7].enabled = true;
			}
			if (currentLine == 8)
			{
				textures[7].enabled = false;
				textures[8].enabled = true;
			}
			if (currentLine == 9)
			{
				textures[8].enabled = false;
				textures[9].enabled = true;
			}
		}
		else
		{
			yield break;
		}
		}
		// goodbyes becomes true only when a line types out fully; a click that finishes it early
		// exits through the yield break and leaves goodbyes unchanged.
		textIsScrolling = false;
		goodbyes = true;
	}
	
	public virtual void  Buttons()
	{
		// Shows buttons 0 to buttonCount - 1 with their labels; a buttonCount of 0 or above 4
		// shows none.
		if (buttonCount == 4)
		{
			buttonTextures[0].enabled = true;
			buttonTextGUI[0].text = buttonsArray[0];
			buttonTextures[1].enabled = true;
			buttonTextGUI[1].text = buttonsArray[1];
			buttonTextures[2].enabled = true;
			buttonTextGUI[2].text = buttonsArray[2];
			buttonTextures[3].enabled = true;
			buttonTextGUI[3].text = buttonsArray[3];
		}
		if (buttonCount == 3)
		{
			buttonTextures[0].enabled = true;
			buttonTextGUI[0].text = buttonsArray[0];
			buttonTextures[1].enabled = true;
			buttonTextGUI[1].text = buttonsArray[1];
			buttonTextures[2].enabled = true;
			buttonTextGUI[2].text = buttonsArray[2];
		}
		if (buttonCount == 2)
		{
			buttonTextures[0].enabled = true;
			buttonTextGUI[0].text = buttonsArray[0];
			buttonTextures[1].enabled = true;
			buttonTextGUI[1].text = buttonsArray[1];
		}
		if (buttonCount == 1)
		{
			buttonTextures[0].enabled = true;
			buttonTextGUI[0].text = buttonsArray[0];
		}
	}
}
