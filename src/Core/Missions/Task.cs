namespace Core.Missions
{
	/// <summary>
	/// One goal of a mission: a kind of tracked action and the count to reach.
	/// </summary>
	public class Task
	{
		public enum Kind
		{
			CollectHearts,
			CollectMagnets,
			CrashWithHelmet,
			DodgeBarriers,
			EnableHelmet,
			Jump,
			MoveLeft,
			MoveRight,
			Score,
			Slide,
			SlideAndDestroyObstacles,
			SlideUnderCop,
			UseSaveMe,
			UpgradeMagnet,
			UpgradeHelmets,
			UpgradeFlyOver
		}

		public Kind kind;

		public long target;

		public long progress;

		public Task(string description, Kind kind, long target)
		{
			Description = description;
			this.kind = kind;
			this.target = target;
		}

		public string Description { get; private set; }

		public virtual bool IsComplete
		{
			get { return progress >= target; }
		}

		// Score is reached, not summed: it is told the run's whole score every frame.
		public virtual bool KeepsHighest
		{
			get { return kind == Kind.Score; }
		}

		public virtual void Add(long n)
		{
			if (KeepsHighest)
				progress = System.Math.Max(progress, n);
			else
				progress += n;
		}
	}
}
