using UnityEngine;

namespace Host
{
	/// <summary>
	/// The loading scene: the object "load" with the load script and its texts. The script shows
	/// the version, waits 2 s and asks for the "Main" scene.
	/// </summary>
	public static class LoadScene
	{
		public static Builder Build()
		{
			var b = new Builder();
			b.Screen("load");
			b.Obj("load/Cursor");
			load script = b.Add<load>("load");
			script.cursor = b.At("load/Cursor");
			script.appVersion = b.Text("load/AppVersion", "");
			script.loadingText = b.Text("load/LoadingText", Inspector.Loading.LoadingText);
			script.tipText = b.Text("load/TipText", Inspector.Loading.TipText);
			return b;
		}
	}
}
