/*
 * Checks the limits and edge cases that the jobs in JobTests rely on, through the same scene and
 * Play helpers. Each test sets the saved level and high score, drives frames with held input and
 * reads the HUD, the clone counts, PlayerPrefs or the camera.
 */
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, through the same scene.
public class RuleTests : Play
{
	[Theory]
	[InlineData(0)]
	[InlineData(11)]
	public void ASavedLevelOutside1To10FallsBackToLevel1 (int saved)
	{
		Begin(saved, 0);
		Run(1);
		Assert.Equal("Level: 1", game.levelText.text);
		Assert.Equal(1, Count("Deathmatch3(Clone)"));
		Near(CameraState(0), Camera.main.transform.position);
	}

	[Fact]
	public void ALifeBonusStopsAt10AndDoesNothingAt0Lives ()
	{
		Begin(1, 0);
		Run(1);
		// A life bonus taken at 10 lives leaves the count at 10.
		Spawn("Bonus", 0.0f, 0.0f);
		Run(1);
		Assert.Equal("Life: 10", game.gameOverText.text);
		for (int i = 0; i < 10; i++)
		{
			// Ten enemies placed 1.2 ahead take all ten lives, so the next bonus finds the game
			// over and changes nothing.
			Spawn("Enemies", 0.0f, 1.2f);
		}
		Run(10);
		Assert.Equal("Life: 0", game.gameOverText.text);
		Assert.True(game.gameOver);
		Spawn("Bonus", 0.0f, 0.0f);
		Run(1);
		Assert.Equal("Life: 0", game.gameOverText.text);
	}

	[Fact]
	public void TheShieldTakesFiveHitsThenIsSpent ()
	{
		Begin(1, 0);
		Run(1);
		Spawn("Bonus", 0.0f, 0.0f, 2);
		Run(1);
		// Five hits use up the shield without costing a life, the flag clears, and the sixth hit
		// costs one.
		for (int i = 0; i < 5; i++)
		{
			Spawn("Enemies", 0.0f, 1.2f);
		}
		Run(10);
		Assert.Equal("Life: 10", game.gameOverText.text);
		Assert.False(game.shieldFlag);
		Spawn("Enemies", 0.0f, 1.2f);
		Run(10);
		Assert.Equal("Life: 9", game.gameOverText.text);
	}

	[Fact]
	public void PowerChargesGain20AndAPickupAbove80SetsThemTo80 ()
	{
		Begin(1, 0);
		Run(1);
		// Six power bonuses at 20 each would give 120, but as charges run 20, 40, 60, 80, then 100
		// set back to 80, and 80 again, the shots counted over 600 frames must come to exactly 80.
		for (int i = 0; i < 6; i++)
		{
			Spawn("Bonus", 0.0f, 0.0f, 1);
		}
		Run(1);
		Assert.Equal(80, Seen("PowerShot(Clone)", 600, "Fire1"));
	}

	[Fact]
	public void TheMenuStepsAfterAHoldAndAReleaseOver20StepsAndWrapsBothWays ()
	{
		Begin(2, 50);
		Run(1, "escape");
		Until(() => game.menuText.text != "", 600);
		Run(25);
		// A 21-frame hold steps once: after release, 20 frames still show the old item, and the
		// 21st shows the new one, here wrapping down to the last item.
		Run(21, "Vertical=-1");
		Run(20);
		Assert.Equal("Bullet - restart", game.restartTextF1.text);
		Run(1);
		Assert.Equal("music: footagefirm.com", game.restartTextF1.text);
		Run(21, "Vertical=1");
		Run(20);
		Assert.Equal("music: footagefirm.com", game.restartTextF1.text);
		Run(1);
		Assert.Equal("Bullet - restart", game.restartTextF1.text);
		// Stepping up twice from the first item reaches the delete item, where Fire2 sets the high
		// score to 0.
		Run(21, "Vertical=1");
		Run(21);
		Assert.Equal("Rocket - delete High Score", game.restartTextF2.text);
		Run(1, "Fire2");
		Assert.Equal("High Score: 0", game.highScoreText.text);
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerScore"));
		// Holds of 20 frames and of 1 frame must not step, so menuCounter stays at 1.
		Run(20, "Vertical=-1");
		Run(25);
		Run(1, "Vertical=-1");
		Run(25);
		Assert.Equal(1, game.menuCounter);
		Run(21, "Vertical=-1");
		Run(21);
		Assert.Equal(0, game.menuCounter);
		// Fire2 at item 0 restarts at the saved level 2.
		Run(1, "Fire2");
		Run(1);
		Assert.False(game);
		Assert.Equal("Level: 2", Find<GameController>("GameController").levelText.text);
	}

