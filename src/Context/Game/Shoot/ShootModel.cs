/*
 * Holds the shooting-range game's saved state, a shoot-data dictionary and two counts, as a
 * singleton model. Init, run when the context starts, copies them from the SDK manager's game
 * record; SaveData writes them back into that record and saves it. The other IModelSingleton hooks
 * have empty bodies.
 */
using System;
using com.bribevex.Common;
using UnityEngine;
namespace com.bribevex.Context.Game.Shoot
{
    /// <summary>
    ///     数据中心
    /// </summary>
    public class ShootModel : Singleton<ShootModel>, IModelSingleton
    {
        #region 射击打靶游戏数据

        /// <summary>
        /// 子弹数据
        /// </summary>
        public ShootDataSerializableDictionary ShootDataDictionary;

        /// <summary>
        /// 子弹数量
        /// </summary>
        public int SourceNum;

        /// <summary>
        /// 弹夹容量
        /// </summary>
        public int DestNum;
        #endregion



        /// <summary>
        ///     初始化
        /// </summary>
        /// <remarks>
        ///     注意：在实现IModelSingleton接口时，会要求完成该方法——其会在ContextUtils.StartContext来启动上下文时调用。
        /// </remarks>
        public void Init()
        {
            // Every call to Init resets the fields to what the record currently holds.
            LoadData();
        }

        /// <summary>
        ///     加载存档数据
        /// </summary>
        public void LoadData()
        {
            RoleSetting _data = Common.UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Role;
            ShootDataDictionary = _data.ShootDataDictionary;
            // Counts are clamped to at least 1: a stored 0 or -3 loads as 1, a stored 12 stays 12.
            SourceNum = Math.Max(1, _data.SourceNum);
            DestNum = Math.Max(1, _data.DestNum);
        }

        /// <summary>
        ///     保存存档数据
        /// </summary>
        public void SaveData()
        {
            // Each field is written back into the record's Role section, then Save persists the
            // whole record, so a clamped count is saved in its clamped form.
            Common.UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Role.ShootDataDictionary = ShootDataDictionary;
            Common.UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Role.SourceNum = SourceNum;
            Common.UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Role.DestNum = DestNum;
            Common.UnitySingletonPersistent<SDK.UnitySDKManager>.Instance.GameRecord.Save();
        }

        /// <summary>
        ///     清理
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        ///     加载动态数据
        /// </summary>
        /// <remarks>
        ///     根据游戏进度手动load（如登陆进入游戏主界面时执行）
        /// </remarks>
        public void OnLoadData()
        {
        }
        /// <summary>
        ///     角色登陆前
        /// </summary>
        public void OnHumanLoginBefore()
        {
        }

        /// <summary>
        ///     角色登陆
        /// </summary>
        public void OnHumanLogin()
        {
        }

        /// <summary>
        ///     角色登陆后
        /// </summary>
        public void OnHumanLoginAfter()
        {
        }
        /// <summary>
        ///     进入大厅之后，可多次进出大厅
        /// </summary>
        public void AfterEnterHallScene()
        {
        }
        /// <summary>
        ///     每帧都进行调用，需要自己定期调用
        /// </summary>
        /// <param name="deltaTimeInSecond">时间戳</param>
        public void Tick(float deltaTimeInSecond)
        {
        }
    }
}
