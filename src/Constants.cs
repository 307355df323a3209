/// <summary>
/// Class Constants.
/// </summary>
public class Constants {
	
	public const int NUM_SCENES = 4;
	
	/// <summary>
	/// Level numbers are appended to these prefixes; for example PADLOCK_TAG with 2 becomes
	/// "Padlock_2".
	/// </summary>
	public const string LEVEL_TEXT_TAG = "Level_text_";
	public const string PADLOCK_TAG = "Padlock_";
	
	public const int DEFAULT_RESOLUTION_X = 1280;
	public const int DEFAULT_RESOLUTION_Y = 768;
	
	public const int DEFAULT_CANVAS_X = 1200;
	public const int DEFAULT_CANVAS_Y = 720;
	
	public const float INIT_TURBO_SPEED_VALUE = 10f;
	
	public const int MAX_WIDTH_SCENE = 300;
	
	public const int MAX_WIDTH_INSTRUCTION_SCENE = 380;

	/// <summary>
	/// FirstScene multiplies these fractions by the screen size; on a 1280-wide screen the arrow
	/// starts at x 896 and is 128 wide.
	/// </summary>
	public const float MODE_PLAY_ARROW_PERCENT_X = 0.7F;
	public const float MODE_PLAY_ARROW_PERCENT_Y = 0.8F;
	public const float MODE_PLAY_ARROW_PERCENT_WIDTH = 0.1F;
	public const float MODE_PLAY_ARROW_PERCENT_HEIGHT = 0.15F;
	public const float MODE_PLAY_ARROW_OFFSET = 10.0f;
}
