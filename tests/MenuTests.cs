/*
 * Drives the title and pause menus through the host's pointer, clicks and key presses, then checks
 * cursor lock, time scale, loaded level and the quit flag. The title tests build level 0 and the
 * pause tests level 1, both through the shared Scene constructor. Hovers checks each button's
 * texture swap before it is clicked.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Scene
{
	public TitleTests() : base(0) { }

	[Fact]
	public void Start_button_hovers_then_locks_the_cursor_and_loads_the_game_level()
	{
		Start_Button_functions_Title start = Get<Start_Button_functions_Title>("Start_Button");
		Hovers("Start_Button", start.buttonNormal, start.buttonHover);
		// Cleared first, so the later true can only come from the click.
		Screen.lockCursor = false;
		Host.Click("Start_Button");
		Assert.True(Screen.lockCursor);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Quit_button_hovers_then_quits()
	{
		Quit_button_functions_Title quit = Get<Quit_button_functions_Title>("Quit_Button");
		Hovers("Quit_Button", quit.buttonNormal, quit.buttonHover);
		Host.Click("Quit_Button");
		Assert.True(Engine.quit);
	}
}

public class PauseTests : Scene
{
	/// <summary>
	/// True only when the pause background and both of its buttons have enabled equal to shown.
	/// </summary>
	static bool MenuShown(bool shown) =>
		Get<GUITexture>("Pause_GUI").enabled == shown && Get<GUITexture>("Resume_Button").enabled == shown && Get<GUITexture>("Menu_Quit_Button").enabled == shown;

	[Fact]
	public void Releasing_Escape_pauses_once_and_the_slider_sets_the_mouse_speed()
	{
		Assert.Equal(1, Time.timeScale);
		Assert.True(MenuShown(false));
		Press("Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Screen.lockCursor);
		Assert.True(MenuShown(true));
		// Mouse_Lock relocks the cursor every frame; a second pause would unlock it again.
		Press("Escape");
		Assert.True(Screen.lockCursor);
		Assert.True(Get<PauseMenu>("Pause Menu").pause);
		Assert.Equal(0, Time.timeScale);
		Assert.True(MenuShown(true));
		Assert.Equal(7, PauseMenu.hSliderValue);
		// The expected 0.1 + 13.9/4 ≈ 3.575 lies a quarter of the way from 0.1 to 14, compared to
		// three decimals.
		Host.ClickScreen(615, 575);
		Assert.Equal(0.1f + 13.9f / 4, PauseMenu.hSliderValue, 3);
	}

	[Fact]
	public void Resume_button_hovers_then_unpauses_and_hides_the_menu()
	{
		Press("Escape");
		Resume_Button_Functions resume = Get<Resume_Button_Functions>("Resume_Button");
		Hovers("Resume_Button", resume.buttonNormal, resume.buttonHover);
		// The message goes straight to the button: pause and cursor change at once, while time
		// scale and the menu textures follow only on the next frame.
		Find("Resume_Button").transform.SendMessage("OnMouseDown");
		Assert.False(Get<PauseMenu>("Pause Menu").pause);
		Assert.True(Screen.lockCursor);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(MenuShown(false));
	}

	[Fact]
	public void Quit_button_hovers_then_loads_the_title_and_a_new_game_level_runs_again()
	{
		Press("Escape");
		Quit_button_functions quit = Get<Quit_button_functions>("Menu_Quit_Button");
		Hovers("Menu_Quit_Button", quit.buttonNormal, quit.buttonHover);
		Host.Click("Menu_Quit_Button");
		Assert.Equal(0, Application.loadedLevel);
		// Leaving through the menu keeps time stopped; only starting the game again from the title
		// sets it back to 1.
		Assert.Equal(0, Time.timeScale);
		Host.Click("Start_Button");
		Assert.Equal(1, Time.timeScale);
	}
}
