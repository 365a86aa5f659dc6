namespace LocalModels.Bean
{
	/// <summary>
	/// The game's settings.
	/// </summary>
	public class Cannon_config : LocalBean
	{
		/// <summary>A run shorter than this distance counts as a low score.</summary>
		public float limite_score;

		/// <summary>Low scores in a row after which a simple wave comes.</summary>
		public int continue_time;
	}
}
