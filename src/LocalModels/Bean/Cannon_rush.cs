namespace LocalModels.Bean
{
	/// <summary>
	/// A speed of the death line, kept until the line has climbed Distance from the start.
	/// </summary>
	public class Cannon_rush : LocalBean
	{
		/// <summary>Distance climbed, from the start, after which the next row applies.</summary>
		public float Distance;

		/// <summary>The line's speed.</summary>
		public float DeadlineSpeed;
	}
}
