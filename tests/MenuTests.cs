/*
 * Drives the main menu, player selection and tournament banner scenes through the Play harness,
 * and checks the global Environment state and loaded level that each action leaves. Each test sets
 * Environment fields first, then issues tap, click, set, key or wait commands. It asserts on the
 * game mode, the chosen countries, the volumes, the scene name and the engine's quit flag. Several
 * buttons are pressed both by screen tap and by name to show both reach the same handler.
 */
using System;
using UnityEngine;
using Xunit;
using Country = Environment.Country;
using Mode = Environment.GameMode;
using Object = UnityEngine.Object;

public class MenuTests : Play {
	[Theory]
	[InlineData("tap 150 230", Mode.ExhibitionTime)]
	[InlineData("click ExhibitionScore", Mode.ExhibitionScore)]
	[InlineData("tap 150 370", Mode.Tournament)]
	[InlineData("click Tournament", Mode.Tournament)]
	public void MenuButtonsSetTheModeAndOpenSelectPlayer(string button, Mode mode) {
		// These are leftovers from an earlier game, and only the Tournament button is expected to
		// reset them, which the final assertion tells apart from the other modes.
		Environment.gameRound = 4;
		Environment.gameResult.OppGoals = 10;
		Run(button);
		Assert.Equal(mode, Environment.gameMode);
		Assert.Equal("SelectPlayer", Application.loadedLevelName);
		// A tournament starts at round one with a fresh result.
		Assert.Equal(mode == Mode.Tournament, Environment.gameRound == 1 && !Environment.gameResult.LostScore());
	}

	[Fact]
	public void MoreAppsOpensItsLink() {
		// Run returns only the text printed during its own commands, so each link check sees just
		// its own press.
		Assert.Contains("open http://www.moreapps.example", Run("tap 750 20"));
		Assert.Contains("open http://www.games-studio.example", Run("click MoreApps"));
	}

	[Fact]
	public void OptionsStoreTheVolumesAndDifficultyThatTheSoundsApply() {
		// The difficulty entry with the bracketed prefix is expected to give 2, while plain "Hard"
		// below gives 1. The settings are stored by the OptionsButton click that follows them.
		Run("set Options/Option - Music/Slider 0.3", "set Options/Option - Sound/Slider 0.4",
			"set Options/Option - Voice/Slider 0.5", "set Options/Difficulty/Popup List [FF6633]Hard", "click OptionsButton");
		Assert.Equal(0.3f, Environment.musicVolume);
		Assert.Equal(0.4f, Environment.soundVolume);
		Assert.Equal(0.5f, Environment.voiceVolume);
		Assert.Equal(2, Environment.difficulty);
		// The music volume reaches the Music source at once, while the sound effects volume is
		// checked only after a match is entered.
		Assert.Equal(0.3f, Find<AudioSource>("Music").volume);

		Run("set Options/Difficulty/Popup List Hard", "click OptionsButton");
		Assert.Equal(1, Environment.difficulty);

		Run("click ExhibitionScore", "click Cuba");
		Assert.Equal(0.4f, Find<AudioSource>("Sound Effects").volume);
	}

	[Fact]
	public void AnExhibitionDrawsAnOpponentAndOpensTheStadium() {
		// An undefined country, so the IsDefined check proves the exhibition drew a real opponent
		// instead of keeping this value.
		Environment.oppPlayer = (Country)99;
		Run("click ExhibitionTime", "click Argentina");
		Assert.Equal(Country.Argentina, Environment.userPlayer);
		Assert.True(Enum.IsDefined(typeof(Country), Environment.oppPlayer));
		Assert.Equal("Stadium", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("click Serbia")]
	[InlineData("tap 340 310")]
	public void ATournamentShufflesTheOpponentsWithTheUserLast(string serbia) {
		Run("click Tournament", serbia);
		Assert.Equal(Country.Serbia, Environment.userPlayer);
		// The user's country sits at the last index, and ten distinct entries mean no country
		// repeats.
		Assert.Equal(Country.Serbia, Environment.opponents[9]);
		Assert.Equal(10, new System.Collections.Generic.HashSet<Country>(Environment.opponents).Count);
		Assert.Equal("Tournament", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(2, 0, "Round 2\nPoland vs Canada", "Stadium")]
	[InlineData(5, 0, "Final Round\nPoland vs Germany", "Stadium")]
	[InlineData(3, 10, "You lose the tournament", "MainMenu")]
	[InlineData(6, 0, "Congratulations\nYou Win the tournament", "MainMenu")]
	public void TheBannerShowsTheRoundOrTheEndThenTheNextScene(int round, int opponentGoals, string banner, string next) {
		// Round n faces opponents[n - 1]: round 2 gives Canada, and round 5 gives Germany with the
		// final label. Round 6 means all five rounds were won, and ten opponent goals mean a loss.
		Environment.userPlayer = Country.Poland;
		Environment.opponents = new[] { Country.Brasil, Country.Canada, Country.Cuba, Country.France, Country.Germany,
			Country.Italy, Country.Argentina, Country.Serbia, Country.USA, Country.Poland };
		Environment.gameRound = round;
		Environment.gameResult = new Environment.GameResult { OppGoals = opponentGoals };
		Load("Tournament");
		Assert.Equal(banner, Text("Tournament State").Replace(System.Environment.NewLine, "\n"));
		Assert.Equal(round == 6, Printed.Contains("sound WinSound on Tournament State"));
		// The banner holds for 4.9 seconds, and the next scene has loaded by 5.0.
		Run("wait 4.9");
		Assert.Equal("Tournament", Application.loadedLevelName);
		Run("wait 0.1");
		Assert.Equal(next, Application.loadedLevelName);
		if (next == "Stadium") Assert.Equal(Environment.opponents[round - 1], Environment.oppPlayer);
	}

	[Theory]
	[InlineData("GameApplication", "key Escape")]
	[InlineData("backButton", "key Escape")]
	[InlineData(null, "click Exit")]
	public void EscapeAndExitQuitFromTheMainMenu(string without, string command) {
		// Each of the two scripts that Escape reaches quits without the other.
		if (without != null) Object.Destroy(GameObject.Find(without));
		Assert.Contains("quit", Run(command));
		Assert.True(Engine.quit);
	}

	[Theory]
	[InlineData("click ExhibitionTime", "key Escape")]
	[InlineData("click ExhibitionTime", "click Back")]
	[InlineData("click ExhibitionTime", "tap 750 20")]
	[InlineData("click Brasil", "key Escape")]
	[InlineData("click Brasil", "tap 750 20")]
	public void BackButtonsAndEscapeGoBackToTheMainMenu(string open, string back) {
		Environment.gameMode = Mode.ExhibitionTime;
		// Brasil is a SelectPlayer button, so that case starts there; with ExhibitionTime set, the
		// click enters the Stadium, and Escape or the top-right tap leads back.
		if (open == "click Brasil") Load("SelectPlayer");
		Run(open);
		Assert.NotEqual("MainMenu", Application.loadedLevelName);
		Run(back);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Going back must not set the quit flag that Escape sets on the main menu.
		Assert.False(Engine.quit);
	}

	[Fact]
	public void EscapeHeldFromSelectPlayerIntoTheMainMenuDoesNotQuit() {
		Load("SelectPlayer");
		// Escape is still held when MainMenu loads, and it must go back without also quitting
		// there.
		Input.pressed = Input.held = KeyCode.Escape;
		Run("wait 0.1");
		Input.held = KeyCode.None;
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(Engine.quit);
	}
}
