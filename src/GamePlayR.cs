/// <summary>
/// The play scene's statics.
/// </summary>
public class GamePlayR {
	public static GameSoundResR gameSoundResPlay;
}
