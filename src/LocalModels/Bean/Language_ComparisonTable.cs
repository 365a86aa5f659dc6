namespace LocalModels.Bean
{
	/// <summary>
	/// A text in each language the game offers.
	/// </summary>
	public class Language_ComparisonTable : LocalBean
	{
		/// <summary>English.</summary>
		public string english;
		/// <summary>Italian.</summary>
		public string italian;
		/// <summary>Spanish.</summary>
		public string spanish;
		/// <summary>Arabic.</summary>
		public string arabic;
		/// <summary>Portuguese.</summary>
		public string portuguese;
		/// <summary>Simplified Chinese.</summary>
		public string chinese;
		/// <summary>German.</summary>
		public string german;
		/// <summary>Russian.</summary>
		public string russian;
		/// <summary>Japanese.</summary>
		public string japanese;
		/// <summary>Korean.</summary>
		public string korean;
		/// <summary>French.</summary>
		public string french;
		/// <summary>Traditional Chinese.</summary>
		public string traditionalchinese;
	}
}
