// The engine's host part, no more (the engine is the stand-in in stubs/): Scene.Load builds the
// scene in code, art as blank placeholders, and Main plays it from standard input, a line each:
// a number of frames, then the keys, buttons and axes (Horizontal=-1) held for them.
using System;
using System.Linq;
using UnityEngine;

public static class Scene
{
	static GameObject Make (string name, string tag, Vector3 position)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = position;
		return g;
	}

	static Collider Box (GameObject g, Vector3 size, bool trigger)
	{
		Collider c = g.AddComponent<Collider>();
		c.size = size;
		c.isTrigger = trigger;
		return c;
	}

	static Transform Child (GameObject parent, string name, Vector3 offset)
	{
		Transform t = Make(name, "Untagged", parent.transform.position + offset).transform;
		t.parent = parent.transform;
		return t;
	}

	static AudioClip Clip (float length)
	{
		AudioClip clip = new AudioClip();
		clip.length = length;
		return clip;
	}

	static GUIText Text (string name, float x, float y)
	{
		GameObject g = Make(name, "Untagged", Vector3.zero);
		GUIText text = g.AddComponent<GUIText>();
		ScaleFont font = g.AddComponent<ScaleFont>();
		font.offset = new Vector2(x, y);
		font.ratio = 30;
		return text;
	}

	// A blank effect that removes itself after lifeTime.
	static GameObject Effect (string name, float lifeTime)
	{
		GameObject g = Engine.Prefab(name, "Untagged");
		g.AddComponent<DestroyByTime>().lifeTime = lifeTime;
		return g;
	}

	// A prefab with a rigidbody and a box collider: shots, bonuses, enemies.
	static GameObject Body (string name, string tag, float size, bool trigger)
	{
		GameObject g = Engine.Prefab(name, tag);
		g.AddComponent<Rigidbody>();
		Box(g, new Vector3(size, size, size), trigger);
		return g;
	}

	static GameObject Flyer (string name, string tag, float size, bool trigger, float speed)
	{
		GameObject g = Body(name, tag, size, trigger);
		g.AddComponent<Mover>().speed = speed;
		return g;
	}

	static void Bonus<T> (string name) where T : Component, new()
	{
		GameObject bonus = Flyer(name, "Bonus", 0.6f, false, -1.5f);
		bonus.AddComponent<T>();
		Engine.AddResource("Bonus", bonus);
	}

	static void Position (string folder, float x, float y, float z)
	{
		GameObject place = Engine.Prefab("Pos", "Untagged");
		place.transform.position = new Vector3(x, y, z);
		Engine.AddResource(folder, place);
	}

	public static void Load ()
	{
		GameObject explosion = Effect("Explosion", 1.0f);

		GameObject craft = Make("Apache", "Apache", Vector3.zero);
		craft.AddComponent<Rigidbody>();
		Box(craft, new Vector3(1.0f, 0.5f, 1.0f), false);
		PlayerController player = craft.AddComponent<PlayerController>();
		player.boundary = new Boundary();
		player.shot = Flyer("Shot", "Lovedek", 0.3f, true, 30.0f);
		player.powerShot = Flyer("PowerShot", "Lovedek", 0.3f, true, 30.0f);
		player.shotRocket = Flyer("Rocket", "Rocket", 0.3f, true, 20.0f);
		player.powerShotRocket = Flyer("PowerRocket", "Rocket", 0.3f, true, 20.0f);
		player.shotSpawn = Child(craft, "ShotSpawn", new Vector3(0.0f, 0.0f, 0.8f));
		player.shotRocketSpawn1 = Child(craft, "RocketSpawn1", new Vector3(-0.5f, 0.0f, 0.5f));
		player.shotRocketSpawn2 = Child(craft, "RocketSpawn2", new Vector3(0.5f, 0.0f, 0.5f));
		player.bonusPos = Child(craft, "BonusPos", Vector3.zero);
		player.fustPos = Child(craft, "FustPos", new Vector3(0.0f, 0.0f, -0.8f));
		player.enemyExplosionApache = player.enemyExplosion = explosion;
		player.shieldPart = Effect("ShieldPart", 1.0f);
		player.lifePart = Effect("LifePart", 1.0f);
		player.powerPart = Effect("PowerPart", 1.0f);
		foreach (float length in new float[] { 0.2f, 0.5f, 0.5f, 0.2f, 0.5f, 0.5f, 1.0f })
		{
			craft.AddComponent<AudioSource>().clip = Clip(length);
		}
		Child(craft, "Rotor", Vector3.up).gameObject.AddComponent<RotationRotor>();

		GameObject controller = Make("GameController", "GameController", Vector3.zero);
		GameController game = controller.AddComponent<GameController>();
		game.spawnValue = game.bonusValue = new Vector3(3.0f, 0.0f, 9.0f);
		game.levelText = Text("LevelText", 0.05f, 0.95f);
		game.scoreText = Text("ScoreText", 0.05f, 0.9f);
		game.gameOverText = Text("LifeText", 0.05f, 0.85f);
		game.highScoreText = Text("HighScoreText", 0.4f, 0.7f);
		game.menuText = Text("MenuText", 0.4f, 0.6f);
		game.restartTextF1 = Text("RestartTextF1", 0.4f, 0.5f);
		game.restartTextF2 = Text("RestartTextF2", 0.4f, 0.45f);

		GameObject view = Make("Main Camera", "MainCamera", Vector3.zero);
		view.AddComponent<Camera>();
		view.AddComponent<CameraTransform>();
		view.AddComponent<EdgeDetectEffect>().shader = new Shader();

		Make("SmokeFPos", "SmokeFPos", Vector3.zero).AddComponent<SmokeFPos>();
		GameObject boundary = Make("Boundary", "Hatar", new Vector3(0.0f, 0.0f, 3.5f));
		Box(boundary, new Vector3(10.0f, 6.0f, 17.0f), true);
		boundary.AddComponent<DestroyByBoundary>();
		// Behind the craft: removes the story enemies that got past it.
		Box(Make("NullWall", "Null", new Vector3(0.0f, 0.0f, -4.0f)), new Vector3(10.0f, 6.0f, 1.0f), true);
		GameObject particles = Make("ParticleSpeed", "Untagged", Vector3.zero);
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<ParticleSpeed>();
		GameObject music = Make("Music", "Untagged", Vector3.zero);
		music.AddComponent<AudioSource>();
		PlayList playList = music.AddComponent<PlayList>();
		playList.myList.Add(Clip(3.0f));
		playList.myList.Add(Clip(4.0f));
		playList.myList.Add(Clip(5.0f));
		Make("FPSDisplay", "Untagged", Vector3.zero).AddComponent<FPSDisplayScript>();
		Make("BoxMove", "Untagged", Vector3.zero).AddComponent<BoxMove>();
		Make("SetActive", "Untagged", Vector3.zero).AddComponent<GameObjSetActive>().objSetActive = true;
		GameObject state = Make("GetGaMeState", "Untagged", Vector3.zero);
		state.AddComponent<Rigidbody>();
		state.AddComponent<GetGaMeState>().otherGameObject = controller;
		GameObject proba = Make("ParticleProba", "Untagged", Vector3.zero);
		ParticleAnimator animator = proba.AddComponent<ParticleAnimator>();
		for (int i = 0; i < animator.colorAnimation.Length; i++)
		{
			animator.colorAnimation[i] = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
		proba.AddComponent<ParticleProba>();
		GameObject fust = Make("FustTeszt", "Untagged", Vector3.zero);
		fust.AddComponent<FustTeszt>().partEmitter = fust.AddComponent<ParticleEmitter>();
		GameObject apch = Make("ColliderApch", "Untagged", new Vector3(-4.5f, 0.0f, 0.0f));
		apch.AddComponent<Rigidbody>();
		Box(apch, new Vector3(0.5f, 0.5f, 0.5f), false);
		apch.AddComponent<ColliderApch>();

		GameObject enemy = Body("Enemy", "Enemy", 1.0f, false);
		enemy.AddComponent<MoverEnemy>();
		DestroyByContact contact = enemy.AddComponent<DestroyByContact>();
		contact.enemyExplosionL = contact.enemyExplosionR = contact.apacheExplosion = explosion;
		enemy.AddComponent<RandomRotator>();
		enemy.AddComponent<Animator>();
		enemy.AddComponent<MoveEnemyAnimate>();
		Engine.AddResource("Enemies", enemy);
		GameObject extra = Body("EnemyExtra", "Enemy", 1.0f, false);
		extra.AddComponent<MoverEnemy>();
		DestroyElectricity electricity = extra.AddComponent<DestroyElectricity>();
		electricity.enemyExplosionL = electricity.enemyExplosionR = electricity.apacheExplosion = electricity.bonusExplosion = explosion;
		Engine.AddResource("EnemiesExtra", extra);
		Bonus<BonusAddLife>("BonusLife");
		Bonus<BonusAddPower>("BonusPower");
		Bonus<BonusAddShield>("BonusShield");
		for (int i = 0; i < 3; i++)
		{
			string folder = i < 2 ? "Groups" : "GroupsPerm";
			GameObject story = Flyer(folder + i, "Story", 1.0f, false, -2.0f);
			DestroyByContactStory byStory = story.AddComponent<DestroyByContactStory>();
			byStory.enemyExplosionL = byStory.enemyExplosionR = byStory.apacheExplosion = explosion;
			Engine.AddResource(folder, story);
			Position(folder + "Pos", i * 4.0f - 2.0f, 0.0f, 9.0f + i);
		}
		for (int i = 0; i < 13; i++)
		{
			Engine.AddResource("Deathmatch", Effect("Deathmatch" + i, 3.0f));
			Position("DeathmatchPos", 0.0f, 2.0f, 6.0f);
		}
		Engine.AddResource("ParticlesHatar", Effect("ParticlesHatar", 1.0f));
		for (int i = 0; i <= 10; i++)
		{
			Engine.AddResource("FustHajtomu", Engine.Prefab("Fust" + i, "Untagged"));
		}
	}

	static void Main ()
	{
		Engine.Begin(Load);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			Engine.Hold(words.Skip(1));
			for (int frames = words.Length > 0 ? int.Parse(words[0]) : 0; frames > 0; frames--)
			{
				Engine.Frame();
			}
		}
	}
}
