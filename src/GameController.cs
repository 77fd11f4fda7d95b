/*
 * Runs a level-based spawning session and its game-over menu. Start reads the saved high score and
 * level from PlayerPrefs, finds the camera, player and smoke components by tag, loads prefab and
 * position arrays from Resources folders, then starts SpawnWavesTest. That coroutine repeats per
 * level: LevelIndul sets the level up, a 4-second pause follows, then SpawnWavesCiklus spawns
 * random enemies, extra enemies or bonuses until levelEnd runs out or gameOver is set. Other
 * scripts call AddScore, AddLife and GameOver, which change score, levelEnd, lives (scoreGameOver)
 * and the GUI texts. Once IfGameOver has run, FixedUpdate drives the menu from the vertical axis
 * and the fire buttons.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{
	public float					spawnWaitMin = 3.0f;
	public float					spawnWaitMax = 8.0f;
	/// <summary>
	/// Current level, kept between 1 and 10; it indexes the per-level Constants tables and is read
	/// by spawned objects such as MoverEnemy.
	/// </summary>
	public int     					gameState;
	/// <summary>
	/// Set when levelEnd reaches zero during a spawn round, which triggers the level advance;
	/// LevelIndul clears it.
	/// </summary>
	public bool						gameStateUj;
	/// <summary>
	/// Enemies spawn at a random x between -x and x, at this y and z.
	/// </summary>
	public Vector3					spawnValue;
	/// <summary>
	/// Bonuses spawn at a random x between -x and x, this y, and a random z from -2 to z.
	/// </summary>
	public Vector3					bonusValue;
	public float					startWait = 3.0f;
	public float					waveWait = 1.0f;
	public int						highScore;	
	public int						savedLevel;
	public GUIText					highScoreText;
	public GUIText					levelText;
	public GUIText					scoreText;
	public GUIText 					menuText;
	/// <summary>
	/// Selected menu item from 0 to 2; menuCounterSave holds the last item whose texts were shown,
	/// so the texts are rewritten only on change.
	/// </summary>
	public int 						menuCounter;
	public int 						menuCounterSave;
	/// <summary>
	/// These count FixedUpdate steps with the vertical axis up, down or released, for the menu
	/// debounce.
	/// </summary>
	public int 						idoCountUp;
	public int 						idoCountDown;
	public int 						idoCountZero;
	/// <summary>
	/// Lives shown as "Life: ". It is reset to GAME_OVER_SCORE at start, at game over and before
	/// each deathmatch, and capped at MAX_LIFE.
	/// </summary>
	public int             			scoreGameOver;
	private int             		score;
	public GUIText	 				restartTextF1;
	public GUIText	 				restartTextF2;
	public bool						stateValasztas;
	public GUIText					gameOverText;
	/// <summary>
	/// Set by Escape or by losing the last life; the spawn loop acts on it only after a spawn round
	/// ends.
	/// </summary>
	public bool						gameOver;
	/// <summary>
	/// Reset to 0 whenever gameOver is set, so the spawn loop's check for 1 runs the game-over
	/// sequence only once.
	/// </summary>
	public int						gameOverCounter;
	public bool						gameOverTextAktiv;
	private Color32 				ColorText = new Color32(115, 135, 110, 255);
	private Color32 				PirosText= new Color32(255, 145, 145, 255);
	
	public GameObject[]				enemiesArray;
	private int						enemiesArrayLength;
	public GameObject[]				bonusArray;
	private int 					bonusArrayLength;
	public GameObject[]				enemiesExtraArray;
	private int						enemiesExtraArrayLength;
	public GameObject[]				groupsArray;
	private int						groupsArrayLength;
	/// <summary>
	/// Parallel to groupsArray: the same index gives the spawn transform, so the two folders must
	/// load in matching order.
	/// </summary>
	public Transform[]				groupsPosArray;
	public GameObject[]				groupsPermArray;
	private int						groupsPermArrayLength;
	public Transform[]				groupsPermPosArray;
	public GameObject[]				dmArray;
	public Transform[]				dmPosArray;
	private CameraTransform			cameraTransform;
	private PlayerController		playerController;
	private SmokeFPos				smokeFPos;
	/// <summary>
	/// While true, GameOver absorbs hits instead of removing lives.
	/// </summary>
	public bool						shieldFlag;	
	private int						shieldFlagCounter;
	/// <summary>
	/// Remaining amount for the current level; AddScore subtracts from it, and at zero or below the
	/// level ends.
	/// </summary>
	public int						levelEnd;
	public bool						ciklus;
	public bool 					foCiklus;
	/// <summary>
	/// Counts down by one per spawn until the next random camera change.
	/// </summary>
	public int 						kameraValtas;
	
	void Start ()
	{
		
		// The integer Range excludes its upper bound, so the first countdown is between 20 and 74
		// spawns.
		kameraValtas = UnityEngine.Random.Range(20,75);
		highScore = PlayerPrefs.GetInt("PlayerScore");
		savedLevel = PlayerPrefs.GetInt("SavedLevel");
		
		// A missing key reads as 0, so a fresh install, like any stored level outside 1 to 10,
		// starts at level 1.
		if ((savedLevel < 1) || ( savedLevel > 10))
		{
		gameState = 1;
		}
		else 
		{
		gameState = savedLevel;
		}
			
		levelEnd = Constants.LVL_TAVOLSAG[gameState];
			
		// A missing tagged object only logs a message and leaves the reference null.
		GameObject cameraTransformObj = GameObject.FindWithTag("MainCamera");
        if ( cameraTransformObj != null )
		{
        	cameraTransform = cameraTransformObj.GetComponent<CameraTransform>();
        }
		if ( cameraTransformObj == null )
		{
			Debug.Log("nem talalja a CameraTransform scriptet");
		}
			
		GameObject playerControllerObj = GameObject.FindWithTag("Apache");
        if ( playerControllerObj != null )
		{
        	playerController = playerControllerObj.GetComponent<PlayerController>();
        }
		if ( playerControllerObj == null )
		{
			Debug.Log("nem talalja a PlayerController scriptet");
		}
			
		GameObject smokeFPosObj = GameObject.FindWithTag("SmokeFPos");
        if ( smokeFPosObj != null )
		{
        	smokeFPos = smokeFPosObj.GetComponent<SmokeFPos>();
        }
		if ( smokeFPosObj == null )
		{
			Debug.Log("nem talalja a SmokeFPos scriptet");
		}

		// Each array holds every asset of the given type in that Resources subfolder.
		bonusArray = 
			Resources.LoadAll("Bonus", typeof(GameObject))
			.Cast<GameObject>()
			.ToArray();
			
		enemiesExtraArray = 
			Resources.LoadAll("EnemiesExtra", typeof(GameObject))
			.Cast<GameObject>()
			.ToArray();
			
		enemiesArray = 
			Resources.LoadAll("Enemies", typeof(GameObject))
			.Cast<GameObject>()
			.ToArray();	
			
		groupsArray = 
			Resources.LoadAll("Groups", typeof(GameObject))
			.Cast<GameObject>()
			.ToArray();	
			
		groupsPosArray = 
			Resources.LoadAll("GroupsPos", typeof(Transform))
			.Cast<Transform>()
			.ToArray();	
			
		groupsPermArray = 
			Resources.LoadAll("GroupsPerm", typeof(GameObject))
			.Cast<GameObject>()
			.ToArray();	
			
		groupsPermPosArray = 
			Resources.LoadAll("GroupsPermPos", typeof(Transform))
			.Cast<Transform>()
			.ToArray();
			
		dmArray = 
			Resources.LoadAll("Deathmatch", typeof(GameObject))
			.Cast<GameObject>()
			.ToArray();	
			
		dmPosArray = 
			Resources.LoadAll("DeathmatchPos", typeof(Transform))
			.Cast<Transform>()
			.ToArray();

		// Lengths are cached as exclusive upper bounds for the random index picks.
		enemiesArrayLength = enemiesArray.Length;
		bonusArrayLength = bonusArray.Length;
		enemiesExtraArrayLength = enemiesExtraArray.Length;
		groupsArrayLength = groupsArray.Length;
		groupsPermArrayLength = groupsPermArray.Length;
		
		levelText.text = "Level: " + gameState;

		highScoreText.text = string.Empty;
		restartTextF1.text = string.Empty;
		restartTextF2.text = string.Empty;
		gameOverText.text = string.Empty;
		menuText.text = string.Empty;
		score = 0;
		scoreText.text = "Score: " + score;
		// Lives start at GAME_OVER_SCORE; FustVezerles is called here and after every life change.
		scoreGameOver = Constants.GAME_OVER_SCORE;
		gameOverText.text = "Life: " + scoreGameOver;
		playerController.FustVezerles();	
		
		// Both loop flags must be true before the coroutine starts, or its loops exit at once.
		ciklus = true;
		foCiklus = true;

		StartCoroutine(SpawnWavesTest());
	}
	
	void FixedUpdate()
	{
		// The "v" key resets the stored high score to 0 and the stored level to 1.
		if (Input.GetKeyDown("v"))
		{
			score = 0;
			PlayerPrefs.SetInt("PlayerScore", score);
			gameState = 1;
			PlayerPrefs.SetInt("SavedLevel", gameState);
		}
			
		// Escape requests a game over; clearing the counter lets the spawn loop run IfGameOver
		// once.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			gameOver = true;
			gameOverCounter = 0;
		}
			
		// The menu is handled only after IfGameOver has set gameOverTextAktiv.
		if (gameOverTextAktiv == true)
		{
		            // Debounce: a move counts only after release. With a threshold of 3, holding
		            // up for 5 steps and then releasing for 4 steps moves menuCounter from 0 to 1,
		            // and the up and down counts then clear.
		            float szogSeb = CFInput.GetAxis("Vertical");
					if(szogSeb > 0)
					{
						idoCountDown = 0;
						idoCountZero = 0;
						idoCountUp++;
					}
					else if(szogSeb < 0)
					{
						idoCountUp = 0;
						idoCountZero = 0;
						idoCountDown++;
					}
				
					else if(szogSeb == 0)
					{
						idoCountZero++;
					
						if (idoCountZero > Constants.ANTI_PRELLEGES)
						{
							if(idoCountUp > Constants.ANTI_PRELLEGES)
							{
								menuCounter++;
								if (menuCounter == Constants.MAX_MENU_COUNT)
								{
								menuCounter = 0;
								}
							}
							else if(idoCountDown > Constants.ANTI_PRELLEGES)
							{
								menuCounter--;
								if (menuCounter < 0)
								{
								menuCounter = 2;
								}
							}
							idoCountUp = idoCountDown = 0;
						}
					}
			
					// Redraws the menu texts only when the selection differs from the last drawn
					// one.
					if (menuCounter != menuCounterSave)
					{
						switch (menuCounter)
						{
							case 0:
									MenuRestart();
							break;
						
						case 1:
									MenuResetHighScore();
							break;
							
						case 2:
									MenuCredit();	
							break;
							
							default:
							menuCounter = 0;
							break;
						}
						menuCounterSave = menuCounter;
					}
					// Fire1 on item 0 restarts from level 1, saving that level before the scene
					// reloads.
					if (CFInput.GetButtonDown("Fire1"))
		            {
	  					if (menuCounter == 0)
						{
							gameOver = false;
							gameState = 1;
							PlayerPrefs.SetInt("SavedLevel", gameState);
							Application.LoadLevel (Application.loadedLevel);
						}
					}
					// Fire2 on item 0 reloads without touching SavedLevel, so Start resumes the
					// level IfGameOver saved; on item 1 it clears the high score in memory and in
					// PlayerPrefs.
					if (CFInput.GetButtonDown("Fire2"))
		            {
	  					if (menuCounter == 0)
						{
							Application.LoadLevel (Application.loadedLevel);
						}
						else if (menuCounter == 1)
						{
							highScore = score = 0;
							PlayerPrefs.SetInt("PlayerScore", score);
							highScoreText.text = "High Score: " + score;
							scoreText.text = "Score: " + score;
						}
					}
		}
	}

	void MenuRestart ()
	{
 		restartTextF1.text = "Bullet - restart";
		restartTextF2.text = "Rocket - again";
	}
	
	void MenuResetHighScore ()
	{
		restartTextF1.text = string.Empty;
		restartTextF2.text = "Rocket - delete High Score";
	}
	
	/// <summary>
	/// Shows the two credit lines for menu item 2.
	/// </summary>
	void MenuCredit ()
	{
		restartTextF1.text = "music: footagefirm.com";
		restartTextF2.text = "Devteam - www.devteam.example";
	}
	
	/// <summary>
	/// Per pass it reads the spawn delay range for the current level, sets the level up, waits 4
	/// seconds and runs spawn rounds until they stop. gameState has already advanced by then, so
	/// the next pass uses the new level.
	/// </summary>
	IEnumerator SpawnWavesTest()
	{
		while (foCiklus)
		{
			spawnWaitMin = Constants.ENEMY_SPAWN_RANGE[gameState, 0];
			spawnWaitMax = Constants.ENEMY_SPAWN_RANGE[gameState, 1];
			
			yield return StartCoroutine(LevelIndul());
			yield return new WaitForSeconds(4);
			
			yield return StartCoroutine (SpawnWavesCiklus());
			yield return null;
		}
	}
	
	IEnumerator SpawnWavesCiklus()
	{
		
		while (ciklus)
		{
			// Each roll checks the extra chance first and the bonus chance only on a miss. With 10
			// and 20 percent, that gives 10% extra, 18% bonus and 72% normal enemies.
			for (int count = 0; count < Constants.HAZARD_COUNT; count++)
			{
				int szazExt = UnityEngine.Random.Range(0, 100);
				int szazBon = UnityEngine.Random.Range(0, 100);
				
				if (szazExt < Constants.SZAZALEK_EXTRA[gameState])
			    {
				EnemiesExtraInstantiate();
				}
				else if (szazBon < Constants.SZAZALEK_BONUS[gameState])
				{
					BonusInstantiate();
				}
				else
				{
				EnemiesInstantiate();
				}
				kameraValtas--;
				// The table values are divided by 10: a range of 3 to 8 waits between 0.3 and 0.8
				// seconds.
				yield return new WaitForSeconds(UnityEngine.Random.Range(spawnWaitMin, spawnWaitMax) / 10);

				// AddScore may lower levelEnd during the wait, and the round then stops early.
				if (levelEnd <= 0)
				{
					gameStateUj = true;
					break;
				}
			}
			
			// Clearing both flags ends this loop and the outer loop after this pass.
			if (gameOver)
			{
				gameOverCounter++;
				if (gameOverCounter == 1)
				{
				ciklus = false;
				foCiklus = false;
				scoreGameOver = Constants.GAME_OVER_SCORE;
				gameOverText.text = "Life: " + scoreGameOver;
				yield return StartCoroutine(IfGameOver());
				}
			}
			
			// Stops this level's loop and raises the level, capped at 10, then plays the
			// deathmatch before the outer loop sets up the new level.
			if (gameStateUj)
			{
				ciklus = false;
				
				if (gameState < 10)
				{
				gameState++;
				}
				else
				{
				gameState = 10;
				}
				
				yield return StartCoroutine(DeathMatchCo());
			}
			
			// Checked only after a round, so the countdown may pass below zero first. The integer
			// Range with +1 picks a state from 0 to CAMERA_MAX_STATES inclusive.
			if (kameraValtas <= 0)
			{
				cameraTransform.SetCameraState(UnityEngine.Random.Range(0, Constants.CAMERA_MAX_STATES + 1));
				kameraValtas = UnityEngine.Random.Range(Constants.CAMERA_RND_POS[gameState,0], Constants.CAMERA_RND_POS[gameState,1]);
			}
			yield return null;
		}
	}

	/// <summary>
	/// Spawns dmArray[2] and dmArray[gameState + 2], so level 3 uses index 5 and level 10 needs 13
	/// entries in dmArray and dmPosArray. It then resets levelEnd, ciklus and gameStateUj so the
	/// next spawn loop runs without advancing again at once.
	/// </summary>
	IEnumerator LevelIndul ()
	{
		levelText.text = "Level: " + gameState;
		ParticleSpeed.Instance.psSpeed = Constants.PARTICLE_SPEED[gameState];

		int levelArrayIndex = gameState + 2;
		
		Instantiate(dmArray[2], dmPosArray[2].position, dmPosArray[2].rotation);
		Instantiate(dmArray[levelArrayIndex], dmPosArray[levelArrayIndex].position, dmPosArray[levelArrayIndex].rotation);
		
		levelEnd = Constants.LVL_TAVOLSAG[gameState];
		ciklus = true;
		gameStateUj = false;
		yield return null;
	}

	/// <summary>
	/// Spawns the group at groupIndex at its paired transform.
	/// </summary>
	void GroupTest (int groupIndex)
	{
		Instantiate(groupsArray[groupIndex], groupsPosArray[groupIndex].position, groupsPosArray[groupIndex].rotation);
	}	

	/// <summary>
	/// Spawns one random permanent group and one random group, each at its paired transform.
	/// </summary>
	void DeathMatch ()
	{
		
		int groupsIndex = UnityEngine.Random.Range(0, groupsArrayLength);
		int groupsPermIndex = UnityEngine.Random.Range(0, groupsPermArrayLength);
		
		Instantiate(groupsPermArray[groupsPermIndex], groupsPermPosArray[groupsPermIndex].position, groupsPermPosArray[groupsPermIndex].rotation);
		Instantiate(groupsArray[groupsIndex], groupsPosArray[groupsIndex].position, groupsPosArray[groupsIndex].rotation);
	}
	/// <summary>
	/// Resets lives and spawns dmArray[0], then waits DM_TEXT seconds, spawns one random permanent
	/// group and one random group, and waits DM_WAIT seconds. The group indices are picked before
	/// the first wait.
	/// </summary>
	IEnumerator DeathMatchCo ()
	{
		scoreGameOver = Constants.GAME_OVER_SCORE;
		gameOverText.material.color =  ColorText;
		gameOverText.text = "Life: " + scoreGameOver;
		int groupsIndex = UnityEngine.Random.Range(0, groupsArrayLength);
		int groupsPermIndex = UnityEngine.Random.Range(0, groupsPermArrayLength);
		
		Instantiate(dmArray[0], dmPosArray[0].position, dmPosArray[0].rotation);
		yield return StartCoroutine(DeathMatchCoText());
		Instantiate(groupsPermArray[groupsPermIndex], groupsPermPosArray[groupsPermIndex].position, groupsPermPosArray[groupsPermIndex].rotation);
		Instantiate(groupsArray[groupsIndex], groupsPosArray[groupsIndex].position, groupsPosArray[groupsIndex].rotation);
		yield return StartCoroutine(DeathMatchCoWait());
		yield return null;

	}
	
	IEnumerator DeathMatchCoText()
	{
		yield return new WaitForSeconds(Constants.DM_TEXT);
	}
		
	IEnumerator DeathMatchCoWait()
	{
		yield return new WaitForSeconds(Constants.DM_WAIT);
	}
	
	/// <summary>
	/// Picks a random enemy prefab; with an empty array the Range call returns 0 and the indexing
	/// throws.
	/// </summary>
	void EnemiesInstantiate ()
	{
			Vector3 spawnPosition = new Vector3 (UnityEngine.Random.Range(-spawnValue.x, spawnValue.x), spawnValue.y, spawnValue.z);
			Quaternion spawnRotation = Quaternion.identity;
			
			int enemiesIndex = UnityEngine.Random.Range(0, enemiesArrayLength);
		    Instantiate (enemiesArray[enemiesIndex], spawnPosition, spawnRotation);
	}
	
	void EnemiesExtraInstantiate ()
	{
			Vector3 spawnPosition = new Vector3 (UnityEngine.Random.Range(-spawnValue.x, spawnValue.x), spawnValue.y, spawnValue.z);
			Quaternion spawnRotation = Quaternion.identity;
			int enemiesIndex = UnityEngine.Random.Range(0, enemiesExtraArrayLength);
		    Instantiate (enemiesExtraArray[enemiesIndex], spawnPosition, spawnRotation);
	}
	
	/// <summary>
	/// Float Range includes both ends, so z can be anywhere from -2 to bonusValue.z.
	/// </summary>
	void BonusInstantiate ()
	{
			Vector3 spawnPosition = new Vector3 (UnityEngine.Random.Range(-bonusValue.x, bonusValue.x), bonusValue.y, UnityEngine.Random.Range(-2.0f, bonusValue.z));
			Quaternion spawnRotation = Quaternion.identity;
			int bonusIndex = UnityEngine.Random.Range(0, bonusArrayLength);
		    Instantiate (bonusArray[bonusIndex], spawnPosition, spawnRotation);

	}

	/// <summary>
	/// The same value counts toward the level end and the score: with levelEnd 100, AddScore(30)
	/// leaves 70. The text switches to the highlight colour once the score passes the stored high
	/// score.
	/// </summary>
	public void AddScore (int newScoreValue)
	{
		levelEnd = levelEnd - newScoreValue;
		score += newScoreValue;
		scoreText.material.color = ColorText;
		scoreText.text = "Score: " + score;
		if (score > highScore)
			{
				scoreText.material.color = PirosText;
				scoreText.text = "New High Score: " + score;
			}
	}
	
	/// <summary>
	/// Adds a life only while at least one remains, capped at MAX_LIFE.
	/// </summary>
	public void AddLife ()
	{
		if (scoreGameOver > 0)
		{
			scoreGameOver++;
				if (scoreGameOver > Constants.MAX_LIFE)
				{
					scoreGameOver = Constants.MAX_LIFE;
				}
			gameOverText.material.color = PirosText;
			gameOverText.text = "Life: " + scoreGameOver;
			playerController.FustVezerles();
		}
	}
	
	/// <summary>
	/// A shield absorbs 5 hits and then turns off. Otherwise a life is lost, floored at 0, and at 0
	/// gameOver is set, so going from 1 life to 0 ends the game.
	/// </summary>
	public void GameOver ()
	{
		if (shieldFlag)
		{
			shieldFlagCounter++;
			
			if (shieldFlagCounter >= 5)
			{
				shieldFlagCounter = 0;
				shieldFlag = false;
			}
		}
		else
		{
			scoreGameOver--;
			if (scoreGameOver < 0)
				{
				scoreGameOver = 0;
				}
			if (scoreGameOver == 0)
					{
						gameOverText.material.color = ColorText;
						gameOverText.text = "Life: " + scoreGameOver;
						gameOver = true;
						gameOverCounter = 0;
					}
			else if (scoreGameOver >= 0)
					{
						gameOverText.material.color = ColorText;
						gameOverText.text = "Life: " + scoreGameOver;
					}
			smokeFPos.SmokeZPosSet();
			
			playerController.FustVezerles();
		}
	}
	
	/// <summary>
	/// Saves the current level so "again" resumes it, stores the score only if it beats the high
	/// score, and then enables the menu in FixedUpdate.
	/// </summary>
	IEnumerator IfGameOver ()
	{
		PlayerPrefs.SetInt("SavedLevel", gameState);
		
		restartTextF1.text = "Bullet - restart";
		restartTextF2.text = "Rocket - again";
		menuText.text = "Menu \n Up or Down Arrow";
		menuCounter = 0;
		menuCounterSave = 0;
		if (score > highScore)
		{
			PlayerPrefs.SetInt("PlayerScore", score);
			highScoreText.text = "New High Score: " + score;
		}
		else
		{
			highScoreText.text = "High Score: " + highScore;
		}
		gameOverTextAktiv = true;
		yield return null;
	}
}
