/*
 * Holds one shared flag that elevator scripts read and flip to track direction.
 */
using UnityEngine;

[System.Serializable]
public class ElevatorUp : MonoBehaviour
{
	public bool isElevatorUp;
}
