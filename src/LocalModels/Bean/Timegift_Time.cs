namespace LocalModels.Bean
{
	/// <summary>
	/// A timed gift.
	/// </summary>
	public class Timegift_Time : LocalBean
	{
		/// <summary>Minutes to wait for it since the last one.</summary>
		public int Time;

		/// <summary>Stars it gives.</summary>
		public int NeedStar;
	}
}
