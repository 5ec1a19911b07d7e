// Stands for the Facebook social-score service that posts the run's score for friends. No network here.
public class GameStateManagerFaceBook
{
	static GameStateManagerFaceBook instance;

	public static GameStateManagerFaceBook Instance
	{
		get
		{
			if (instance == null)
				instance = new GameStateManagerFaceBook();
			return instance;
		}
	}

	public int score { get; set; }

	// Would post the score; with no social service there is nothing to send.
	public static void EndGame()
	{
	}
}
