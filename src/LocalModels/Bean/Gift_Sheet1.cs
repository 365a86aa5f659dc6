namespace LocalModels.Bean
{
	/// <summary>
	/// A role: its prefab and the stars it costs.
	/// </summary>
	public class Gift_Sheet1 : LocalBean
	{
		/// <summary>Stars needed to unlock it.</summary>
		public int NeedStar;

		/// <summary>Its prefab under Prefab/Game/Role.</summary>
		public string RoleModelName;
	}
}
