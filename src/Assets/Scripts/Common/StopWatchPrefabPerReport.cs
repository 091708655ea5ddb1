/*
 * Holds the timings and atlas names for one prefab's UI creation. It formats them either as a
 * readable log line (GetLog) or as a tab-separated row whose leading columns follow GetFileHead.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
	public class StopWatchPrefabPerReport
	{
		public string GameObjectName;
		public long InstiateTime;
		public long UiInjectTime;
		public long CreateUIviewTime;
		public long ShowUiTime;
		public long InitAfterShowTime;
		public int AtlasCount;
		public bool IsFull;
		public List<string> AtliasNameList = new List<string>();
		public string GetLog()
		{
			var _finalLog = string.Empty;
			foreach (var item in AtliasNameList)
			{
				// Atlas names [a, b] give "+++a+++b".
				_finalLog = _finalLog + "+++" + item;
			}
			return "预设体名字[ " + GameObjectName + " ]，实例化时间[ " + InstiateTime + " ]，反射时间[ " + UiInjectTime + " ]，createUIview时间[ " + CreateUIviewTime + " ]，showUI时间[ " + ShowUiTime + " ]，InitAfter时间[ " + InitAfterShowTime + " ]，图集个数个数[ " + AtlasCount + "],所包含所有图集的名字" + _finalLog;
		}
		public static string GetFileHead()
		{
			return "预设体名字\t" +
			"实例化时间\t " +
			"反射时间\t"+
			"createUIview时间\t" +
			"showUI时间\t"+
			"InitAfter时间\t"+
			"总的消耗时间\t"+
			"图集个数个数\t";
		}

		public string GetFileContent()
		{
			var _finalLog = string.Empty;
			foreach (var item in AtliasNameList)
			{
				_finalLog = _finalLog + "\t" + item;
			}
			// The total column sums only InitAfterShowTime, UiInjectTime and InstiateTime, so 5, 3
			// and 10 give 18. Atlas names follow the count, one per tab-separated column.
			return GameObjectName + 
			"\t" + InstiateTime
			+ "\t" + UiInjectTime
			+ "\t" + CreateUIviewTime
			+ "\t" + ShowUiTime
			+ "\t" + InitAfterShowTime
			+"\t" +  (InitAfterShowTime+   UiInjectTime+  InstiateTime  )
			+ "\t" + AtlasCount + "\t" + _finalLog;
		}
	}
}
