// Stand-in for the UniRate rating-prompt plug-in: no store is asked; prompts are only counted.
public class UniRate
{
	static UniRate instance;

	public static UniRate Instance => instance ??= new UniRate();

	// Whether the rating conditions are met; nothing sets it but a test.
	public bool ratingDue;
	public int promptsShown;

	public bool ShouldPromptForRating() => ratingDue;

	public void PromptIfNetworkAvailable() { promptsShown++; }
}
