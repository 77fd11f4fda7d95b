/*
 * Plays the example's scene one job at a time. Each test calls Play.Begin with a saved level and
 * high score, then drives frames with Run, Until or Seen while keys, buttons or axes are held. It
 * then asserts on the HUD texts, the clones by name, PlayerPrefs and transforms left by the game
 * scripts. All tests share the engine's static state, so Begin must come before any other step.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the game, played through the example's scene.
public class JobTests : Play
{
	[Fact]
	public void StartingAGameReadsTheSavedLevelAndShowsTheHud ()
	{
		// Level 3 and high score 100 go into the prefs file, so the HUD expects the saved level, a
		// zero score, ten lives and the stored high score.
		Begin(3, 100);
		Run(1);
		Assert.Equal("Level: 3", game.levelText.text);
		Assert.Equal("Score: 0", game.scoreText.text);
		Assert.Equal("Life: 10", game.gameOverText.text);
		Assert.Equal(100, game.highScore);
		// The smoke clone parented to the craft is named after the life count, 10 here.
		Assert.True(Child("Fust10(Clone)"));
		Assert.Equal(1, Count("Deathmatch2(Clone)"));
		Assert.Equal(1, Count("Deathmatch5(Clone)"));
		Vector3 view = Camera.main.transform.position;
		// Range(1, 7) yields states 1 through 7, so the starting camera may sit at any of them
		// within 0.01, but not at state 0.
		Assert.Contains(Enumerable.Range(1, 7), s => (CameraState(s) - view).magnitude < 0.01f);
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(10, 10)]
	public void ScoringTheLevelsPointsRunsTheGroupRoundAndTheNextLevel (int level, int next)
	{
		Begin(level, 0);
		// A spawn is any object carrying MoverEnemy or tagged Bonus.
		Func<bool> spawned = () => Engine.objects.Exists(g => g.GetComponent<MoverEnemy>() || g.tag == "Bonus");
		Run(1);
		game.kameraValtas = 1;
		// Nothing may spawn in the first 200 frames, and something must spawn within five frames
		// after that.
		Run(199);
		Assert.False(spawned());
		Until(spawned, 5);
		game.levelEnd = 10;
		Spawn("Enemies", 0.0f, 4.0f);
		// Fire1 is held for up to 600 frames until a Deathmatch0 clone appears, and the enemy
		// placed ahead must not have cost a life.
		Until(() => Count("Deathmatch0(Clone)") > 0, 600, "Fire1");
		Assert.Equal("Life: 10", game.gameOverText.text);
		float round = Time.time;
		Until(() => Count("GroupsPerm2(Clone)") > 0, 400);
		// The GroupsPerm2 round is expected 6 seconds after that point, and the next level's
		// distance 11 to 11.1 seconds after it.
		Near(6.0f, Time.time - round);
		Until(() => game.levelEnd == Constants.LVL_TAVOLSAG[next], 400);
		Assert.InRange(Time.time - round, 11.0f, 11.1f);
		Assert.Equal(next, game.gameState);
		Assert.Equal("Level: " + next, game.levelText.text);
		// The new camera change must fall inside the range that CAMERA_RND_POS gives for the next
		// level.
		Assert.InRange(game.kameraValtas, Constants.CAMERA_RND_POS[next, 0], Constants.CAMERA_RND_POS[next, 1]);
		// One more frame runs before the particle speed is expected to match the new level.
		Run(1);
		Assert.Equal(Constants.PARTICLE_SPEED[next], ParticleSpeed.Instance.GetComponent<ParticleSystem>().startSpeed);
	}

	[Fact]
	public void TheCraftFliesInsideTheBoundaryTiltedByItsVelocity ()
	{
		Begin(1, 0);
		// Fifty frames of Horizontal=1 give an x velocity of 10 and a tilt of (0, 355, 330)
		// degrees.
		Run(50, "Horizontal=1");
		Near(10.0f, player.rigidbody.velocity.x);
		Near(new Vector3(0.0f, 355.0f, 330.0f), player.transform.eulerAngles);
		Run(1);
		// At that speed the craft would pass x 3.2, so holding there shows the boundary on x.
		Near(new Vector3(3.2f, 0.0f, 0.0f), player.transform.position);
		Run(60, "Vertical=-1");
		Run(1);
		// Vertical=-1 stops at z -2, the boundary on that side.
		Near(new Vector3(3.2f, 0.0f, -2.0f), player.transform.position);
		// Pressing q brings the craft back to the origin.
		Run(1, "q");
		Near(Vector3.zero, player.transform.position);
		// With vezerlesIrany at 3, the horizontal axis moves the craft along z instead of x.
		player.vezerlesIrany = 3;
		Run(10, "Horizontal=1");
		Near(new Vector3(0.0f, 0.0f, 2.0f), player.transform.position);
		Run(1, "escape");
		Run(10, "Horizontal=1");
		// After escape the craft must stay at the origin while the axis is held.
		Near(Vector3.zero, player.transform.position);
	}

	[Fact]
	public void Fire1ShootsBulletsAndFire2RocketsFromBothSpawnsUntilGameOver ()
	{
		Begin(1, 0);
		// Seen counts distinct clones, so 5 means five bullets over 50 frames, not five alive at
		// once.
		Assert.Equal(5, Seen("Shot(Clone)", 50, "Fire1"));
		Assert.True(player.GetComponents<AudioSource>()[0].isPlaying);
		Run(20);
		Assert.Equal(2, Seen("Rocket(Clone)", 30, "Fire2"));
		float[] sides = Engine.objects.FindAll(g => g.name == "Rocket(Clone)").Select(g => g.transform.position.x).ToArray();
		// Rockets must appear on both sides of x 0, one from each spawn.
		Assert.True(sides.Min() < 0.0f && sides.Max() > 0.0f);
		Run(1, "escape");
		// After game over, Fire1 must make no bullets.
		Assert.Equal(0, Seen("Shot(Clone)", 50, "Fire1"));
	}

	[Fact]
	public void ABulletDestroysAnEnemyAndScores ()
	{
		// A high score of 5 is beaten by the enemy's 10, hence the "New High Score" text and its
		// colour.
		Begin(1, 5);
		Spawn("Enemies", 0.0f, 4.0f);
		Run(1);
		Run(30, "Fire1");
		Assert.Equal(0, Count("Enemy(Clone)"));
		Assert.Equal(1, Count("Explosion(Clone)"));
		// Console output goes into log through Play.Begin, so the score line printed by the game
		// can be checked.
		Assert.Contains("[ScoreText] Score: 10", log.ToString());
		Assert.Equal("New High Score: 10", game.scoreText.text);
		Assert.Equal((Color)new Color32(255, 145, 145, 255), game.scoreText.material.color);
	}

	[Fact]
	public void AnEnemyOrATaggedTriggerTouchingTheCraftCostsALife ()
	{
		Begin(1, 0);
		Run(1);
		// An enemy placed 1.2 ahead of the craft reaches it within ten frames.
		Spawn("Enemies", 0.0f, 1.2f);
		Run(10);
		Assert.Equal("Life: 9", game.gameOverText.text);
		Assert.True(Child("Fust9(Clone)"));
		// SmokeFPos takes its z from SMOKEF_POS_Z for the new life count.
		Near(Constants.SMOKEF_POS_Z[9], GameObject.FindWithTag("SmokeFPos").transform.position.z);
		// A bare object with only an Enemy tag and a trigger collider must cost a life and be
		// destroyed, so the tag alone is enough.
		GameObject hazard = new GameObject("Hazard");
		hazard.tag = "Enemy";
		hazard.AddComponent<Collider>().isTrigger = true;
		Run(1);
		Assert.Equal("Life: 8", game.gameOverText.text);
		Assert.False(hazard);
	}

	[Fact]
	public void BonusesGiveALifeAPowerOrAShield ()
	{
		Begin(1, 0);
		Run(1);
		Spawn("Enemies", 0.0f, 1.2f);
		// A life is lost first, so the life bonus has room to bring the count back to 10.
		Run(10);
		Spawn("Bonus", 0.0f, 0.0f);
		Run(1);
		Assert.Equal("Life: 10", game.gameOverText.text);
		Assert.Equal((Color)new Color32(255, 145, 145, 255), game.gameOverText.material.color);
		Assert.True(Child("LifePart(Clone)"));
		// Index 6 of the craft's audio sources is expected to play for the life bonus.
		Assert.True(player.GetComponents<AudioSource>()[6].isPlaying);
		Assert.Equal(0, Count("BonusLife(Clone)"));
		// Index 2 of the Bonus folder gives the shield.
		Spawn("Bonus", 0.0f, 0.0f, 2);
		Run(1);
		Assert.True(game.shieldFlag);
		Spawn("EnemiesExtra", 2.0f, 6.0f);
		// A bonus placed on an extra enemy must be gone after one frame, with one ParticlesHatar
		// clone left.
		Spawn("Bonus", 2.0f, 6.0f);
		Run(1);
		Assert.Equal(0, Count("BonusLife(Clone)"));
		Assert.Equal(1, Count("ParticlesHatar(Clone)"));
	}

	[Fact]
	public void GameOverShowsTheMenuWhichRestartsFromLevel1 ()
	{
		Begin(2, 50);
		Run(1, "escape");
		// The menu text is empty until the game-over menu shows, which takes up to 600 frames.
		Until(() => game.menuText.text != "", 600);
		Assert.Equal("Menu \n Up or Down Arrow", game.menuText.text);
		Assert.Equal("Bullet - restart", game.restartTextF1.text);
		Assert.Equal("Rocket - again", game.restartTextF2.text);
		Assert.Equal("High Score: 50", game.highScoreText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("SavedLevel"));
		Run(1, "Fire1");
		Run(1);
		// Fire1 restarts the scene: the old GameController is destroyed, and the new one, found
		// again by tag, shows level 1.
		Assert.False(game);
		Assert.Equal(1, PlayerPrefs.GetInt("SavedLevel"));
		Assert.Equal("Level: 1", Find<GameController>("GameController").levelText.text);
	}

	[Fact]
	public void VResetsTheScoreHighScoreAndSavedLevel ()
	{
		Begin(4, 70);
		// The v key resets the score and saved level while play goes on at game state 1.
		Run(1, "v");
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("SavedLevel"));
		Assert.Equal(1, game.gameState);
	}

	[Fact]
	public void CStepsTheCameraThroughItsStates ()
	{
		Begin(1, 0);
		Run(1);
		Near(CameraState(0), Camera.main.transform.position);
		// One press of c moves from state 0 to state 1, with its angles, a 70 degree field of view
		// and controls turned to direction 3.
		Run(1, "c");
		Near(CameraState(1), Camera.main.transform.position);
		Near(new Vector3(61.1f, 276.0f, 338.0f), Camera.main.transform.eulerAngles);
		Assert.Equal(70.0f, Camera.main.fieldOfView);
		Assert.Equal(3, player.vezerlesIrany);
	}

	[Fact]
	public void TheBoxMovesToItsMaximumThenCMovesItBetweenCameraStates ()
	{
		Begin(1, 0);
		// 150 frames are enough for the box to reach at least (20, 25, 30) and log its end
		// message.
		Run(150);
		Transform box = Engine.objects.Find(g => g.name == "BoxMove").transform;
		Assert.Contains("x: 10 - y: 12.5 - z: 15", log.ToString());
		Assert.Contains("Vege a mozgatasnak!", log.ToString());
		Assert.True(box.position.x >= 20.0f && box.position.y >= 25.0f && box.position.z >= 30.0f);
		Run(1, "c");
		// The c press logs both the old and the new camera counters, and the box then takes the
		// state 2 position.
		Assert.Contains("CT counter: 1, 4.5, 4.77, 1.56", log.ToString());
		Assert.Contains("CT counterNew: 2, 0.65, 4.5, 1.68", log.ToString());
		Near(CameraState(2), box.position);
		Near(new Vector3(72.835f, 267.55f, 343.3f), box.eulerAngles);
	}

	[Fact]
	public void LeavingTheBoundaryRemovesObjectsAfterTheirTime ()
	{
		Begin(1, 0);
		// Two frames of Fire1 fire a shot, which must leave the boundary within 30 frames, leaving
		// one ParticlesHatar clone.
		Run(2, "Fire1");
		Until(() => Count("ParticlesHatar(Clone)") == 1, 30);
		Assert.Equal(0, Count("Shot(Clone)"));
		// The boundary particles are expected to be removed within 60 more frames.
		Run(60);
		Assert.Equal(0, Count("ParticlesHatar(Clone)"));
	}

	[Fact]
	public void MovementScriptsSetTheirSpeedsAndSpins ()
	{
		Begin(4, 0);
		// Twenty enemies are placed one unit apart on z, so their random speeds and spins are
		// sampled many times.
		GameObject[] enemies = Enumerable.Range(0, 20).Select(i => Spawn("Enemies", 2.0f, 6.0f + i)).ToArray();
		Run(50);
		Assert.All(enemies, e => Assert.InRange(-e.GetComponent<Rigidbody>().velocity.z, 3.0f, 5.0f));
		Assert.All(enemies, e => Assert.InRange(e.GetComponent<Rigidbody>().angularVelocity.magnitude, 0.0f, 5.0f));
		Assert.Equal(1.0f, enemies[0].GetComponent<Animator>().speed);
		GetGaMeState state = Engine.objects.Find(g => g.name == "GetGaMeState").GetComponent<GetGaMeState>();
		// At level 4, allapot is expected to hold 4.0 and the object to move at z -5.
		Assert.Equal(4.0f, state.allapot);
		Near(new Vector3(0.0f, 0.0f, -5.0f), state.rigidbody.velocity);
		Near(140.0f, Child("Rotor").eulerAngles.y);
		Run(1, "Fire1");
		Run(1);
		Near(new Vector3(0.0f, 0.0f, 30.0f), Engine.objects.Find(g => g.name == "Shot(Clone)").GetComponent<Rigidbody>().velocity);
		Assert.Contains("utkozes egyeb", log.ToString());
		GameObject apch = Engine.objects.Find(g => g.name == "ColliderApch");
		// A trigger named Spark at the origin, with ColliderApch moved there, must log the UT
		// collision and set it spinning.
		new GameObject("Spark").AddComponent<Collider>().isTrigger = true;
		apch.transform.position = Vector3.zero;
		Run(1);
		Assert.Contains("utkozes UT", log.ToString());
		Assert.NotEqual(0.0f, apch.GetComponent<Rigidbody>().angularVelocity.magnitude);
		GameObject setActive = Engine.objects.Find(g => g.name == "SetActive");
		// Clearing objSetActive deactivates the object within one frame.
		setActive.GetComponent<GameObjSetActive>().objSetActive = false;
		Run(1);
		Assert.False(setActive.activeSelf);
	}

	[Fact]
	public void ParticleAndImageEffectsFollowTheirSettingsAndKeys ()
	{
		Begin(5, 0);
		Run(1);
		ParticleSpeed speed = ParticleSpeed.Instance;
		Assert.Equal(4.0f, speed.GetComponent<ParticleSystem>().startSpeed);
		ParticleEmitter emitter = Engine.objects.Find(g => g.name == "FustTeszt").GetComponent<ParticleEmitter>();
		// The f and g keys set the emitter's maxSize to 2 and then to 1.
		Run(1, "f");
		Assert.Equal(2.0f, emitter.maxSize);
		Run(1, "g");
		Assert.Equal(1.0f, emitter.maxSize);
		Run(1, "q");
		Assert.Equal(Color.yellow, Engine.objects.Find(g => g.name == "ParticleProba").GetComponent<ParticleAnimator>().colorAnimation[2]);
		// After q, the last image blit is expected to use a threshold of 0.04.
		Near(0.04f, Graphics.lastBlit.GetFloat("_Treshold"));
		Material material = Graphics.lastBlit;
		// Loading level 0 must destroy that blit material but keep the same ParticleSpeed
		// instance, with no second copy.
		Application.LoadLevel(0);
		Run(1);
		Assert.False(material);
		Assert.Same(speed, ParticleSpeed.Instance);
		Assert.Single(Engine.objects.FindAll(g => g.GetComponent<ParticleSpeed>()));
	}

	[Fact]
	public void ThePlayListPlaysItsClipsOneAfterAnother ()
	{
		Begin(1, 0);
		AudioSource music = Engine.objects.Find(g => g.name == "Music").GetComponent<AudioSource>();
		PlayList list = music.GetComponent<PlayList>();
		Run(1);
		Assert.Same(list.myList[0], music.clip);
		Run(200);
		// After 200 frames the music volume is expected at 0.8.
		Assert.Equal(0.8f, music.volume);
		AudioClip last = music.clip;
		// Four clip changes are awaited, up to 300 frames each, and the source must be playing
		// after every change.
		for (int plays = 0; plays < 4; plays++)
		{
			Until(() => music.clip != last, 300);
			Assert.True(music.isPlaying);
			last = music.clip;
		}
	}

	[Fact]
	public void HudFontsScaleWithTheScreenAndFramesAreCounted ()
	{
		Begin(1, 0);
		Run(120);
		// After 120 frames the level text is expected at size 26 with a pixel offset of (40, 570),
		// and 51 frames per second are counted.
		Assert.Equal(26, game.levelText.fontSize);
		Near(40.0f, game.levelText.pixelOffset.x);
		Near(570.0f, game.levelText.pixelOffset.y);
		FPSDisplayScript fps = Engine.objects.Find(g => g.name == "FPSDisplay").GetComponent<FPSDisplayScript>();
		Assert.Equal(51, fps.lastFPS);
		Application.LoadLevel(0);
		Run(1);
		// The FPS display must survive loading level 0.
		Assert.True(fps);
	}
}
