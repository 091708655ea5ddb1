/*
 * Declares a SystemTimeManager subclass that adds nothing of its own.
 */
using UnityEngine;

namespace com.bribevex.Common
{ 
	public class CentreServerSystemTimeManager:SystemTimeManager
	{
		public CentreServerSystemTimeManager()
		{
		}
    }
}
