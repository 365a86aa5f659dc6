namespace LocalModels
{
	public interface BeanBuilder
	{
		#region 创建豆子 == LocalBean createBean()
		/// <summary>
		/// 创建豆子
		/// </summary>
		/// <returns></returns>
		LocalBean createBean();
		#endregion

		#region 获取文件路径 == string GetFilename()
		/// <summary>
		/// 获取文件路径
		/// </summary>
		/// <returns></returns>
		string GetFilename();
		#endregion
	}
}
