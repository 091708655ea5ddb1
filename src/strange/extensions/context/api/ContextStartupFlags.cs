/*
 * Flags: AUTOMATIC is 0, meaning neither flag is set; MANUAL_MAPPING | MANUAL_LAUNCH gives 3, with
 * both set.
 */
using System;

namespace strange.extensions.context.api
{
	[Flags]
	public enum ContextStartupFlags
	{
		AUTOMATIC = 0,
		MANUAL_MAPPING = 1,
		MANUAL_LAUNCH = 2
	}
}
