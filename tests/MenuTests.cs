using UnityEngine;
using Xunit;

public class TitleTests : Scene
{
	public TitleTests() : base(0) { }

	[Fact]
	public void Start_button_hovers_then_locks_the_cursor_and_loads_the_game_level()
	{
		Start_Button_functions_Title start = Get<Start_Button_functions_Title>("Start_Button");
		Host.Point("Start_Button");
		Assert.Same(start.buttonHover, start.guiTexture.texture);
		Host.Point(null);
		Assert.Same(start.buttonNormal, start.guiTexture.texture);
		Screen.lockCursor = false;
		Host.Click("Start_Button");
		Assert.True(Screen.lockCursor);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Quit_button_hovers_then_quits()
	{
		Quit_button_functions_Title quit = Get<Quit_button_functions_Title>("Quit_Button");
		Host.Point("Quit_Button");
		Assert.Same(quit.buttonHover, quit.guiTexture.texture);
		Host.Point(null);
		Assert.Same(quit.buttonNormal, quit.guiTexture.texture);
		Host.Click("Quit_Button");
		Assert.True(Engine.quit);
	}
}

public class PauseTests : Scene
{
	static void Pause()
	{
		Input.Set("Escape", true);
		Host.Frame();
		Input.Set("Escape", false);
		Host.Frame();
	}

	static bool MenuShown(bool shown) =>
		Get<GUITexture>("Pause_GUI").enabled == shown && Get<GUITexture>("Resume_Button").enabled == shown && Get<GUITexture>("Menu_Quit_Button").enabled == shown;

	[Fact]
	public void Releasing_Escape_pauses_and_the_slider_sets_the_mouse_speed()
	{
		Assert.Equal(1, Time.timeScale);
		Assert.True(MenuShown(false));
		Pause();
		Assert.Equal(0, Time.timeScale);
		Assert.False(Screen.lockCursor);
		Assert.True(MenuShown(true));
		Assert.Equal(7, PauseMenu.hSliderValue);
		Host.ClickScreen(615, 575);
		Assert.Equal(0.1f + 13.9f / 4, PauseMenu.hSliderValue, 3);
	}

	[Fact]
	public void Escape_while_paused_does_nothing()
	{
		Pause();
		Pause();
		Assert.True(Get<PauseMenu>("Pause Menu").pause);
		Assert.Equal(0, Time.timeScale);
		Assert.True(MenuShown(true));
	}

	[Fact]
	public void Resume_button_hovers_then_unpauses_and_hides_the_menu()
	{
		Pause();
		Resume_Button_Functions resume = Get<Resume_Button_Functions>("Resume_Button");
		Host.Point("Resume_Button");
		Assert.Same(resume.buttonHover, resume.guiTexture.texture);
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
		Pause();
		Quit_button_functions quit = Get<Quit_button_functions>("Menu_Quit_Button");
		Host.Point("Menu_Quit_Button");
		Assert.Same(quit.buttonHover, quit.guiTexture.texture);
		Host.Point(null);
		Assert.Same(quit.buttonNormal, quit.guiTexture.texture);
		Host.Click("Menu_Quit_Button");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, Time.timeScale);
		Host.Click("Start_Button");
		Assert.Equal(1, Time.timeScale);
	}
}
