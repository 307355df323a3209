using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MainMenuTests : GameTest {
	/// <summary>
	/// Reads the x that Scenes.UiImage gave the object's RectTransform and that the scene's script
	/// moves.
	/// </summary>
	static float X(string name){
		return Named(name).GetComponent<RectTransform>().anchoredPosition.x;
	}

	[Fact]
	public void ShowsTheTapTextScrollsAndStartsTheGame(){
		Start("Main");
		Assert.Equal("Tap to start", Tagged<Text>("TapText").text);
		float background = X("background");
		float ground = X("ground");
		float ground2 = X("ground2");
		// The first Update already ran in Start, so this frame's Update moves the background 3 and
		// both grounds 5.
		Engine.Frame();
		Assert.Equal(new[] { background - 3, ground - 5, ground2 - 5 }, new[] { X("background"), X("ground"), X("ground2") });
		Object.FindObjectOfType<MainScene>().startGame();
		Engine.Frame();
		Assert.Equal("Levels", Application.loadedLevelName);
	}

	[Fact]
	public void GroundsTileAndTheBackgroundTurnsBackPastMinusItsStart(){
		Start("Main");
		// 61 updates take the first ground past -300, so it goes back to 300 - 5.
		Frames(60);
		// ground2 goes from 300 to 300 - 61 * 5 = -5 with no wrap, since it has not passed -300.
		Assert.Equal(new[] { 295f, -5f }, new[] { X("ground"), X("ground2") });
		// 201 updates take the background from 300 to -303, below -300, where it turns.
		Frames(140);
		Assert.Equal(-303, X("background"));
		// The update after the background passes -300 puts it at exactly -300, not at -306.
		Engine.Frame();
		Assert.Equal(-300, X("background"));
	}

	[Fact]
	public void CyclesThePlayerSpritesOpensTheWebAndQuitsOnEscape(){
		Start("Main");
		List<string> sprites = new List<string> { "sprite1" };
		// Records each sprite change, so the list shows the order sprite4 to sprite1 wraps in and
		// not how long each sprite lasts.
		for (int i = 0; i < 55; i++) {
			Engine.Frame();
			string sprite = Named("player").GetComponent<Image>().sprite.name;
			if (sprite != sprites.Last()) {
				sprites.Add(sprite);
			}
		}
		Assert.Equal(new[] { "sprite1", "sprite2", "sprite3", "sprite4", "sprite1", "sprite2" }, sprites);
		Object.FindObjectOfType<MainScene>().openDorrira();
		// The address is logged by the stub's OpenURL, and escape, down for this frame only, then
		// quits; the log keeps both in that order.
		Engine.Frame(KeyCode.Escape);
		Assert.Equal(new[] { "opened address http://www.dorrira.com/", "quit" }, Engine.log);
		Assert.True(Engine.quit);
	}
}

