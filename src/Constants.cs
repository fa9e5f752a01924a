/// <summary>
/// Holds shared constants for the game: tag strings for goals, obstacles, vehicles, loading and
/// rotating objects, and the scene names for loading, main menu and map container. It also holds a
/// suffix string for level names, integer counts of levels and plays, and the names of the sound
/// clips for victory, engine loop, crash, brakes, engine start and reverse.
/// </summary>
public static class Constants
{

    // Tags:
    public const string TAG_GOAL = "GOAL";
    public const string TAG_OBSTACLE = "OBSTACLE";
    public const string TAG_VEHICLE = "VEHICLE";
    public const string TAG_LOADING = "LOADING";
    public const string TAG_ROTATING = "ROTATING";

    // Maps:

    // Loading scnes:
    public const string LEVEL_LOADING = "Loading";

    // Map Name
    public const string LEVEL_SUFFIX = "Level";

    // Main Menu
    public const string LEVEL_MAIN_MENU = "MainMenu";

    // Main Contain
    public const string LEVEL_MAP_CONTAIN = "MapContain";

    // Maps Count
    public const int LEVEL_COUNT = 21;

    // Play Count
    public const int PLAY_COUNT = 4;

    // Sounds:
    public const string SFX_VICTORY = "sfx_cheering";
    public const string SFX_RUNNING = "engine_loop";
    public const string SFX_CRASH = "crash";
    public const string SFX_BRAKES = "sfx_brakes";
    public const string SFX_ENGINE_START = "sfx_engineStart";
    public const string SFX_REVERSE = "sfx_reverse";
}
