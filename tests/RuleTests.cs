/*
 * Checks the progress and settings that SaveStateHelper saves, and the texts that Lang and
 * TinyXmlReader read. GameTest clears PlayerPrefs and the helper's instance before each test, so
 * each test starts from the defaults; StringsTests needs no reset and reads the strings file
 * beside the test program.
 */
using System.Collections.Generic;
using Xunit;

public class SavedProgressTests : GameTest {
	[Fact]
	public void SaveSceneDataKeepsTheBestAndUnlocksTheNextLevelAtHundred(){
		SaveStateHelper save = SaveStateHelper.Instance;
		save.saveSceneData(1, 40);
		// After 40, the lower 30 leaves the stored best at 40, while the last played percentage
		// takes the newest value, 30, and the current scene stays 1.
		save.saveSceneData(1, 30);
		Assert.Equal(new[] { 40, 30, 1 }, new[] { save.getPercentageScene(1), save.getLastPlayedPercentage(), save.getCurrentScene() });
		save.saveSceneData(1, 100);
		Assert.Equal(new[] { 100, 2 }, new[] { save.getPercentageScene(1), save.getCurrentScene() });
		Assert.True(save.isCompletedScene(1));
		Assert.True(save.isCurrentScene(2));
	}

	[Fact]
	public void TheStoredLevelIsCappedAtFive(){
		// Set before Instance is first read, so the fresh helper starts at level 5; completing
		// that level leaves 5, not 6.
		UnityEngine.PlayerPrefs.SetInt("Current_scene", 5);
		SaveStateHelper.Instance.saveSceneData(5, 100);
		Assert.Equal(5, SaveStateHelper.Instance.getCurrentScene());
	}

	[Fact]
	public void DistancePercentagesRoundTheDistanceUpOverTheirLengths(){
		SaveStateHelper save = SaveStateHelper.Instance;
		// Over 300, 150 gives 50 and 299.5 rounds up to 100; over 380, 190 gives 50 and 379.5
		// rounds up to 100.
		Assert.Equal(new[] { 100, 50 }, new[] { save.getPercentageDistance(299.5f), save.getPercentageDistance(150) });
		Assert.Equal(new[] { 100, 50 }, new[] { save.getPercentageInstructionDistance(379.5f), save.getPercentageInstructionDistance(190) });
	}
}

public class SavedSettingsTests : GameTest {
	[Fact]
	public void SettingsHaveDefaultsAreSavedAndDeleted(){
		SaveStateHelper save = SaveStateHelper.Instance;
		// With the prefs emptied, the defaults are mode 0, sound and vibration off, and -1 for no
		// last played scene.
		Assert.Equal(new object[] { 0, false, false, -1 }, new object[] { save.getModePlay(), save.getStateSound(), save.getStateVibration(), save.getLastPlayedScene() });
		save.setModePlay(1);
		save.setStateSound(true);
		save.setStateVibration(true);
		Assert.Equal(new object[] { 1, true, true }, new object[] { save.getModePlay(), save.getStateSound(), save.getStateVibration() });
		save.setStateSound(false);
		save.setStateVibration(false);
		Assert.Equal(new[] { false, false }, new[] { save.getStateSound(), save.getStateVibration() });
		save.saveSceneData(1, 100);
		save.deleteAllData();
		Assert.Equal(0, save.getModePlay());
		Assert.False(save.isCompletedScene(1));
	}
}

public class StringsTests {
	[Fact]
	public void GivesAKeysTextFromTheStringsFile(){
		Assert.Equal("You win!", new Lang().getString("game_win"));
	}

	[Fact]
	public void XmlReaderStopsAtTheEndingTagTrimsContentAndDropsAttributes(){
		// The c element after </a> is never read, the id attribute is dropped, the padded content
		// is trimmed, and a's own content reads empty.
		TinyXmlReader reader = new TinyXmlReader("<a><b id=\"1\">  text  </b></a><c>after</c>");
		List<string> read = new List<string>();
		while (reader.Read("a")) {
			if (reader.isOpeningTag) {
				read.Add(reader.tagName + "=" + reader.content);
			}
		}
		Assert.Equal(new[] { "a=", "b=text" }, read);
	}
}
