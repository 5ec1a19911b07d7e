using UnityEngine;

[System.Serializable]
public class ShowDetailedScoreInfo : MonoBehaviour 
{
    public GameObject detailedScoreInfo;
    public GameObject simpleScoreInfo;

    /// <summary>
    /// The simple panel is hidden first, then the detailed one is shown, so only one is active at a
    /// time.
    /// </summary>
    public void OnHidePanel()
    {
        simpleScoreInfo.SetActive(false); //Hide the simple panel.
        detailedScoreInfo.SetActive(true); //Show the detailed panel.
    }	
}
