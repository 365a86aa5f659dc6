namespace LocalModels.Bean
{
	/// <summary>
	/// A wave of the second wave table: four groups of obstacle ids, each joined by ';'.
	/// </summary>
	public class Cannon_wave2 : LocalBean
	{
		/// <summary>A group of obstacle ids.</summary>
		public string obstacleRandomGroup1;

		/// <summary>A group of obstacle ids.</summary>
		public string obstacleRandomGroup2;

		/// <summary>A group of obstacle ids.</summary>
		public string obstacleRandomGroup3;

		/// <summary>A group of obstacle ids.</summary>
		public string obstacleRandomGroup4;
	}
}
