using UnityEngine;

/// <summary>
/// Sits on an NPC and names the clip it goes back to once a greeting or a stop for the player ends.
/// NPC_AI_Pathing and NPC_Animation_Control find it with GetComponentInParent.
/// </summary>
[System.Serializable]
public class Matoran_Dialog_System : MonoBehaviour
{
	//variables accessible in inspector
	public string resumeAnimation;
}
