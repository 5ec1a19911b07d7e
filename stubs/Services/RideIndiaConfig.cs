// Stands for the remote-config service that fetches game settings and updates from a server. No server here.
public class RideIndiaConfig
{
	static RideIndiaConfig instance;

	public static RideIndiaConfig Instance
	{
		get
		{
			if (instance == null)
				instance = new RideIndiaConfig();
			return instance;
		}
	}

	// Nothing is ever fetched, so no update is waiting.
	public bool isUpdateAvailable
	{
		get { return false; }
	}

	public void ApplyUpdateIfAvailable()
	{
	}

	public void FetchConfig()
	{
	}
}
