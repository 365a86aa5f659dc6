using LocalModels.Bean;

namespace LocalModels
{
	/// <summary>
	/// Keeps one table of each kind; each is read on its first use.
	/// </summary>
	public class LocalModelManager : Singleton<LocalModelManager>
	{
		private LocalModel<Language_ComparisonTable> m_language = new LocalModel<Language_ComparisonTable>();
		private LocalModel<Gift_Sheet1> m_gift = new LocalModel<Gift_Sheet1>();
		private LocalModel<Cannon_rush> m_rush = new LocalModel<Cannon_rush>();
		private LocalModel<Cannon_wave> m_wave = new LocalModel<Cannon_wave>();
		private LocalModel<Cannon_wave2> m_wave2 = new LocalModel<Cannon_wave2>();
		private LocalModel<Cannon_config> m_config = new LocalModel<Cannon_config>();
		private LocalModel<Timegift_Time> m_timegiftTime = new LocalModel<Timegift_Time>();
		private LocalModel<Timegift_config> m_timegiftConfig = new LocalModel<Timegift_config>();

		/// <summary>Texts by id, a column per language.</summary>
		public LocalModel<Language_ComparisonTable> GetLanguage_ComparisonTableModelInstance()
		{
			return m_language;
		}

		/// <summary>The roles and the stars each costs.</summary>
		public LocalModel<Gift_Sheet1> GetGift_Sheet1ModelInstance()
		{
			return m_gift;
		}

		/// <summary>The death line's speed by distance climbed.</summary>
		public LocalModel<Cannon_rush> GetCannon_rushModelInstance()
		{
			return m_rush;
		}

		/// <summary>The obstacle groups of each wave.</summary>
		public LocalModel<Cannon_wave> GetCannon_waveModelInstance()
		{
			return m_wave;
		}

		/// <summary>The obstacle groups of each simple wave.</summary>
		public LocalModel<Cannon_wave2> GetCannon_wave2ModelInstance()
		{
			return m_wave2;
		}

		/// <summary>The game's settings, in row 1.</summary>
		public LocalModel<Cannon_config> GetCannon_configModelInstance()
		{
			return m_config;
		}

		/// <summary>The timed gifts: minutes to wait and stars given.</summary>
		public LocalModel<Timegift_Time> GetTimegift_TimeModelInstance()
		{
			return m_timegiftTime;
		}

		/// <summary>The timed gifts' settings, in row 1.</summary>
		public LocalModel<Timegift_config> GetTimegift_configModelInstance()
		{
			return m_timegiftConfig;
		}
	}
}
