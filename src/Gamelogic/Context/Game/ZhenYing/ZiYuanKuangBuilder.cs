/*
 * Persistent singleton component; its Init method has an empty body.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game.ZhenYing
{
    public class ZiYuanKuangBuilder: UnitySingletonPersistent<ZiYuanKuangBuilder>
    {
        public void Init()
        {
        }
    }
}
