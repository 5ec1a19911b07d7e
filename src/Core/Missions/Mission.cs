namespace Core.Missions
{
	/// <summary>
	/// A mission: its tasks and the coins it pays once all of them are done.
	/// </summary>
	public class Mission
	{
		public int id;

		public long reward;

		public Task[] tasks;

		public Mission(int id, long reward, params Task[] tasks)
		{
			this.id = id;
			this.reward = reward;
			this.tasks = tasks;
		}

		public virtual bool IsComplete
		{
			get
			{
				foreach (Task task in tasks)
					if (!task.IsComplete)
						return false;
				return true;
			}
		}
	}
}