public class LevelsTests : GameTest {
	[Fact]
	public void ShowSavedProgressAndLoadOnlyUnlockedLevels(){
		// Current_scene 2 marks level 1 as done and level 2 as current, with 40 saved for level 2.
		Start("Levels", ("Current_scene", 2), ("Percentage_level_2", 40));
		Assert.Equal("  Tutorial", Tagged<Text>("Level_text_1_name").text);
		Assert.Equal(new[] { "Completed 100%", "Completed 40%", "Completed 0%" }, new[] { 1, 2, 3 }.Select(i => Tagged<Text>("Level_text_" + i).text));
		// Hidden for a completed level and the current one.
		Assert.Equal(new[] { false, false, true, true }, new[] { 1, 2, 3, 4 }.Select(i => Tagged<Image>("Padlock_" + i).enabled));
		LevelsScene levels = Object.FindObjectOfType<LevelsScene>();
		// Level 3 is still locked, so the frame leaves Levels loaded; the unlocked level 2 loads
		// at the end of its frame.
		levels.playScene3();
		Engine.Frame();
		Assert.Equal("Levels", Application.loadedLevelName);
		levels.playScene2();
		Engine.Frame();
		Assert.Equal("Level_2", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeGoesBackToMain(){
		Start("Levels");
		// Escape's LoadLevel is pending until this frame ends, so Main is already loaded when
		// Frame returns.
		Engine.Frame(KeyCode.Escape);
		Assert.Equal("Main", Application.loadedLevelName);
	}
}

public class TutorialTests : GameTest {
	static VelocityTurboBar Bar(){
		return Object.FindObjectOfType<VelocityTurboBar>();
	}

	[Fact]
	public void TouchPromptsFollowTheCarAndHighlightTheBars(){
		Start("Level_1");
		// Car runs a frame, so Labels gives what that frame's OnGUI drew with the car at x 10.
		Car(10, 5, 0);
		Assert.Equal(new[] { "This bar shows your speed" }, Labels());
		Assert.True(Bar().remarkVelocity);
		// The highlighted bar is drawn with this texture, which Labels leaves out because its name
		// ends in Texture.
		Assert.Contains(GUI.drawn, d => d.what == "backgroundRemarkTexture");
		Car(30, 5, 0);
		Assert.False(Bar().remarkVelocity);
		Car(80, 5, 0);
		Assert.Equal(new[] { "Tap the screen to jump" }, Labels());
		Assert.Contains(GUI.drawn, d => d.what == "fingerTexture");
		Car(170, 5, 0);
		Assert.True(Bar().remarkTurbo);
		Car(200, 5, 0);
		Assert.Equal(new[] { "Swipe from left to right to use the turbo" }, Labels());
		Assert.False(Bar().remarkTurbo);
		Car(250, 5, 0);
		Assert.Equal(new[] { "Swipe down to slide" }, Labels());
	}

	[Fact]
	public void JoystickModeShowsTheJoystickPrompts(){
		// Mode_play_settings 1 turns the touch prompts into the joystick ones.
		Start("Level_1", ("Mode_play_settings", 1));
		Car(80, 5, 0);
		Assert.Equal(new[] { "Push the joystick up to jump" }, Labels());
		// The third argument makes the check match to 3 decimal places.
		Assert.Equal(896, Drawing("fingerTexture").x, 3);
		Car(200, 5, 0);
		Assert.Equal(new[] { "Push the joystick right to use the turbo" }, Labels());
		Car(250, 5, 0);
		Assert.Equal(new[] { "Push the joystick down to slide" }, Labels());
	}

	[Fact]
	public void NoPromptOnARangesBoundOrOutsideTheRanges(){
		Start("Level_1");
		// The bounds 0, 25, 72 and 390 give no prompt, while 389, just inside the last range,
		// does.
		foreach (float x in new[] { 0f, 25f, 72f, 390f }) {
			Car(x, 5, 0);
			Assert.Empty(Labels());
		}
		Car(389, 5, 0);
		Assert.Equal(new[] { "You are ready to race!" }, Labels());
	}
}

public class HudTests : GameTest {
	[Fact]
	public void PlacesTheSpeedIndicatorCapsItAtTenAndFillsTheTurbo(){
		// At 1280x768 the bars are 256 wide at x 25.6, the indicator 12.8 wide.
		Start("Level_2");
		Car(50, 5, 60);
		// Speed 5 of the cap 10 gives 5 * 256 / 10 = 128, then minus the indicator's 12.8 and plus
		// the left margin 25.6 gives 140.8.
		Assert.Equal(5 * 256 / 10f - 12.8 + 25.6, Drawing("indicatorVelocityTexture").x, 3);
		Rect turbo = Drawing("indicatorTurboTexture");
		// The turbo bar sits at the right margin, at 1280 - 25.6 - 256 = 998.4, and turbo 60 fills
		// 0.6 * 256 = 153.6 of it.
		Assert.Equal(new[] { 1280 - 25.6 - 256, 0.6 * 256 }, new double[] { turbo.x, turbo.width }, new Precision());
		Car(50, 15, 60);
		// Speed 15 is capped at 10, which gives 256 - 12.8 + 25.6 = 268.8.
		Assert.Equal(256 - 12.8 + 25.6, Drawing("indicatorVelocityTexture").x, 3);
	}

	/// <summary>
	/// Compares doubles to within 0.001; GetHashCode returns 0 for every value, so each comparison
	/// falls to Equals.
	/// </summary>
	class Precision : IEqualityComparer<double> {
		public bool Equals(double a, double b){
			return System.Math.Abs(a - b) < 0.001;
		}

		public int GetHashCode(double value){
			return 0;
		}
	}
}

public class CameraTests : GameTest {
	/// <summary>
	/// The background's lag after the first frame, the car's frame and that many more. The lag
	/// grows after the background is placed, so the last frame's step doesn't show.
	/// </summary>
	static float Lag(string level, int frames){
		Start(level);
		Car(50, 7, 30);
		Frames(frames);
		// The camera follows the car's x of 50.
		Assert.Equal(new Vector3(50, 0.5f, 0), Named("camera").transform.position);
		return 50 - Named("background").transform.position.x;
	}

	[Fact]
	public void FollowsTheCarAndTheBackgroundLagsSlowerOnTheTutorial(){
		// The start frame, the car's frame and 99 more are 101 frames, and 100 of their steps
		// show: 0.003 a step on Level_2 and 0.001 on the tutorial.
		Assert.Equal(0.003 * 100, Lag("Level_2", 99), 3);
		Assert.Equal(0.001 * 100, Lag("Level_1", 99), 3);
		// The lag stops growing once it reaches 15.
		Assert.InRange(Lag("Level_2", 6000), 15, 15.003);
	}
}

public class WinTests : GameTest {
	[Fact]
	public void ShowsTheLastLevelsArtCyclesThePlayerAndGoesOnToLevels(){
		// Last_played_scene 3 picks the art of level 3 and turns both texts white.
		Start("Win", ("Last_played_scene", 3));
		Assert.Equal(new[] { "background3", "ground3" }, new[] { Tagged<Image>("WinBackground").sprite.name, Tagged<Image>("WinGround").sprite.name });
		Assert.Equal("You win!", Tagged<Text>("GameWin").text);
		Assert.Equal("Distance covered: 100%", Tagged<Text>("Level_text_retry").text);
		Assert.Equal(new[] { Color.white, Color.white }, new[] { Tagged<Text>("GameWin").color, Tagged<Text>("Level_text_retry").color });
		// After 7 more frames the player still shows sprite1, and after 14 it shows sprite2.
		Frames(7);
		Assert.Equal("sprite1", Named("player").GetComponent<Image>().sprite.name);
		Frames(7);
		Assert.Equal("sprite2", Named("player").GetComponent<Image>().sprite.name);
		Object.FindObjectOfType<WinScene>().nextScene();
		Engine.Frame();
		Assert.Equal("Levels", Application.loadedLevelName);
	}

	[Fact]
	public void KeepsTheTextColourOffLevelThreeAndGoesToMainWithNoLastLevel(){
		Start("Win", ("Last_played_scene", 2));
		Assert.Equal("background2", Tagged<Image>("WinBackground").sprite.name);
		Assert.NotEqual(Color.white, Tagged<Text>("GameWin").color);
		Assert.Equal("Win", Application.loadedLevelName);
		// Clears Last_played_scene; the second Start destroys the scene's objects and builds Win
		// again.
		PlayerPrefs.DeleteAll();
		Start("Win");
		// The LoadLevel to Main, asked during Start's first frame, ran at that frame's end.
		Assert.Equal("Main", Application.loadedLevelName);
	}
}

public class MusicTests : GameTest {
	[Fact]
	public void NothingPlaysWithSoundOff(){
		Start("Main");
		// No Mode_sound_settings was saved, so sound stays off through both loads and nothing is
		// logged.
		Start("Win", ("Last_played_scene", 1));
		Assert.Empty(Engine.log);
	}

	[Fact]
	public void TheBackgroundStartsOnceAcrossScenesAndTheEffectsPlay(){
		Start("Main", ("Mode_sound_settings", 1));
		Object.FindObjectOfType<MainScene>().startGame();
		// The first frame ends by loading Levels, and the second runs the Start of the Levels
		// scene.
		Frames(2);
		// Scenes.Build adds a MusicManager to every scene, yet only one remains after the load,
		// and the music started once.
		Assert.Single(Engine.objects, obj => obj.GetComponent<MusicManager>());
		Assert.Equal(new[] { "sound started: music (loop)" }, Engine.log);
		// PlayJumpSound plays the effect as a one-shot at volume 1 and leaves the source's loop on
		// for the music.
		MusicManager.instance.PlayJumpSound();
		Assert.True(MusicManager.instance.GetComponent<AudioSource>().loop);
		MusicManager.instance.StopBackground();
		MusicManager.instance.PlayBackground();
		Assert.Equal(new[] { "sound started: music (loop)", "sound started: jumpSound at volume 1", "sound stopped: music", "sound started: music (loop)" }, Engine.log);
	}
}
