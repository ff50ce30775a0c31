public class MapManagerR {
	// Counted from 1.
	public int curMapIndex = 1;
}
