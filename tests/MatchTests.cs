/*
 * Plays matches through the host to check scoring, basket limits, mode choice against the store,
 * the game clock and the coconut spawners. Solo starts a one-player match with the spotlight off,
 * so the computer stays home and the tests' own moves and basket settings decide the score. The
 * score list, the game manager and the pickups are static, so every test relaunches before reading
 * them.
 */
using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class MatchTests
{
	/// <summary>
	/// A one-player match whose AI stays home (no spotlight check); the player's stats.
	/// </summary>
	private static CharacterStats Solo()
	{
		Game.StartMatch();
		Game.Get<SpotlightManager>("Spotlight").enabled = false;
		return Game.Get<CharacterStats>("PlayerSpawn");
	}

	private static GameObject Nut(bool a_wet)
	{
		// Array.Find gives null when no coconut of that wetness exists, and .gameObject then
		// throws; callers first wait 2.1 s so that two have spawned.
		return Array.Find((CoconutBehaviour[])UnityEngine.Object.FindObjectsOfType(typeof(CoconutBehaviour)), l_nut => a_wet == l_nut.isWet).gameObject;
	}

	private static string Text(string a_name) { return Game.Get<GUIText>(a_name).text; }

	/// <summary>
	/// The score list is static, so tied scores keep the order the last match left.
	/// </summary>
	private static void Zeroed(int a_left)
	{
		Assert.Contains("Player: 0\n", Text("Score"));
		Assert.Contains("Computer: 0\n", Text("Score"));
		Assert.EndsWith("Left: " + a_left, Text("Score"));
	}

	[Fact]
	public void StartingAMatchSpawnsBothCharactersAndShowsTheScore()
	{
		Game.Launch();
		// Output captures the console during the click, which is when the basket's first text is
		// printed.
		string l_output = Game.Output(() => Game.Do("click 640 110"));
		Zeroed(6);
		Assert.Contains("PlayerBasket: Player: 0 / 4", l_output);
		Assert.False(Game.Find("Splash").activeSelf);
		Assert.True(Game.Find("MainCamera").activeSelf && Game.Find("GameTime").activeSelf);
		Assert.Equal(Game.Find("PlayerSpawn").transform.position, Game.Find(Literals.MainCharacter).transform.position);
		Assert.Equal(Game.Find("ComputerSpawn").transform.position, Game.Find(Literals.AICharacter).transform.position);
		Assert.False(Game.Get<LocomotionPlayer>(Literals.AICharacter).enabled);
	}

	[Fact]
	public void AModeClickMovesTheMarkerAndTheUnpaidStoreKeepsToOnePlayer()
	{
		Game.Launch();
		Game.Do("click 640 216");
		Assert.Equal(0.5, Game.Get<ScaleAndPositionGUITexture>("ModeMarker").position.x, 3);
		Assert.Equal(Literals.GameType.twoplayer, GameManager.sharedInstance.gameType);
		// While the product is unpaid, a two-player start prints the refusal with the product id
		// and the splash stays up.
		Assert.Contains(Literals.PurchaseRefused + Scene.ProductId, Game.Output(() => Game.Do("click 640 110")));
		Assert.True(Game.Find("Splash").activeSelf);
		Game.Do("click 384 216", "click 640 110");
		Assert.Equal(Literals.GameType.oneplayer, GameManager.sharedInstance.gameType);
		Assert.True(GameManager.sharedInstance.gameIsRunning);
	}

	[Fact]
	public void APressAfterARefusalStartsTwoPlayersOnceTheProductIsBought()
	{
		Game.Launch();
		// The refused press leaves the mode as chosen, so the same press after buying starts two
		// players without another click.
		Game.Do("click 896 216", "pad BUTTON_O");
		Assert.False(GameManager.sharedInstance.gameIsRunning);
		OuyaSDK.setProductOwnedForTest(Scene.ProductId, true);
		Game.Do("pad BUTTON_O");
		GameObject l_ai = Game.Find(Literals.AICharacter);
		Assert.True(GameManager.sharedInstance.gameIsRunning);
		Assert.False(l_ai.GetComponent<Agent>().enabled);
		Assert.True(l_ai.GetComponent<LocomotionPlayer>().enabled && l_ai.GetComponent<AgentMainCharacter>().enabled);
		Assert.Equal(1, Game.Get<IconValue>("SplitScreenIcon").currentValue);
	}

	[Fact]
	public void WalkingIntoACoconutPutsItInTheBasket()
	{
		CharacterStats l_stats = Solo();
		Game.Do("wait 2.1");
		GameObject l_nut = Nut(true);
		Game.Do("move MainCharacter " + l_nut.name, "wait 0.1");
		// One wet coconut fills 2 of the 4 places.
		Assert.Equal("Player: 2 / 4", Text("PlayerBasket"));
		Assert.Equal(1, l_stats.wetCoconutsInBasket);
		Assert.True(Game.Find("PickedUpSound(Clone)") && Game.Find("CoconutBurst(Clone)"));
		// A destroyed object converts to false, so this checks the coconut was removed; one of the
		// two remains.
		Assert.False(l_nut);
		Assert.Equal(1, PickupManager.Count());
	}

	[Fact]
	public void ABasketTakesNoWeightPastItsLimitAndSoundsFullAtIt()
	{
		CharacterStats l_stats = Solo();
		// Starting from 3 of 4, the wet coconut needs 2 places and is left, while the dry one
		// fills the basket, 3 + 1 = 4, and the full sound replaces the pickup sound.
		l_stats.coconutsInBasket = 3;
		Game.Do("wait 2.1");
		GameObject l_wet = Nut(true);
		Game.Do("move MainCharacter " + l_wet.name, "wait 0.1", "move MainCharacter " + Nut(false).name, "wait 0.1");
		Assert.True(l_wet);
		Assert.Equal(0, l_stats.wetCoconutsInBasket);
		Assert.Equal("Player: 4 / 4", Text("PlayerBasket"));
		Assert.True(Game.Find("BagFullSound(Clone)"));
		Assert.False(Game.Find("PickedUpSound(Clone)"));
	}

	[Fact]
	public void DeliveriesCreditTheHutsAndTheLastOneEndsTheGame()
	{
		CharacterStats l_stats = Solo();
		l_stats.coconutsInBasket = 1;
		l_stats.wetCoconutsInBasket = 1;
		Game.Do("move MainCharacter PlayerHut", "wait 0.1");
		// Left falls from 6 to 4 as 2 are credited, and 2 children are parked under the hut.
		Assert.Equal("Player: 2\nComputer: 0\nLeft: 4", Text("Score"));
		Assert.Equal(2, Game.Find("PlayerHut").transform.childCount);
		Assert.Equal(0, l_stats.coconutsInBasket + l_stats.wetCoconutsInBasket);
		Assert.False(Game.Find("GameOver").activeSelf);
		Game.Get<CharacterStats>("ComputerSpawn").coconutsInBasket = 4;
		Game.Do("move AICharacter ComputerHut", "wait 0.1");
		// The computer's 4 accounts for all 6: the higher score now comes first and the Left line
		// is gone.
		Assert.Equal("Computer: 4\nPlayer: 2\n", Text("Score"));
		Assert.True(Game.Find("GameOver").activeSelf && Game.Find("GameOverArrow").activeSelf);
	}

	[Fact]
	public void TheOpponentsHutCreditsTheOpponent()
	{
		Solo().coconutsInBasket = 2;
		Game.Do("move MainCharacter ComputerHut", "wait 0.1");
		Assert.Equal("Computer: 2\nPlayer: 0\nLeft: 4", Text("Score"));
		Assert.Equal(2, Game.Find("ComputerHut").transform.childCount);
	}

	[Fact]
	public void APressAfterGameOverShowsTheSplashAndTheNextStartsAfresh()
	{
		Solo().coconutsInBasket = 6;
		Game.Do("move MainCharacter PlayerHut", "wait 0.1");
		Assert.True(GameManager.sharedInstance.gameIsOver);
		Game.Do("click 640 110");
		GameObject l_title = Game.Find("Title");
		Assert.True(Game.Find("Splash").activeSelf);
		Assert.True(l_title.GetComponent<Renderer>().enabled && l_title.GetComponent<Collider>().enabled);
		// After 1 s, the next press starts a match with the scores zeroed and 6 left.
		Game.Do("wait 1", "click 640 110");
		Assert.True(GameManager.sharedInstance.gameIsRunning);
		Zeroed(6);
	}

	[Fact]
	public void TheTitleIgnoresAStartWithinHalfASecondOfARestart()
	{
		Game.Launch();
		GameObject l_title = Game.Find("Title");
		l_title.SendMessage(Literals.RestartTheGame, new Hashtable());
		Game.Do("wait 0.4");
		// 0.4 s after the restart the start is ignored and the title still renders; at 0.6 s it is
		// taken.
		l_title.SendMessage(Literals.StartTheGame, new Hashtable());
		Assert.True(l_title.GetComponent<Renderer>().enabled);
		Game.Do("wait 0.2");
		l_title.SendMessage(Literals.StartTheGame, new Hashtable());
		Assert.False(l_title.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void GameTimeCountsFromTheStartAndStopsWithTheGame()
	{
		Solo();
		// 61.7 s reads as minutes and whole seconds, 01:01, and the clock stops with the game.
		Game.Do("wait 61.7");
		Assert.Equal("01:01", Text("GameTime"));
		GameManager.sharedInstance.EndTheGame();
		Game.Do("wait 3");
		Assert.Equal("01:01", Text("GameTime"));
	}

	[Fact]
	public void ACoconutInTheWaterIsSpawnedAgain()
	{
		Solo();
		Game.Do("wait 2.1");
		GameObject l_nut = Nut(false);
		Game.Do("move " + l_nut.name + " Water", "wait 0.1");
		// The coconut is removed at once; 6.5 s later the count has reached 6.
		Assert.False(l_nut);
		Assert.Equal(1, PickupManager.Count());
		Game.Do("wait 6.5");
		Assert.Equal(6, PickupManager.Count());
	}

	[Fact]
	public void SpawnersKeepTheirLimitsAndStartAfreshAtANewMatch()
	{
		Solo();
		PickupManager l_pickups = Game.Get<PickupManager>("Pickups");
		l_pickups.maxAllowed = 1;
		Game.Do("wait 4.2");
		// maxAllowed 1 caps the count at 1; raised to 10, the count still stops at 6.
		Assert.Equal(1, PickupManager.Count());
		l_pickups.maxAllowed = 10;
		Game.Do("wait 10");
		Assert.Equal(6, PickupManager.Count());
		GameManager.sharedInstance.EndTheGame();
		Game.Do("click 640 110", "wait 1", "click 640 110");
		// A restart clears every coconut, and the new match has spawned 2 by 2.1 s.
		Assert.Equal(0, PickupManager.Count());
		Game.Do("wait 2.1");
		Assert.Equal(2, PickupManager.Count());
	}

	[Fact]
	public void TheScoreRegistryRefusesDuplicateAndUnknownIds()
	{
		Game.StartMatch();
		GameManager l_manager = GameManager.sharedInstance;
		l_manager.Add("guest", "Guest", 1);
		try {
			string l_output = Game.Output(() => {
				// guest starts at 1 and the duplicate Add of 9 is refused, so adding 2 gives 3,
				// not 11.
				l_manager.Add("guest", "Guest", 9);
				l_manager.SendMessage(Literals.AddToScore, new PlayerScore { characterID = "guest", addToScore = 2 });
				l_manager.SendMessage(Literals.AddToScore, new PlayerScore { characterID = "nobody", addToScore = 2 });
			});
			Assert.Contains("error: The character already exists: guest", l_output);
			Assert.Contains("error: The score does not exist: nobody", l_output);
			Assert.StartsWith("Guest: 3\n", Text("Score"));
			// Left falls by the guest's 3 points: 6 - 3 = 3.
			Assert.EndsWith("Left: 3", Text("Score"));
			// Remove returns the removed score, and 0 for an unknown id.
			Assert.Equal(0, l_manager.Remove("nobody"));
			Assert.Equal(3, l_manager.Remove("guest"));
			l_manager.DisplayScores();
			Assert.DoesNotContain("Guest", Text("Score"));
			Zeroed(6);
		} finally {
			// The list is static, so the guest is removed even after a failed assertion; on the
			// passing path it is already gone.
			l_manager.Remove("guest");
		}
	}
}
