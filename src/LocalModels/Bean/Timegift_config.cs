namespace LocalModels.Bean
{
	/// <summary>
	/// The timed gifts' settings.
	/// </summary>
	public class Timegift_config : LocalBean
	{
		/// <summary>Rounds to play before the first gift shows.</summary>
		public int TimeGiftRound;
	}
}