	[Fact]
	public void TheCameraWrapsAfterState7 ()
	{
		Begin(1, 0);
		Run(1);
		for (int i = 0; i < 7; i++)
		{
			Run(1, "c");
		}
		Near(CameraState(7), Camera.main.transform.position);
		// State 7 turns the controls to direction 2, and one more press of c wraps to state 0.
		Assert.Equal(2, player.vezerlesIrany);
		Run(1, "c");
		Near(CameraState(0), Camera.main.transform.position);
	}

	[Fact]
	public void ElectricityTakesThreeBulletsOrOneRocketWhichIsSpentWhileOthersLetRocketsPass ()
	{
		// A high score of 1000 is not beaten here, so the text keeps the plain "Score:" form.
		Begin(1, 1000);
		Spawn("EnemiesExtra", 0.0f, 5.0f);
		Until(() => Count("EnemyExtra(Clone)") == 0, 60, "Fire1");
		Assert.Equal("Score: 60", game.scoreText.text);
		Spawn("EnemiesExtra", 0.5f, 5.0f);
		// A rocket clears the extra enemy for 20 points and is spent.
		Until(() => Count("EnemyExtra(Clone)") == 0, 60, "Fire2");
		Assert.Equal("Score: 80", game.scoreText.text);
		Assert.Equal(0, Count("Rocket(Clone)"));
		Spawn("Enemies", -0.5f, 5.0f);
		// An ordinary enemy gives 10 points and lets the rocket pass, so one rocket remains.
		Until(() => Count("Enemy(Clone)") == 0, 60, "Fire2");
		Assert.Equal("Score: 90", game.scoreText.text);
		Assert.Equal(1, Count("Rocket(Clone)"));
	}

	[Fact]
	public void ANullTriggerRemovesAStoryEnemyWithoutScore ()
	{
		Begin(1, 0);
		// A Groups object placed at z -2.5 must be removed within 20 frames, with no score and no
		// explosion.
		GameObject story = Spawn("Groups", 0.0f, -2.5f);
		Run(20);
		Assert.False(story);
		Assert.Contains("Null objektum trigger", log.ToString());
		Assert.Equal("Score: 0", game.scoreText.text);
		Assert.Equal(0, Count("Explosion(Clone)"));
	}

	[Theory]
	[InlineData("Groups", "Story", 1, 0.0f)]
	[InlineData("Enemies", "Enemy", 1, 0.5f)]
	[InlineData("Enemies", "Null", 0, 0.5f)]
	public void TheBoundaryRemovesWhatLeavesItByTag (string folder, string tag, int particles, float removedAfter)
	{
		Begin(1, 0);
		GameObject leaving = Spawn(folder, 4.6f, 0.0f);
		leaving.tag = tag;
		Run(1);
		// The object is pushed out at 10 units a second, and its exit is timed once x reaches 5.5
		// or the object is gone.
		leaving.GetComponent<Rigidbody>().velocity = new Vector3(10.0f, 0.0f, 0.0f);
		Until(() => leaving.transform.position.x >= 5.5f || !leaving, 10);
		float exit = Time.time;
		Assert.Equal(particles, Count("ParticlesHatar(Clone)"));
		Until(() => !leaving, 40);
		// Story objects are expected to go at once, and Enemy and Null tagged ones 0.5 seconds
		// after exit, with boundary particles only for Story and Enemy.
		Near(removedAfter, Time.time - exit);
	}

	[Theory]
	[InlineData(5, 10, "New High Score: 10")]
	[InlineData(50, 50, "High Score: 50")]
	public void AHighScoreIsSavedOnlyWhenBeaten (int highScore, int saved, string shown)
	{
		Begin(1, highScore);
		Spawn("Enemies", 0.0f, 4.0f);
		Until(() => Count("Enemy(Clone)") == 0, 60, "Fire1");
		Run(1, "escape");
		Until(() => game.menuText.text != "", 600);
		Assert.Equal(shown, game.highScoreText.text);
		// The enemy's 10 points beat a high score of 5 and are saved, while against 50 nothing
		// changes.
		Assert.Equal(saved, PlayerPrefs.GetInt("PlayerScore"));
	}
}
