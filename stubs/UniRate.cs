// Stand-in for the UniRate rating-prompt plug-in: no store is asked; no prompt is shown.
public class UniRate
{
	static UniRate instance;

	public static UniRate Instance => instance ??= new UniRate();

	// The rating conditions are never met here.
	public bool ShouldPromptForRating() => false;

	public void PromptIfNetworkAvailable() { }
}
