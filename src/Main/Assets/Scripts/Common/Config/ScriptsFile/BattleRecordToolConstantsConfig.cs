/*
 * Declares a JsonData-derived config type with no fields of its own.
 */
using UnityEngine;
namespace com.bribevex.Common
{
	public class BattleRecordToolConstantsConfig : JsonData
	{
        //Asset/Resources/configs/Battle_Record_tool_constants.json
	}    
}
