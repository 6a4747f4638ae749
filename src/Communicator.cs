/// <summary>
/// One lazily created, shared race record: laps, timing, game state and an eight-slot finish list
/// with its fill position.
/// </summary>
public class Communicator
{
	private static Communicator instance;

	public int currentLap;
	public int totalLaps = 3;
	public float startTime;
	public float timeTaken;
	public int gameState;
	public string[] finishList = new string[8];
	public int currentPositionInList;

	public static Communicator GetInstance()
	{
		return instance ??= new();
	}
}
