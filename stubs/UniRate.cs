// Stand-in for the UniRate rating-prompt plug-in: no store is asked; no prompt is shown.
public class UniRate
{
	static UniRate instance;

	public static UniRate Instance => instance ??= new UniRate();

	// Whether the rating conditions are met; nothing sets it but a test.
	public bool ratingDue;

	public bool ShouldPromptForRating() => ratingDue;

	public void PromptIfNetworkAvailable() { }
}
