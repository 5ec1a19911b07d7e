// Stand-in for the vibration plug-in: vibrations are recorded, no device vibrates.
#pragma warning disable CS8981 // the plug-in's class name is lower case
using System.Collections.Generic;

public class haptic
{
	static haptic instance;

	public static haptic Instance => instance ??= new haptic();

	public readonly List<float> vibrations = new List<float>();

	public void VibrateForAndroid(float value) { vibrations.Add(value); }
}
