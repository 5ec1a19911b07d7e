/*
 * Runs the loading screen. Awake fetches the character, vehicle and helmet manager singletons and
 * sets the update notification. Start shows the app version, then after two seconds begins loading
 * the "Main" scene asynchronously.
 */
using UnityEngine;

using System.Collections;

using System.IO;



[System.Serializable]

public class load : MonoBehaviour

{

	public GameObject cursor;

	public UnityEngine.UI.Text appVersion;

	public UnityEngine.UI.Text loadingText;

	public UnityEngine.UI.Text tipText;



	// Asynchronous operation object used for loading the MainMenu scene

	AsyncOperation asyncLoadOp;



	public void Awake()

	{

		CharacterManager charMgr = Core.Singleton<CharacterManager>.Instance;

		VehicleManager vehMgr = Core.Singleton<VehicleManager>.Instance;

		HelmetManager helMgr = Core.Singleton<HelmetManager>.Instance;



		Core.Singleton<Core.ForceUpdate>.Instance.SetUpdateNotification();

	}



	// Use this for initialization

	public void Start ()

	{

		this.getApplicationVersion();

		StartCoroutine (this.loadMainScene ());

	}



	IEnumerator loadMainScene()

	{

		// The loading screen stays up for at least two seconds before the scene load begins.
		yield return new WaitForSeconds(2);

		Application.LoadLevelAsync ("Main");	

	}



	private void getApplicationVersion()

	{

		// Skipped when no Text is assigned.
		if (appVersion)

		{

			string filePath = Application.persistentDataPath + "/" + "version.txt";

			// Any read failure, including a missing file, falls back to the BuildInfo version
			// string.
			try {

				appVersion.text = File.ReadAllText (filePath);

			} catch (System.Exception) {

				appVersion.text = Core.Singleton<Core.BuildInfo>.Instance.GetVersionString();

			}

		}

	}

}
