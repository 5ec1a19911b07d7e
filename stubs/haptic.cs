// Stand-in for the vibration plug-in: there is no device to vibrate.
#pragma warning disable CS8981 // the plug-in's class name is lower case
public class haptic
{
	static haptic instance;

	public static haptic Instance => instance ??= new haptic();

	public void VibrateForAndroid(float value) { }
}
