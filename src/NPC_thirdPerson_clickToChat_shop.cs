using UnityEngine;

[System.Serializable]
public class NPC_thirdPerson_clickToChat_shop : MonoBehaviour
{
	public Transform player;
	public GUIText talkTextGUI;
	public bool toggleColorChange;
	public GUITexture[] textures;
	public string[] talkLines;
	[HideInInspector] public float textScrollSpeed = 20.0f;
	[HideInInspector] public int distanceToChat = 5;
	private bool talking;
	private bool textIsScrolling;
	private int currentLine;
	private Player_Controller playerScript;
	
	public int startShopScene;
	public bool shopScene;
	public bool endChatPage;
	
	public GUISkin customSkin1;
	public GUISkin customSkin2;
	public string[] buttonNames;
	
	public virtual void  Start()
	{
		for (int i = 0; i < textures.Length; i++)
		{
			textures[i].enabled = false;
		}
	}
	
	public virtual void  OnMouseEnter()
	{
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
		if(talking == false && distance <= distanceToChat)
		{
		talking = true;
		currentLine = 0;
		// Returns with textIsScrolling false and the full line shown, so the next Fire1 always
		// advances instead of completing text.
		startScrolling();
		}
	}
	
	public virtual void  Update()
	{
		if (talking == true && shopScene == false)
		{
			// endChatPage acts as a one-time click and is cleared at once, so leaving the shop
			// moves straight to the next line.
			if ((	Input.GetButtonDown("Fire1")) || endChatPage == true )
			{
			endChatPage = false;
			if (textIsScrolling)
			{
				talkTextGUI.text = talkLines[currentLine];
				textIsScrolling = false;
			}
			else
			{
				// The last line is index Length - 1, so clicking on it ends the conversation and
				// hides every portrait.
				if (currentLine < talkLines.Length - 1) 
				{
					currentLine++;
					startScrolling();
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
				}
			}
			}
		}
	}
	
	public virtual void  startScrolling()
	{
		textIsScrolling = true;
		int startLine = currentLine;
		string displayText = string.Empty;
		// An empty line skips the loop, so its portrait and shopScene stay as they were.
		for (int i = 0; i < talkLines[currentLine].Length; i++)
		{
		if (textIsScrolling == true && currentLine == startLine)
		{
			displayText += talkLines[currentLine][i];
			talkTextGUI.text = displayText;
			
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
			
			// Recomputed on every character, so shopScene ends up true only on the line whose
			// index matches startShopScene.
			if(currentLine == startShopScene)
			{
			shopScene = true;
			}
			if(currentLine != startShopScene)
			{
			shopScene = false;
			}
		}
		else
		{
			return;
		}
		}
		textIsScrolling = false;
	}
	
	public virtual void  OnGUI()
	{
		if (shopScene == true)
		{
			GUI.skin = customSkin1;
			// Subtracting half the 180 width centres each button on the quarter-width line; at a
			// 1280-pixel screen, 320 - 90 puts the left edge at 230.
			if (GUI.Button(new Rect(Screen.width / 4 - 90, 50, 180, 50),	buttonNames[0])) 
				{
					// Sends "GoldPickUp" with 5 to any receiver on the player object, so player
					// must be assigned while the shop is open.
					player.SendMessage("GoldPickUp", 5);
				}
			if (GUI.Button(new Rect(Screen.width / 4 - 90, 100, 180, 50), buttonNames[1])) 
				{
					player.SendMessage("GoldDrop", 1);
				}
			// Switching skins before the third button gives it a different look from the two trade
			// buttons.
			GUI.skin = customSkin2;
			if (GUI.Button(new Rect(Screen.width / 4 - 90, 150, 180, 50), buttonNames[2]))
				{
				// Closing here unblocks Update, and endChatPage makes the next Update advance the
				// dialogue without a click.
				shopScene = false;
				endChatPage = true;
				}
		}
	}
}
