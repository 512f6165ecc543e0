using UnityEngine;
using Xunit;

public class MatchTests
{
	[Fact]
	public void StartingAMatchSpawnsBothCharactersAndShowsTheScore()
	{
		Game.Launch();
		string l_output = Game.Output(() => Game.Do("click 640 110"));
		Assert.Contains("Score: Player: 0 | Computer: 0 | Left: 6", l_output);
		Assert.Contains("PlayerBasket: Player: 0 / 4", l_output);
		Assert.False(Game.Find("Splash").activeSelf);
		Assert.True(Game.Find("MainCamera").activeSelf);
		Assert.Equal(Game.Find("PlayerSpawn").transform.position, Game.Find(Literals.MainCharacter).transform.position);
		Assert.Equal(Game.Find("ComputerSpawn").transform.position, Game.Find(Literals.AICharacter).transform.position);
	}
}
