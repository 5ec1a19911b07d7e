// Stands for the ad-mediation service that shows the rewarded "save me" video ad. No ad network here.
using UnityEngine;

public class AdPolicyManager : MonoBehaviour
{
	public delegate void SaveMeAdFinished();

	public event SaveMeAdFinished OnSaveMeAdFinished;

	bool saveMeAdReady;

	// No ad is ever loaded; only a test's own call makes one ready.
	public virtual void SetSaveMeAdReady(bool ready)
	{
		saveMeAdReady = ready;
	}

	public virtual bool IsSaveMeAdReady()
	{
		return saveMeAdReady;
	}

	// "Plays" the ready ad at once; it is used up, as a shown ad is.
	public virtual void ShowSaveMeAd()
	{
		if (!saveMeAdReady)
			return;
		saveMeAdReady = false;
		if (OnSaveMeAdFinished != null)
			OnSaveMeAdFinished();
	}
}
