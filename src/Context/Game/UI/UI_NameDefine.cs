/*
 * Names each UI screen, maps screen names to the view types that implement them, and offers the
 * reverse map from view type to name, plus a holder for one screen's loading state. NameDefineDict
 * is a fixed table whose GameObject halves are all null here; TypeNameDict is built from it on
 * first access and cached for later reads. UILoadState bundles a screen's name, config entry, view
 * and resource loader, and DoDispose tears the view down when one exists.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.Context.Game.Player;
using com.bribevex.Context.Game.Login;
using com.bribevex.Context.Game.Scene;
using com.bribevex.Context.Game.RedPacket;
using com.bribevex.Context.Game.Tower;
using com.bribevex.Context.Game.Activity;
using com.bribevex.Activity;
namespace com.bribevex.Context.UI
{
    public static class UIDefine
    {

        /// <summary>
        /// Members take implicit values from 0 (BeginnerGuide 0, CreateHuman 1, through
        /// GetRedPacket 34 and EditorBuilder 35), so inserting a member renumbers everything after
        /// it. UIConfig keys entries by member name, so renaming a member instead loses its config
        /// entry.
        /// </summary>
        public enum Name
        {
            BeginnerGuide = 0,
            CreateHuman,
            HallMain,
            AntiAddiction,
            RealNameAuthentication,
            LanguageSwitch,
            Login,
            LoginChooseServer,
            MessageBox,
            MessageBox1,
            MessageBox2,
            MessageBox3,
            MessageTextBox,
            MessageBoxBuy,
            MessageBoxConnection,
            SceneLoading,
            RedPacketMain,
            TowerMain,
            PassLevel,
            NewerAwardRecord,
            NewerAwardMain,
            ServerGift,
            ChipMain,
            MoneyMain,
            TankShop,
            Setting,
            Supply,
            Unlock,
            Guide,
            ClaimItem,
            TurnTable,
            Skill,
            MoreGold,
            GM,
            GetRedPacket,
            // 这个不能有id
            EditorBuilder,
        }

        public enum OpenType
        {
            FullScreen = 0,
            PopUp = 1,
        }

        /// <summary>
        /// Holds 30 entries. BeginnerGuide, CreateHuman, HallMain, LanguageSwitch,
        /// LoginChooseServer and EditorBuilder have none, so indexing with those names throws
        /// KeyNotFoundException and TryGetValue is needed to probe them. readonly fixes only the
        /// reference, not the contents.
        /// </summary>
        public static readonly IDictionary<Name, KeyValuePair<Type, GameObject>> NameDefineDict =
            new Dictionary<Name, KeyValuePair<Type, GameObject>>()
            {
                { Name.AntiAddiction, new KeyValuePair<Type, GameObject>(typeof(AntiAddictionUIView), null) },
                { Name.RealNameAuthentication, new KeyValuePair<Type, GameObject>(typeof(RealNameAuthenticationUIView), null) },
                { Name.Login, new KeyValuePair<Type, GameObject>(typeof(LoginUIView), null) },
                { Name.MessageBox, new KeyValuePair<Type, GameObject>(typeof(MessageBoxUIView), null) },
                { Name.MessageBox1, new KeyValuePair<Type, GameObject>(typeof(MessageBox1UIView), null) },
                { Name.MessageBox2, new KeyValuePair<Type, GameObject>(typeof(MessageBox2UIView), null) },
                { Name.MessageBox3, new KeyValuePair<Type, GameObject>(typeof(MessageBox3UIView), null) },
                { Name.MessageTextBox, new KeyValuePair<Type, GameObject>(typeof(MessageTextBoxUIView), null) },
                { Name.MessageBoxBuy, new KeyValuePair<Type, GameObject>(typeof(MessageBoxBuyUIView), null) },
                { Name.MessageBoxConnection, new KeyValuePair<Type, GameObject>(typeof(MessageBoxConnectionUIView), null) },
                { Name.SceneLoading, new KeyValuePair<Type, GameObject>(typeof(SceneLoadingUIView), null) },
                { Name.RedPacketMain, new KeyValuePair<Type, GameObject>(typeof(RedPacketMainUIView), null) },
                { Name.TowerMain, new KeyValuePair<Type, GameObject>(typeof(TowerMainUIView), null) },
                { Name.PassLevel, new KeyValuePair<Type, GameObject>(typeof(PassLevelUIView), null) },
                { Name.NewerAwardRecord, new KeyValuePair<Type, GameObject>(typeof(NewerAwardRecordUIView), null) },
				{ Name.NewerAwardMain, new KeyValuePair<Type, GameObject>(typeof(NewerAwardUIView), null) },
                { Name.ServerGift, new KeyValuePair<Type, GameObject>(typeof(ServerGiftUIView), null) },
                { Name.ChipMain, new KeyValuePair<Type, GameObject>(typeof(ChipMainUIView), null) },
                { Name.MoneyMain, new KeyValuePair<Type, GameObject>(typeof(MoneyMainUIView), null) },
                { Name.TankShop, new KeyValuePair<Type, GameObject>(typeof(TankShopUIView), null) },
                { Name.Setting, new KeyValuePair<Type, GameObject>(typeof(SettingUIView), null) },
                { Name.Supply, new KeyValuePair<Type, GameObject>(typeof(SupplyUIView), null) },
                { Name.Unlock, new KeyValuePair<Type, GameObject>(typeof(UnlockUIView), null) },
                { Name.Guide, new KeyValuePair<Type, GameObject>(typeof(GuideUIView), null) },
                { Name.ClaimItem, new KeyValuePair<Type, GameObject>(typeof(ClaimItemUIView), null) },
                { Name.TurnTable, new KeyValuePair<Type, GameObject>(typeof(TurnTableUIView), null) },
                { Name.Skill, new KeyValuePair<Type, GameObject>(typeof(SkillUIView), null) },
                { Name.GetRedPacket, new KeyValuePair<Type, GameObject>(typeof(GetRedPacketUIView), null) },
                { Name.MoreGold, new KeyValuePair<Type, GameObject>(typeof(MoreGoldUIView), null) },
                { Name.GM, new KeyValuePair<Type, GameObject>(typeof(GMUIView), null) },
            };

        /// <summary>
        /// Null until TypeNameDict is first read. Once built it is never rebuilt, so later changes
        /// to NameDefineDict don't reach it.
        /// </summary>
        private static IDictionary<Type, Name> _typeNameDict;
        public static IDictionary<Type, Name> TypeNameDict
        {
            get
            {
                if (null != _typeNameDict)
                    return _typeNameDict;
                _typeNameDict = new Dictionary<Type, Name>();
                foreach (KeyValuePair<Name, KeyValuePair<Type, GameObject>> kv in NameDefineDict)
                {
                    // Dictionary.Add throws on a repeated key, so a view type listed under two
                    // names is logged and skipped, leaving the mapping already added. The types in
                    // the table are all distinct.
                    if (_typeNameDict.ContainsKey(kv.Value.Key))
                        LogManager.LogError(kv.Value.Key);
                    else
                        _typeNameDict.Add(kv.Value.Key, kv.Key);
                }
                return _typeNameDict;
            }
        }
    }

    public class UILoadState
    {
        public UIDefine.Name UIName;
        public UIConfig.UIData UIData;
        public UIView UIView;
        public AbstractResourceLoader UIResourceLoader;

        /// <summary>
        /// Only destroys the view: UIView is not cleared and UIResourceLoader is left as is, so a
        /// second call runs DestroyUI again on the same view.
        /// </summary>
        public void DoDispose()
        {
            if (null == UIView)
                return;
            UIView.DestroyUI();
        }
    }
}
