using UnityEngine;

public class ParticleSpeed : MonoBehaviour
{
    private static ParticleSpeed instance = null;

    public  static ParticleSpeed Instance
    {
        get
        {
            // Created on first access if no instance exists in the scene; that object has no
            // ParticleSystem, so FixedUpdate has no speed to set on it.
            if (instance == null)
            instance = new GameObject("ParticleSpeedObject").AddComponent<ParticleSpeed>();
            return instance;
        }
    }
			
	private ParticleSystem ps;

	public float psSpeed = 2.0f;

    void Awake()
    {
        // Duplicate instances destroy themselves, so the first one is kept across scene loads.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
            else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
	
	void Start ()
	{
		ps = GetComponent<ParticleSystem>();
	}
	
	void FixedUpdate ()
	{
		// Reapplied every fixed step, so psSpeed changes from GameController take effect at once.
		if (ps)
		{
			ps.startSpeed = psSpeed;
		}
	}
}
