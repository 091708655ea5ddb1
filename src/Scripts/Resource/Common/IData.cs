namespace com.bribevex.Common
{
	/// <summary>
	/// 表格数据导入后的处理接口
	/// </summary>
	public interface IData
	{
		/// <summary>
		/// 数据导入完成后调用，用于做额外的映射操作
		/// </summary>
		void PostImportData();
		
	}
}
