/// <summary>
/// Picks which mouse axes drive Mouse_Look's turning: both, yaw only, or pitch only.
/// </summary>
[System.Serializable]
public enum Axes
{
	MouseXandY = 0,
	MouseX = 1,
	MouseY = 2
}
