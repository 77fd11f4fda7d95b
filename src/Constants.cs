/// <summary>
/// Holds shared tuning values as consts and static arrays. CAMERA_TRS is indexed [kind, state,
/// axis]: kind 0 is position and kind 1 is Euler rotation, state runs 0..7, and axis is x, y, z.
/// CAMERA_FOV and VEZERLES_IRANY also hold one entry per state, so every camera table needs
/// CAMERA_MAX_STATES + 1 = 8 rows, and a new state must be added to each of them. CAMERA_RND_POS,
/// SMOKEF_POS_Z, PARTICLE_SPEED, ENEMY_SPEED_RANGE, ENEMY_SPAWN_RANGE, SZAZALEK_EXTRA,
/// SZAZALEK_BONUS and LVL_TAVOLSAG each have 11 entries, so valid indices are 0..10.
/// </summary>
public static class Constants {
	public const int MAX_MENU_COUNT = 3;
	public const int ANTI_PRELLEGES = 20;
	public const int GAME_OVER_SCORE = 10;
	public const int POWER_LOVEDEK_MAX = 80;
	public const int POWER_LOVEDEK_ADAG = 20;
	public const int MAX_LIFE = 10;

	public const float DM_TEXT = 6.0f;
    public const float DM_WAIT = 5.0f;
    public const int HAZARD_COUNT = 5;
    public const float Splash_Image_Time = 3f;

    // Camera beállítások
    public const int CAMERA_MAX_STATES = 7;
    public const float CAMERA_SPEED = 2.0f;

    public static
    float[,,] CAMERA_TRS = {
	 {//Transform
		{0.0f,  4.0f, -2.0f}, //EREDETI
		{4.5f, 4.77f, 1.56f}, //FIRST PERSON
		{0.65f, 4.50f, 1.68f}, //THIRD PERSON
		{2.9f, 5.05f, -1.11f}, //TOP RIGHT
		{-6.47f, -5.3f, -3.0f},//TOP LEFT
		{-3.0f, 1.8f, -2.0f}, //TOP CENTER
		{-3.3f, 4.7f, 1.46f}, //TOP CENTERn
		{-2.0f, 5.0f, 5.6f}//BOTTOM LEFT
    },
	{//Rotation
		{56f,    0f,   0f}, //EREDETI
		{61.1f, 276f, 338f}, //FIRST PERSON
		{84.57f, 259.1f, 348.6f}, //THIRD PERSON
		{63.7f, 316.2f, 334.5f}, //TOP RIGHT
		{315.7f, 60.1f, 358.5f},//TOP LEFT
		{47.46f,   42f, 359.0f}, //TOP CENTER
		{62.13f,90.36f, 3.65f},
		{57.8f,  155f,    0f}//BOTTOM LEFT
	}
	};

	public static int[] CAMERA_FOV = {70, 70, 80, 80, 50, 87, 70, 70};

	public static int[,] CAMERA_RND_POS = {{30, 50}, {30, 50}, {25, 45}, {20, 45}, {20, 40}, {20, 35}, {15, 30}, {15, 25}, {10, 25}, {10, 20}, {5, 15}};
	public static float[] SMOKEF_POS_Z = {-1.2f, -1.0f, -0.2f, 0.6f, 1.7f, 2.5f, 3.2f, 4.0f, 5.0f, 6.0f, 7.0f};

	public static float[] PARTICLE_SPEED = {2f, 2.0f, 2.5f, 3.0f, 3.5f, 4.0f, 4.5f, 5.0f, 6.0f, 7.0f, 8.0f};
	public static int[] VEZERLES_IRANY = {1, 3, 3, 1, 4, 4, 4, 2};


	//Szaporodo ellenfelek
	public static int[,] ENEMY_SPEED_RANGE = {{2, 3}, {2, 3}, {2, 4}, {2, 5}, {3, 6}, {3, 7}, {4, 8}, {4, 8}, {4, 9}, {5, 10}, {5, 11}};
	public static int[,] ENEMY_SPAWN_RANGE = {{7, 13}, {7, 13}, {6, 12}, {5, 11}, {5, 10}, {4, 9}, {3, 9}, {3, 8}, {3, 7}, {2, 7}, {2, 6}};

	public static int[] SZAZALEK_EXTRA = {0 ,0 ,5, 10, 15, 20, 25, 30, 35, 40, 50};
	public static int[] SZAZALEK_BONUS = {0, 0, 5, 10, 15, 20, 25, 25, 25, 25, 30};

  public static int[] LVL_TAVOLSAG = {0, 500, 600, 700, 800, 900, 1000, 1250, 1500, 2000, 3000}; //ennyiszer legyen level messzebb a start poziciotol
}
