using System;
using UnityEngine;

// Runs the title and the game level on a short fixed input, printing a line for each thing that
// changes on screen; it ends when the title's Quit button quits.
Engine.levels = Levels.Build;
int frame = 0, level = -1;
bool cursorLocked = Screen.lockCursor;
float timeScale = Time.timeScale;
Vector3? playerAt = null;
Host.afterFrame = () =>
{
	frame++;
	if (Application.loadedLevel != level)
		Console.WriteLine($"frame {frame}: level {level = Application.loadedLevel} loaded");
	if (Screen.lockCursor != cursorLocked)
		Console.WriteLine($"frame {frame}: cursor {((cursorLocked = Screen.lockCursor) ? "locked" : "unlocked")}");
	if (Time.timeScale != timeScale)
		Console.WriteLine($"frame {frame}: time scale {timeScale = Time.timeScale}");
	Vector3? now = GameObject.Find("Player_Character")?.transform.position;
	if (now?.ToString() != playerAt?.ToString())
		Console.WriteLine($"frame {frame}: player {((playerAt = now) is Vector3 at ? "at " + at : "gone")}");
};

Engine.Load(0);
Host.Frame();
Host.Click("Start_Button");
Host.Frame();
Input.SetAxis("Vertical", 1);
for (int i = 0; i < 2; i++)
	Host.Frame();
Input.SetAxis("Vertical", 0);
Input.Set("Escape", true);
Host.Frame();
Input.Set("Escape", false);
Host.Frame();
Host.Click("Menu_Quit_Button");
Host.Click("Quit_Button");
Console.WriteLine(Engine.quit ? $"frame {frame}: quit" : "the run did not quit");
return Engine.quit ? 0 : 1;
