/// <summary>
/// The time freeze power-up. While it runs, the front collider breaks the obstacles it touches.
/// </summary>
public class PowerUpMagicFreeze : Core.PowerUp
{
	public PowerUpMagicFreeze(string name, float[] durations) : base(name, durations)
	{
	}

	public bool IsBreakableTimeFreeze
	{
		get { return IsActive; }
	}
}
