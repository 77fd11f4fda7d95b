// Stand-in for the game engine's built-in components and assets (not the engine): they hold the
// values that the scripts in src/ set and read. There is no renderer, sound or particle system
// behind them: GUIText prints its text, audio plays for its clip's length in game time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}
	}

	// A box of size centred on its object.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1.0f, 1.0f, 1.0f);
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class GUIText : Behaviour
	{
		string shown = "";
		public Material material = new Material(null);
		public int fontSize;
		public Vector2 pixelOffset;

		public string text
		{
			get { return shown; }
			set
			{
				if (value != shown)
				{
					Console.WriteLine("[" + name + "] " + value);
				}
				shown = value;
			}
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		float end = -1.0f;
		public AudioClip clip;
		public float volume = 1.0f;

		public bool isPlaying
		{
			get { return Time.time < end; }
		}

		public void Play ()
		{
			end = Time.time + (clip ? clip.length : 0.0f);
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60.0f;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Engine.objects)
				{
					Camera c = g.GetComponent<Camera>();
					if (g.activeSelf && g.tag == "MainCamera" && c && c.enabled)
					{
						return c;
					}
				}
				return null;
			}
		}
	}

	public class Shader : Object
	{
		public bool isSupported = true;
	}

	public class Material : Object
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		public Material (Shader shader)
		{
		}

		public void SetFloat (string propertyName, float value)
		{
			floats[propertyName] = value;
		}

		public float GetFloat (string propertyName)
		{
			return floats[propertyName];
		}
	}

	public class RenderTexture : Object
	{
	}

	public static class Graphics
	{
		// What the last Blit drew through: there is no renderer to draw with.
		public static Material lastBlit;

		public static void Blit (RenderTexture source, RenderTexture dest, Material mat)
		{
			lastBlit = mat;
		}
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects
		{
			get { return true; }
		}
	}

	public class ParticleSystem : Component
	{
		public float startSpeed = 5.0f;
	}

	public class ParticleEmitter : Component
	{
		public float maxSize = 1.0f;
	}

	public class ParticleAnimator : Component
	{
		public Color[] colorAnimation = new Color[5];
	}

	public class Animator : Behaviour
	{
		public float speed;
	}
}
