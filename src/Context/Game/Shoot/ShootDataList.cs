using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.Context.Game.Shoot
{
     /// <summary>
    ///     数据
    /// </summary>
    [Serializable]
    public class ShootData
    {
        /// <summary>
        ///     数据下标
        /// </summary>
        public int Index;

        /// <summary>
        ///     数据具体数值
        /// </summary>
        public int Num;
 
    }

    /// <summary>
    ///     数据列表
    /// </summary>
    [Serializable]
    public class ShootDataList
    {
        /// <summary>
        ///     数据列表
        /// </summary>
        public List<ShootData> Datas;

     }
}
