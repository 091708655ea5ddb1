/*
 * Builds and converts the file paths the game uses and wraps common directory operations. The
 * paths fall into three groups: writable folders under Application.persistentDataPath (temp, game
 * record, share, and an archive folder with a per-version subfolder for update, patch and idiom
 * data), forward-slash paths relative to a Resources folder for prefabs, configs and tables, and
 * methods that convert between asset, resource, full, archive and bundle-key forms. The static
 * constructor runs once, on first use of any non-constant member. It derives the archive paths in
 * a fixed order and creates the archive folder on disk. Nearly all joins go through CombinePath,
 * so results use '/' even on Windows. The directory helpers log through LogManager and mostly
 * return an empty list, or do nothing, when the input is not an existing directory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using UnityEngine;
using Debug = UnityEngine.Debug;

namespace com.bribevex.Common
{
    /// <summary>
    /// The class has only static members. Because it declares an explicit static constructor, that
    /// constructor runs on the first access to any static field, property or method. Const members
    /// such as AssetsName, PatchVersionName or the resource folder constants are compiled into
    /// their callers, so reading them never triggers initialization or the archive-folder creation.
    /// </summary>
    public static class PathUtils
    {
        /// <summary>
        /// Assigned once in the static constructor from Application.persistentDataPath. Every
        /// writable location in this class hangs below it: temp, game record, share, the archive
        /// tree, the idiom folders and ShareDocumentPath.
        /// </summary>
        public static readonly string PersistentDataPath;
        /// <summary>
        /// PersistentDataPath plus "/temp"; for a root of /data/app this yields /data/app/temp.
        /// Unlike ArchivePath, the static constructor does not create this folder on disk.
        /// </summary>
        public static readonly string TempPath;
        /// <summary>
        /// Built the same way as TempPath, as PersistentDataPath plus "/GameRecord", and likewise
        /// not created here.
        /// </summary>
        public static readonly string GameRecordPath; // 游戏记录文件存储目录
        /// <summary>
        /// PersistentDataPath plus "/Share". ShareDocumentPath does not use this folder: that image
        /// file sits directly under PersistentDataPath.
        /// </summary>
        public static readonly string SharePath;

        /// <summary>
        /// Static field initializers run in textual order before this body. So AssetsPath, the
        /// Bytes table paths and the mutable name fields such as AfficheFileName and
        /// ServerListFileName already hold their values when the archive paths below are combined
        /// from them.
        /// </summary>
        static PathUtils()
        {
            PersistentDataPath = Application.persistentDataPath;
            // Each derived folder is a plain string join; for a root of /data/app, TempPath is
            // /data/app/temp with no trailing slash, because CombinePath leaves its last part as
            // given.
            TempPath = CombinePath(PersistentDataPath, "temp");
            GameRecordPath = CombinePath(PersistentDataPath, "GameRecord");
            SharePath = CombinePath(PersistentDataPath, "Share");

            // ArchivePath has to be assigned before any line that combines with it. CombinePath
            // calls Replace on its first argument, so a null ArchivePath would throw a
            // NullReferenceException. That would surface as a TypeInitializationException and
            // leave the whole type unusable for the rest of the process.
            ArchivePath = CombinePath(PersistentDataPath, "archive");
            // The patch version file sits directly in ArchivePath, not in the per-version folder,
            // so its location does not depend on Version.GetAndroidAppVersion().
            PatchVersionPath = CombinePath(ArchivePath, PatchVersionName);
            // Creating the folder is a side effect of type initialization: merely reading a static
            // member such as ArchivePath creates it. An IO failure here also turns into a
            // TypeInitializationException. Only ArchivePath is created; the per-version subfolder
            // and the idiom folders are not.
            DirectoryCreate(ArchivePath);
            // The per-version folder is ArchivePath joined with the string
            // Version.GetAndroidAppVersion() returns. GetArchivePathFromAssetPath,
            // GetFullPathFromArchivePath, GetArchivePathFromFullPath and
            // GetStreamingAssetsBundlePath all resolve relative to it.
            DownloadArchivePath = CombinePath(ArchivePath, Version.GetAndroidAppVersion());
            // The app info, both affiche files and the server list live directly in ArchivePath,
            // beside the version folder rather than inside it.
            AppInfoFilePath = CombinePath(ArchivePath, AppInfoName);
            AfficheFilePath = CombinePath(ArchivePath, AfficheFileName);
            AfficheAfterLoginFilePath = CombinePath(ArchivePath, AfficheAfterLoginFileName);
            // Uses whatever ServerListFileName holds at initialization; SetServerList rebuilds
            // this path later when the name changes.
            ServerListFilePath = CombinePath(ArchivePath, ServerListFileName);
            // A three-part join: ArchivePath, then the version string, then "updatetable.bytes",
            // giving ArchivePath/<version>/updatetable.bytes. It reads UpdateTableDataName once
            // here; reassigning that public name later does not update this path. UpdateConfigPath
            // and InjectFixCodePath below follow the same shape and rule.
            UpdateTableDataPath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), UpdateTableDataName);
            UpdateConfigPath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), UpdateConfigName);
            InjectFixCodePath = CombinePath(ArchivePath, Version.GetAndroidAppVersion(), InjectFixCodeName);

            // All five idiom folders are siblings directly under ArchivePath; for example,
            // IdiomFolderPath is ArchivePath + "/idioms". They take the values of the mutable name
            // fields at initialization, and none of these folders is created here.
            IdiomFolderPath = CombinePath(ArchivePath, IdiomFolderName);
            IdiomExplainFolderPath = CombinePath(ArchivePath, IdiomExplainFolderName);
            IdiomDictionariesFolderPath = CombinePath(ArchivePath, IdiomDictionariesName);
            IdiomXiuLianDictionariesFolderPath = CombinePath(ArchivePath, IdiomXiuLianDictionariesName);
            IdiomXiuLianFolderPath = CombinePath(ArchivePath, IdiomXiuLianName);
        }

        /// <summary>
        /// 项目根文件夹目录
        /// </summary>
        public static string RootPath
        {
            // Recomputed on every read. String.Contains is case-sensitive and matches "Shell"
            // anywhere in AssetsPath. A dataPath of /work/Shell/Proj/Assets therefore returns
            // /work/Shell/Proj/Assets/../../, two levels up, while /work/Proj/Assets returns
            // /work/Proj/Assets/../, one level up. The ".." segments stay literal and are not
            // resolved.
            get
            {
                if (AssetsPath.Contains("Shell"))
                {
                    return CombinePath(AssetsPath, "../../");
                }

                return CombinePath(AssetsPath, "../");
            }
        }


        /// <summary>
        /// AssetsName is public and const, so GetAssetPathFromFullPath and the StreamingAssets
        /// lookup can prefix "Assets" without touching any runtime value.
        /// </summary>
        public const string AssetsName = "Assets";
        /// <summary>
        /// Both names are private. Callers reach them only through GetFullPathFromResourcePath,
        /// GetResourcePathFromFullPath and GetStreamingAssetsBundlePath, which join them with
        /// AssetsPath or AssetsName.
        /// </summary>
        private const string ResourcesName = "Resources";
        private const string StreamingAssetsName = "StreamingAssets";

        /// <summary>
        /// Set by a field initializer, so it is ready before the static constructor body runs;
        /// RootPath and the full-path conversions read it.
        /// </summary>
        public static readonly string AssetsPath = Application.dataPath;
        /// <summary>
        /// Appends the literal suffix "!assets" directly to Application.dataPath, with no separator
        /// in between.
        /// </summary>
        public static readonly string StreamingAssetsPath = Application.dataPath + "!assets";
        /// <summary>
        /// Ends with the platform separator: a backslash on Windows, a slash elsewhere.
        /// GetStreamingAssetsBundlePath strips exactly this prefix, so a path that joins the
        /// StreamingAssets folder with the other separator character does not match.
        /// </summary>
        public static readonly string StreamingAssetsWWWPath = Application.streamingAssetsPath + Path.DirectorySeparatorChar;

        /// <summary>
        /// This is the prefix that GetResourcePathFromAssetPath and its WithExtension variant test;
        /// its 16-character length is the amount they cut off the front.
        /// </summary>
        public const string ResourcesAssetPath = AssetsName + "/" + ResourcesName; // "Assets/Resources";
        /// <summary>
        /// Asset-relative like ResourcesAssetPath, so it starts with "Assets" rather than being
        /// relative to a Resources folder.
        /// </summary>
        public const string ScenesAssetPath = AssetsName + "/Scenes";

        /// <summary>
        /// From here on, most constants are relative to a Resources folder: no leading
        /// "Assets/Resources/" and forward slashes only. GetFullPathFromResourcePath and
        /// GetAssetPathFromResourcePath turn them into full or asset paths.
        /// </summary>
        public const string BytesResourcePath = "Bytes";
        public const string ConfigsResourcePath = "Configs";

        public const string AudiosResourcePath = "Audios";
        public const string DatabasesResourcePath = "Databases";
        public const string PrefabsResourcePath = "Prefabs";
        /// <summary>
        /// The nested prefab folders repeat the "Prefabs/" prefix literally, so changing
        /// PrefabsResourcePath alone does not move them.
        /// </summary>
        public const string PrefabsLightsResourcePath = "Prefabs/Lights";
        public const string PrefabsCamerasResourcePath = "Prefabs/Cameras";
        public const string PrefabsEffectsResourcePath = "Prefabs/Effects";
        public const string PrefabsUIEffectsResourcePath = "Prefabs/UIEffects";
        public const string PrefabsScenesResourcePath = "Prefabs/Scenes";
        /// <summary>
        /// Deeper than its siblings; it sits inside PrefabsScenesResourcePath's folder.
        /// </summary>
        public const string PrefabsJiaoFeiResourcePath = "Prefabs/Scenes/JiaoFei";
        public const string PrefabsRolesTankResourcePath = "Prefabs/Roles/Tank";
        public const string PrefabsUIsResourcePath = "Prefabs/UIs";
        public const string PrefabsUIsWidgetsResourcePath = "Prefabs/UIs/Widgets";
        /// <summary>
        /// The UI folders are not under Prefabs, so IsUIPrefabPath returns false for atlases,
        /// skins, materials and textures.
        /// </summary>
        public const string UISpritesResourcePath = "UI/Atlases";
        public const string UISkinsResourcePath = "UI/Skins";
        public const string UIMaterialsResourcePath = "UI/Materials";
        public const string UITexturesResourcePath = "UI/Textures";
        public const string EffectUIAnimationsNonReferencesPath = "EffectsUI/Animations/NonReferences";

        public const string ModelsResourcePath = "Models";
        public const string EffectsTexturesResourcePath = "Effects/Textures";
        public const string SpineResourcePath = "Spine";
        public const string EffectsUIsTexturesResourcePath = "EffectsUI/Textures";
        public const string EffectsUIsMaterialsResourcePath = "EffectsUI/Materials";

        /// <summary>
        /// The four tank texture folders share the prefix "Models/Roles/Tanks/Textures";
        /// TankDeathTextureResourcePath builds on the Mask one.
        /// </summary>
        public const string TankTextureResourcePath = "Models/Roles/Tanks/Textures/Base";
        public const string TankLowTextureResourcePath = "Models/Roles/Tanks/Textures/Base_Low";
        public const string TankBlendTextureResourcePath = "Models/Roles/Tanks/Textures/Blend";
        public const string TankMaskTextureResourcePath = "Models/Roles/Tanks/Textures/Mask";

        // tank db table data
        public static readonly string PublicTableFileResourcePath = CombinePath(BytesResourcePath, "PublicTableData.bytes");
        /// <summary>
        /// Static readonly rather than const because the value comes from a CombinePath call. It is
        /// computed once during type initialization, giving "Bytes/ClientTableData.bytes"; the
        /// public, language and config variants beside it follow the same pattern.
        /// </summary>
        public static readonly string ClientTableFileResourcePath = CombinePath(BytesResourcePath, "ClientTableData.bytes");
        public static readonly string LanguageTableFileResourcePath = CombinePath(BytesResourcePath, "LanguageTableData.bytes");
        public static readonly string AllConfigFileResourcePath = CombinePath(BytesResourcePath, "AllConfigData.bytes");
        /// <summary>
        /// These two are literals with "Bytes/" written out by hand. They match the combined form
        /// CombinePath would give, but they do not follow a change to BytesResourcePath.
        /// </summary>
        public const string ShellAllTableFileResourcePath = "Bytes/ShellAllTableData.bytes";
        public const string ShellAllConfigFileResourcePath = "Bytes/ShellAllConfigData.bytes";

        // UISystem
        public const string UICanvasResourcePath = "Prefabs/UIs/UICanvas.prefab";

        /// <summary>
        /// Recomputed on each read as "Configs/UIs". The scene and FuBen properties below nest the
        /// same way, and the UI and scene config files build on these, as in
        /// "Configs/UIs/UIConfig.json".
        /// </summary>
        public static string UIConfigsResourcePath
        {
            get { return CombinePath(ConfigsResourcePath, "UIs"); }
        }

        public static string SceneConfigsResourcePath
        {
            get { return CombinePath(ConfigsResourcePath, "Scenes"); }
        }

        public static string FuBenConfigsResourcePath
        {
            get { return CombinePath(ConfigsResourcePath, "FuBen"); }
        }

        /// <summary>
        /// The battle-record properties all resolve to files directly in the Bytes folder, such as
        /// "Bytes/BeginnerGuideFirstBattleRecord.bytes", and keep their ".bytes" extension.
        /// </summary>
        public static string BeginnerGuideFirstBattleRecordResourcePath
        {
            get { return CombinePath(BytesResourcePath, "BeginnerGuideFirstBattleRecord.bytes"); }
        }

        public static string BeginnerGuideBattleSecondRecordResourcePath
        {
            get { return CombinePath(BytesResourcePath, "BeginnerGuideSecondBattleRecord.bytes"); }
        }

        public static string ZJMonsterBattleRecordResourcePath
        {
            get { return CombinePath(BytesResourcePath, "ZJMonsterBattleRecord.bytes"); }
        }

        public static string ZhenYingJunTunBattleRecordResourcePath
        {
            get { return CombinePath(BytesResourcePath, "ZhenYingJunTunBattleRecord.bytes"); }
        }

        public static string UIConfigResourcePath
        {
            // Two CombinePath calls per read: first "Configs/UIs", then
            // "Configs/UIs/UIConfig.json".
            get { return CombinePath(UIConfigsResourcePath, "UIConfig.json"); }
        }

        public static string UIDynamicEffectConfigResourcePath
        {
            // The last part contains its own slash, which CombinePath keeps as-is:
            // "Configs/UIs/UIEffect/UIDynamicEffectConfig.json".
            get { return CombinePath(UIConfigsResourcePath, "UIEffect/UIDynamicEffectConfig.json"); }
        }

        public static string GlobalSceneConfigResourcePath
        {
            get { return CombinePath(SceneConfigsResourcePath, "GlobalScene.json"); }
        }

        public static string ShareResourcePath
        {
            // This is a shipped file under Resources. ShareDocumentPath, just below, is a separate
            // writable JPEG in the persistent data folder.
            get { return CombinePath(BytesResourcePath, "ShareImage.bytes"); }
        }

        public static string ShareDocumentPath
        {
            // Sits directly under PersistentDataPath, beside rather than inside the Share folder,
            // for example /data/app/ShareImage.jpg.
            get { return CombinePath(PersistentDataPath, "ShareImage.jpg"); }
        }

        public static string FullScreenUIViewResourcePath
        {
            // A three-part join inserts a slash between each part:
            // "Prefabs/UIs/Widgets/UIView/FullScreenUIView.prefab". The built-in and function
            // widget paths that follow keep their ".prefab" extension in the returned string.
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "UIView", "FullScreenUIView.prefab"); }
        }

        public static string PopUpUIViewResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "UIView", "PopUpUIView.prefab"); }
        }

        public static string LinkImageTextResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn", "LinkImageText.prefab"); }
        }

        public static string BmpFontTextResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn", "BmpFontText.prefab"); }
        }

        public static string GradientTextResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn", "GradientText.prefab"); }
        }

        public static string ScrollViewResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn", "ScrollView.prefab"); }
        }

        public static string SmartScrollViewResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn", "SmartScrollView.prefab"); }
        }

        public static string MultiSmartScrollViewResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn", "MultiSmartScrollView.prefab"); }
        }

        public static string TextSliderResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn", "TextSlider.prefab"); }
        }

        public static string EffectUIAnimationsCombetTextsPath
        {
            // Yields a folder, "EffectsUI/Animations/NonReferences/CombetTexts", rather than a
            // file; the two animator paths after it end in ".controller".
            get { return CombinePath(EffectUIAnimationsNonReferencesPath, "CombetTexts"); }
        }

        public static string EffectUITankChouKaAnimationsResourcePath
        {
            get { return CombinePath(EffectUIAnimationsNonReferencesPath, "UITank_ChouKa_XiYou_Move.controller"); }
        }

        public static string EffectUITankDrawShowAnimationsResourcePath
        {
            get { return CombinePath(EffectUIAnimationsNonReferencesPath, "TankDrawShowUIView_1.controller"); }
        }

        public static string MultiTextSliderResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn", "MultiTextSlider.prefab"); }
        }

        public static string ToggleGroupResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn", "ToggleGroup.prefab"); }
        }

        public static string ToggleSmartScrollViewResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn", "ToggleSmartScrollView.prefab"); }
        }

        public static string UIContentResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "BuiltIn", "UIContent.prefab"); }
        }

        public static string CountSelectorResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "Function", "CountSelector.prefab"); }
        }

        public static string BoxProgressResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "Function", "BoxProgress.prefab"); }
        }

        public static string MatterIconViewResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "Function", "MatterIconView.prefab"); }
        }

        public static string MaxOverLapMatterIconViewResourcePath
        {
            get
            {
                return CombinePath(PrefabsUIsWidgetsResourcePath, "Function", "MaxOverLapMatterIconView.prefab");
            }
        }

        public static string MenuResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "Function", "Menu.prefab"); }
        }

        public static string PlayerHeadResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "Function", "PlayerHeadView.prefab"); }
        }

        public static string QiPaoResourcePath
        {
            get { return CombinePath(PrefabsUIsWidgetsResourcePath, "Function", "QiPao.prefab"); }
        }

        public static string CameraMaskResourcePath
        {
            get
            {
                // Built from PrefabsCamerasResourcePath, giving
                // "Prefabs/Cameras/Other/CameraMask_Skill.prefab"; because it is outside
                // Prefabs/UIs, IsUIPrefabPath is false for it.
                return CombinePath(PrefabsCamerasResourcePath, "Other", "CameraMask_Skill.prefab");
            }
        }

        public static string UI3DLightResourcePath
        {
            // No extension is added here, unlike the neighbouring material and render-texture
            // paths, which keep ".mat" and ".renderTexture".
            get { return CombinePath(PrefabsLightsResourcePath, "UI3DLight"); }
        }

        public static string UIGreyMaterialResourcePath
        {
            get { return CombinePath(UIMaterialsResourcePath, "UIGrey.mat"); }
        }

        public static string UI3DActorRenderTextureResourcePath
        {
            get { return CombinePath(UITexturesResourcePath, "UI3DActor.renderTexture"); }
        }

        public static string UIMovieRenderTextureResourcePath
        {
            get { return CombinePath(UITexturesResourcePath, "Movie.renderTexture"); }
        }

        public static string HallBackgroundResourcePath
        {
            // "Prefabs/Scenes/ZhuCheng/HallRender_Back", with no extension.
            get { return CombinePath(PrefabsScenesResourcePath, "ZhuCheng", "HallRender_Back"); }
        }

        public static string ShopElementPath
        {
            // The relative part contains slashes, so the result is
            // "Prefabs/UIs/Tower/Shop/ShopElementView".
            get { return CombinePath(PrefabsUIsResourcePath, "Tower/Shop/ShopElementView"); }
        }

        /// <summary>
        /// Plain substring tests, anywhere in the string and case-sensitive.
        /// "Prefabs/UIs/Login/LoginView" and "Prefabs/UIEffects/ChouKa/X" return true,
        /// "Prefabs/Scenes/X" returns false, and null or empty input returns false without
        /// throwing.
        /// </summary>
        public static bool IsUIPrefabPath(string resourcePath)
        {
            return !string.IsNullOrEmpty(resourcePath) && (resourcePath.Contains(PrefabsUIsResourcePath) ||
                                                           resourcePath.Contains(PrefabsUIEffectsResourcePath));
        }

        #region viewpath
        /// <summary>
        /// Most entries in this region are expression-bodied properties that join
        /// PrefabsUIsResourcePath with a fixed relative path on each read, allocating a new string
        /// each time, such as "Prefabs/UIs/Activity/ActivityDengJiLiBaoElementView". Some relative
        /// parts end in ".prefab" and most do not; each string is returned exactly as written.
        /// </summary>
        public static string ActivityDengJiLiBaoElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityDengJiLiBaoElementView");
        public static string ActivityFenXiangYouLiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityFenXiangYouLiElementView");
        public static string ActivityDanChongElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityDanChongElementView");
        public static string ActivityLoginChongZhiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/LoginChongZhi/ActivityLoginChongZhiElementView");
        public static string ActivityLunPanRankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/TuanGouTuanXiao/ActivityLunPanRankElementView");
        public static string ActivityTuanGouDaLaoElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/TuanGouTuanXiao/ActivityTuanGouDaLaoElementView");
        public static string ActivityZhongQiuBuyElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityZhongQiuBuyElementView");
        public static string ActivityZhongQiuElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityZhongQiuElementView");
        public static string ActivityJiFenDuiHuanViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityJiFenDuiHuanElementView");
        public static string ActivityXianShiZheKouViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityXianShiZheKouElementView");
        public static string ActivityLianChongElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityLianChongHaoLiElementView");
        public static string AirdropWarElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "AirdropWar/AirdropWarMissionElementView");
        public static string AirdropWarBoxElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "AirdropWar/AirdropWarBoxMissionElementView");
        public static string XingYuNvShenElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/XingYunNvShenPopItemElementView");
        public static string ActivityShouChongElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityShouChongElementView");
        public static string ActivityShenZhuangRankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/XianShiShenZhuang/ShenZhuangJiFenRankElementView");
        public static string ActivityShenZhuangRankRewardElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/XianShiShenZhuang/ShenZhuangRankRewardElementView");
        public static string JiFenRewardElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/JiFenRewardElementView");
        /// <summary>
        /// One of the entries whose relative part keeps ".prefab", so the result is
        /// "Prefabs/UIs/Activity/FuLiFangSongElementView.prefab".
        /// </summary>
        public static string FuLiFangSongElemenViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/FuLiFangSongElementView.prefab");
        public static string ActivitySuperFiveGoldElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivitySuperFiveGoldElementView");
        public static string ActivityZhaoMuTankeElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityZhaoMuTankeElementView");
        public static string ActivityQuanMingFuLiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/QuanMingFuLiElementView");
        public static string ActivityChengZhangJiJinElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ChengZhangJiJiniElementView");
        public static string ActivityKaiFuJingSaiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/KaiFuJingSai/ActivityKaiFuJingSaiElementView");
        public static string ActivityKaiFuJingSaiRankingListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/KaiFuJingSai/ActivityKaiFuJingSaiRankingListElementView");
        public static string ActivityXianShiZhuanHuanElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/XianShiZhuanHuanElementView");
        public static string VIPTextElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Human/VIPTextElementView");
        public static string ActivityVIPFuLiEveryDayElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/VipFuLiEveryDayElementView");
        public static string ActivityVIPFuLiWeeklyElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/VipFuLiWeeklyElementView");
        public static string ActivityQianDaoElementPanelElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityQianDaoElementPanelElementView");
        public static string ActivityHaoHuaQianDaoElementPanelElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityHaoHuaQianDaoElementPanelElementView");
        public static string ActivityJunBeiJingSaiElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/AtvciityJunBeiJingSaiElementView");
        public static string ActivityToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityToggleElementView");
        public static string ChatEmojiContentElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Chat/ChatEmoji/EmojiImage");
        public static string ChatContentElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Chat/ChatElementView");
        public static string ChengYuanSkillIconResourcePath => CombinePath(PrefabsUIsResourcePath, "ChengYuan/ChengYuanSkillIcon.prefab");
        public static string ChengYuanZhaoMuBagViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ChengYuanZhaoMu/ChengYuanInZhaoMuBagElementView.prefab");
        public static string CombatSkillLiHuiPath => CombinePath(PrefabsUIsResourcePath, "Combat/Battle/CombatSkillLiHui");
        public static string UICurrencyTiaoViewResourcePath => CombinePath(PrefabsUIsResourcePath, "CurrencyTiao/UICurrencyTiaoElementView");
        public static string CurrencyItemViewResourcePath => CombinePath(PrefabsUIsResourcePath, "CurrencyTiao/CurrencyItemElementView");
        public static string DailyMissionElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "FuBen/Daily/DailyMisssionElementView");
        public static string QunYingLevelElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "FuBen/Daily/QunYingLevelElementView");
        public static string DailyStageElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "FuBen/Daily/DailyStageElementView");
        public static string HotRedDragCardBoxElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "DrawCard/HotRedDrawCardBoxElementView.prefab");
        public static string ZhongQiuBoxElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ZhongQiuBoxElementView.prefab");
        public static string JiFenZhuanPanBoxElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/JiFenZhuanPanBoxElementView.prefab");
        public static string EquipCurrentAndPrePropResourcePath => CombinePath(PrefabsUIsResourcePath, "Equip/EquipCurrentAndPrePropElementView");
        public static string ChengYuanCurrentAndPrePropResourcePath => CombinePath(PrefabsUIsResourcePath, "ChengYuan/ChengYuanCurrentAndPrePropElementView");
        public static string TeJiCurrentAndPrePropResourcePath => CombinePath(PrefabsUIsResourcePath, "TeJi/TeJiCurrentAndPrePropElementView");
        public static string EquipCurrentPropResourcePath => CombinePath(PrefabsUIsResourcePath, "Equip/EquipCurrentPropElementView");
        public static string TeJiCurrentPropElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TeJi/TeJiCurrentPropElementView");
        public static string TeJiCurrentDescViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TeJi/TeJiCurrentDescView");
        public static string FuBenMissionBoxElementView => CombinePath(PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionBoxElementView");
        public static string FuBenMissionContentElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionElementView");
        public static string FuBenMissionPerBackgroundElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "FuBen/Mission/FuBenMissionPerBackgroundElementView");

        public static string FuBenSaoDangElementVeiwResourcePath => CombinePath(PrefabsUIsResourcePath, "FuBen/SaoDang/FuBenSaoDangElementVeiw");

        public static string FuBenSaoDangDropElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "FuBen/SaoDang/FuBenSaoDangDropElementView");

        public static string FuBenStageContentElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "FuBen/Stage/FuBenStageElementView");
        public static string FriendElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Chat/FriendElementView");
        public static string LoadingViewResourcePath => CombinePath(PrefabsUIsResourcePath, "LoadingView");
        public static string HaoYouItemResourcePath => CombinePath(PrefabsUIsResourcePath, "HaoYou/HaoYouElementView");
        public static string HuiShouLargeToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "HuiShou/HuiShouLargeToggleElementView");
        public static string HumanIconToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Login/HumanIconToggleElementView");
        public static string RoleSelectionElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Login/RoleSelectionElementView");
        public static string HuSongAcceptInviteElementVeiwResourcePath => CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongAcceptInviteElementVeiw");
        public static string HuSongYunShuCheElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "HuSong/YunShuCheElementView");
        public static string HuSongYunShuCheSlectToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongYunShuCheSlectToggleElementView");
        public static string HuSongWholeServiceBattleReportElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongWholeServiceBattleReportElementView");
        public static string HuSongInviteJunTuanMemberElementVeiwResourcePath => CombinePath(PrefabsUIsResourcePath, "HuSong/HuSongInviteJunTuanMemberElementVeiw");
        /// <summary>
        /// The returned string still contains the literal "{0}" token:
        /// "Prefabs/UIs/JiaLiNingBattle/ZhenYingElement/ZhenYing{0}". It is a format template and
        /// names a real resource only once {0} is replaced, for example with string.Format.
        /// </summary>
        public static string JiaLiNingBattleZhenYingElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/ZhenYingElement/ZhenYing{0}");
        public static string JiaLiNingBattlegroundBianDuiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundBianDuiElementView");
        public static string JiaLiNingBattlegroundAttackElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundAttackElementView");
        public static string JiaLiNingBattlegroundLookElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattlegroundLookElementView");
        public static string JiaLiNingBattleSlotElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/SlotElementView");
        public static string JiaLiNingBattleTankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/New/TankElementView");
        public static string JiaLiNingBattleZhuShouElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/New/ZhuShouElementView");
        public static string JiaLiNingBattleZhanBaoElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/New/JiaLiNingBattleZhanBaoElementView");
        public static string JiaLiNingBattleBianDuiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleBianDuiElementView");
        public static string JiLiNingBattlegroundInfoElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiLiNingBattlegroundInfoElementView");
        public static string JiaLiNingBattleBianDuiMainTankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleBianDuiMainTankElementView");
        public static string JiaoFeiMissionContentElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaoFei/JiaoFeiMissionElementView");
        public static string JiaoFeiQiYuContentElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaoFei/JiaoFeiQiYuToggleElementView");
        public static string OneKeyJiaoFeiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaoFei/OneKeyJiaoFeiElementView");
        public static string JingJiChangDianFengElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangDianFengElementView");
        public static string JingJiChangAttackAwardGetElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangAttackAwardGetElementView");
        public static string JingJiChangBattleReportElementVeiwResourcePath => CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangBattleReportElementVeiw");
        public static string JingJiChangPlayerRankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JingJiChang/JingJiChangPlayerRankElementView");
        public static string JunTuanCreateElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanCreateElementView");
        public static string KeJiPropElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "KeJi/KeJiPropElementView");
        public static string MatterBagElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Bag/MatterBagElementView");
        public static string MatterHuiShouElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/MatterHuiShouElementView");
        public static string BuJiZhanElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/BuJiZhanElementView");
        public static string MatterEquipChooseElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/MatterEquipChooseElementView");
        public static string MatterChengYuanChooseElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/MatterChengYuanChooseElementView");
        public static string MatterEquipQiangHuaElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/MatterEquipQiangHuaElementView");
        public static string MatterQiangHuaTankResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/MatterQiangHuaTank");
        public static string MatterTankPreviewResourcePath => CombinePath(PrefabsUIsResourcePath, "DrawCard/DrawCardPreviewElementView");
        public static string MatterTeJiChooseElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TeJi/MatterTeJiChooseElementView");
        public static string MatterMingJiangChooseElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/MatterMingJiangChooseElementView");
        public static string MatterLargeToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterLargeToggleElementView");
        public static string MatterHuiShouToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterHuiShouToggleElementView");
        public static string MatterChengYuanToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterChengYuanToggleElementView");
        public static string MatterSmallToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterSmallToggleElementView");
        public static string MatterSmallToggle2ElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterSmallToggle2ElementView");
        public static string MatterZhiHuanToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/Toggle/MatterZhiHuanToggleElementView");
        public static string TankArrayChooseElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayChooseElementView");
        public static string TankArrayJiBanElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayJiBanElementView");
        public static string TankArrayChengYuanElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayChengYuanElementView");
        public static string TankArrayTeJiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayTeJiElementView");
        public static string TankArrayChengyuanSkillElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayChengyuanSkillElementView");
        public static string ZhuanJingChooseElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TankArray/ZhuanJingChooseElementView");
        public static string TankArrayPropExplainElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayPropExplainElementView");
        public static string TankJiBanElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TankArray/TankJiBanElementView");
        public static string TankArrayTankPropElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayTankPropElementView");
        public static string TankArrayUI3DActorFloorResourcePath => CombinePath(PrefabsUIsResourcePath, "TankArray/TankArrayUI3DActorFloor");
        public static string TankQiangHuaElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Tank/TankQiangHuaElementView");
        public static string TiaoZhanElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TiaoZhan/TiaoZhanElementView");
        public static string LegionWarListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/LegionWarListElementView");
        public static string DrawCardUI3DActorFloorResourcePath => CombinePath(PrefabsUIsResourcePath, "DrawCard/DrawCardUI3DActorFloor");
        public static string DrawCardHotTankUI3DActorFloorResourcePath => CombinePath(PrefabsUIsResourcePath, "DrawCard/DrawCardHotTankUI3DActorFloor");
        /// <summary>
        /// These two join PrefabsResourcePath rather than PrefabsUIsResourcePath, giving
        /// "Prefabs/UIEffects/ChouKa/UIFX_JiZhuangXiang". That string still contains
        /// PrefabsUIEffectsResourcePath, so IsUIPrefabPath returns true for both.
        /// </summary>
        public static string JiZhuangXiangResourcePath => CombinePath(PrefabsResourcePath, "UIEffects/ChouKa/UIFX_JiZhuangXiang");
        public static string GaoJiJiZhuangXiangResourcePath => CombinePath(PrefabsResourcePath, "UIEffects/ChouKa/UIFX_JiZhuangXiang_GaoJi");
        public static string BuJiBoxElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/BuJiBoxElementView");
        public static string ShiLianBuJiBoxIconViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/ShiLianBuJiBoxIconView");
        public static string QiangDiLaiXiQiangDiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiQiangDiElementView");
        public static string QiangDiLaiXiRankingListSingleDamageElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListSingleDamageElementView");
        public static string QiangDiLaiXiRankingListTotalDamageElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListTotalDamageElementView");
        public static string QiangDiLaiXiRankingListDamageRankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiRankingListDamageRankElementView");
        public static string QiangDiLaiXiGainAwardElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiGainAwardElementView");
        public static string QiangDiLaiXiYiJianJiShaElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiYiJianJiShaElementView");
        public static string QiangDiLaiXiTotalDamageAwardElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QiangDiLaiXi/QiangDiLaiXiTotalDamageAwardElementView");
        public static string QiYuElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/QiYuBoxElementView");
        public static string QuartetForHegemonyHistoryOfGloryRankLegionElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyHistoryOfGloryRankLegionElementView");
        public static string QuartetForHegemonyHistoryOfGloryRankPersonalElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyHistoryOfGloryRankPersonalElementView");
        public static string QuartetForHegemonyCountryMilitaryIndustryRankListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCountryMilitaryIndustryRankListElementView");
        public static string QuartetForHegemonyScheduleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyScheduleElementView");
        public static string QuartetForHegemonyCombatInstructionlElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCombatInstructionlElementView");
        public static string QuartetForHegemonyScheduleSubElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyScheduleSubElementView");
        public static string QuartetForHegemonySettlementElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonySettlementElementView");
        public static string QuartetForHegemonyListOfCityElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyListOfCityElementView");
        public static string QuartetForHegemonyCityAttributionElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyCityAttributionElementView");
        public static string QuartetForHegemonyRewardPreviewElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRewardPreviewElementView");
        public static string QuartetForHegemonyAttackTargetElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyAttackTargetElementView");
        public static string QuartetForHegemonyLineResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyLine");
        public static string QuartetForHegemonyRankListLegionElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListLegionElementView");
        public static string QuartetForHegemonyRankListPersonalElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListPersonalElementView");
        public static string QuartetForHegemonyRankListIndexElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QuartetForHegemony/ElementViews/QuartetForHegemonyRankListIndexElementView");
        public static string RongYaoBeiSaiDuiZhanInfoElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoBeiSaiDuiZhanInfoElementView");
        public static string RongYaoBeiSaiJiFenRankingListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoBeiSaiJiFenRankingListElementView");
        public static string RongYaoDuiZhanDetailInfoElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoDuiZhanDetailInfoElementView");
        public static string RongYaoJoinServerListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoJoinServerListElementView");
        public static string RongYaoRankRewardPreViewElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoRankRewardPreViewElementView");
        public static string RongYaoKuaFuSaiRankingListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "RongYaoSai/RongYaoKuaFuSaiRankingListElementView");
        public static string GainQiYuElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/GainQiYuBoxElementView");
        public static string ShiLianSaoDaongLevelElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TiaoZhan/ShiLian/ShiLianSaoDangLevelElementView");
        public static string GetGoldPointElemtViewResourcePath => CombinePath(PrefabsUIsResourcePath, "GoldPoint/GetGoldPointElemtView");
        public static string ChongZhiElemtViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Human/ChongZhiElementView");

        public static string TankJiBanElementResourcePath => CombinePath(PrefabsUIsResourcePath, "Tank/TankJiBanElement.prefab");
        public static string TuanWarTankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Combat/TuanWar/TuanWarTankElementView");
        public static string JiXianTiaoZhanTankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Combat/JiXianTiaoZhan/JiXianTiaoZhanTankElementView");
        public static string TankZhuanJingKongElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TankArray/TankZhuanJingKongElementView");
        public static string MatterPathElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainPathElementView");
        public static string MatterGainPathPopElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainPathPopElementView");
        public static string HelpStrongerWillOpenElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWillOpenElementView");
        public static string HelpStrongerRecommendSquadsJiBanElementResourcePath => CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerRecommendSquadsJiBanElement.prefab");
        public static string HelpStrongerSkillTypeElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerSkillTypeElementView.prefab");
        public static string HelpStrongerTankStatuslementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerTankStatusElementView.prefab");
        public static string HelpStrongerTypeIntroductionElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerTypeIntroductionElementView.prefab");
        public static string HelpStrongerWantStrongerIconToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWantStrongerIconToggleElementView.prefab");
        public static string HelpStrongerWantStrongerShowPanelPromotelElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Help/Stronger/HelpStrongerWantStrongerShowPanelPromotelElementView.prefab");
        public static string TankGaiZaoPropElementResourcePath => CombinePath(PrefabsUIsResourcePath, "TankGaiZao/TankGaiZaoPropElement");
        public static string JiaLiNingBattleListInfoElementResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleListInfoElementView");
        public static string JiaLiNingBattleGeRenPaiHangElementResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleGeRenPaiHangElementView");
        public static string JiaLiNingBattleShiLiPaiHangElementResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleShiLiPaiHangElementView");
        public static string JiaLiNingBattleJiangLiPaiHangElementResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaLiNingBattle/JiaLiNingBattleJiangLiPaiHangElementView");
        public static string JunTuanAddElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanAddElementView");
        public static string JunTuanRankItemElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanRankItemElementView");
        public static string JunTuanRankAwardItemElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanRankAwardItemElementView");
        public static string JunTuanDynamicInfoElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanDynamicInfoElementView");
        public static string JunTuanIconToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanIconToggleElementView");
        public static string JunTuanMemberItemElementViewPath => CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanMemberItemElementView");
        public static string JunTuanApplyItemElementViewPath => CombinePath(PrefabsUIsResourcePath, "JunTuan/JunTuanApplyItemElementView");
        public static string JunTuanFuBenMissionContentElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanFuBenMissionElementView");
        public static string JunTuanFuBenResetElementViewViewPath => CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanFuBenResetElementView");
        public static string TuZhuangContentElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TuZhuang/TuZhuangToggleElementView");
        public static string TuZhuangTypeContentElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TuZhuang/TuZhuangTypeToggleElementView");
        public static string TuZhuangTypeElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "TuZhuang/TuZhuangElementView");
        public static string GameNoticeToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Login/GameNoticeToggleElementView");
        public static string ZhanGongToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhanGong/ZhanGongToggleElementView.prefab");
        public static string ZhanGongPropDescElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhanGong/ZhanGongPropDescElementView.prefab");
        public static string ZhanGongTotalPropElemenResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhanGong/ZhanGongTotalPropElemen.prefab");
        public static string JunTuanItemElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanItemElementView.prefab");
        public static string JunTuanJingSaiItemElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/JingSai/JunTuanJingSaiElementView.prefab");
        public static string JunTuanCandidateItemElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanCandidateElementView.prefab");
        /// <summary>
        /// The world-map views nest four folders deep under Prefabs/UIs:
        /// "Prefabs/UIs/ZhenYing/WorldMap/ElementView/MapElementView".
        /// </summary>
        public static string WorldMapBigMapElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/MapElementView");
        public static string ZhenYingWarItemElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarBaoMingItemElementView.prefab");
        public static string JunTuanWarChangCiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanWar/ZhenYingJunTuanInfoView/JunTuanWarChangCiElementView.prefab");
        public static string ZhenYingWarXingQingItemElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarXingQingItemElementView.prefab");
        public static string QunYingZhengBaLevelItemResourcePath => CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingZhengBaLevelItem.prefab");
        public static string QunYingHomeElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingHomeElementView.prefab");
        public static string QunYingHaoYouElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingHaoYouElementView.prefab");
        public static string QunYingBeiYaoQingElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "QunYingZhengBa/QunYingZhengBaElementView/QunYingBeiYaoQingElementView.prefab");
        public static string ZhenYingWarPlayerElementViewViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/ZhenYingWar/ZhenYingWarPlayerElementView.prefab");
        public static string JunTuanWarBaoMingInfoElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/JunTuanWar/ZhenYingJunTuanInfoView/JunTuanWarBaoMingInfoElementView.prefab");
        public static string JiaoFeiHeadElementResourcePath => CombinePath(PrefabsUIsResourcePath, "Combat/JiaoFei/JiaoFeiHeadElementView.prefab");
        public static string RewardCentersElementResourcePath => CombinePath(PrefabsUIsResourcePath, "RewardCenters/RewardCentersElementView.prefab");
        public static string XunZhangJingLianCurrentAndPrePropElementView => CombinePath(PrefabsUIsResourcePath, "XunZhang/XunZhangJingLianCurrentAndPrePropElementView");
        public static string ZhuangJiaMonsterBoxElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterBoxElementView");
        public static string BossMaginotBoxElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotBoxElementView");
        public static string ZhaoHuiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhaoHui/ZhaoHuiElementView");
        public static string ZhuangJiaMonsterTotalDamageOrShouQiRankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterTotalDamageOrShouQiRankElementView");
        public static string ZhuangJiaMonsterOtherPlayerRedPacketElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterOtherPlayerRedPacketElementView");
        public static string ZhuangJiaMonsterSelfRedPacketElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterSelfRedPacketElementView");
        public static string ZhuangJiaMonsterCanGainRedPacketElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterCanGainRedPacketElementView");
        public static string ZhuangJiaMonsterRobRedPacketJiLuElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRobRedPacketJiLuElementView");
        public static string ZhuangJiaMonsterRankingListTotalDamageAwardPreElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListTotalDamageAwardPreElementView");
        public static string ZhuangJiaMonsterRankingListSingleDamageAwardPreElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListSingleDamageAwardPreElementView");
        public static string ZhuangJiaMonsterDamageRankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterDamageRankElementView");
        public static string ZhuangJiaMonsterRankingListDamageRankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhuangJiaMonster/ZhuangJiaMonsterRankingListDamageRankElementView");
        public static string BossMaginotTotalDamageOrShouQiRankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotTotalDamageOrShouQiRankElementView");
        public static string BossMaginotOtherPlayerRedPacketElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotOtherPlayerRedPacketElementView");
        public static string BossMaginotSelfRedPacketElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotSelfRedPacketElementView");
        public static string BossMaginotCanGainRedPacketElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotCanGainRedPacketElementView");
        public static string BossMaginotRobRedPacketJiLuElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRobRedPacketJiLuElementView");
        public static string BossMaginotRankingListTotalDamageAwardPreElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListTotalDamageAwardPreElementView");
        public static string BossMaginotRankingListSingleDamageAwardPreElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListSingleDamageAwardPreElementView");
        public static string BossMaginotDamageRankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotDamageRankElementView");
        public static string BossMaginotRankingListDamageRankElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "BossMaginot/BossMaginotRankingListDamageRankElementView");
        public static string ZhuiJiBackgroundUIViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JiaoFei/ZhuiJiBackgroundUIView");
        /// <summary>
        /// The property name moves the "2" before "Path", while the resource itself is
        /// "JiaoFei/ZhuiJiBackgroundUIView2".
        /// </summary>
        public static string ZhuiJiBackgroundUIViewResource2Path => CombinePath(PrefabsUIsResourcePath, "JiaoFei/ZhuiJiBackgroundUIView2");
        public static string RankingListShiZhanYanXiElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListShiZhanYanXiElementViewSingle");
        public static string RankingListLevelElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListLevelElementViewSingle");
        public static string RankingListZhanLiElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListZhanLiElementViewSingle");
        public static string RankingListJingJiChangElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListJingJiChangElementViewSingle");
        public static string RankingListFuBenElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListFuBenElementViewSingle");
        public static string RankingListJunTuanElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListJunTuanElementViewSingle");
        public static string RankingListTankShiLianElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "RankingList/RankingListTankShiLianElementViewSingle");
        public static string MailMainElementResourcePath => CombinePath(PrefabsUIsResourcePath, "Mail/MailMainElementView.prefab");
        public static string ChatPrivateElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Chat/ChatPrivateElementView");
        public static string ShopDetailsElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Shop/ShopDetailsElementView");
        public static string BattleFieldAdviserShopDetailsElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "BattlefieldAdviser/BattlefieldAdviserShopToggleElementView");
        public static string ShopMainElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Shop/ShopMainElementView");
        public static string ShiZhanYanXiSaoDangElementVeiwResourcePath => CombinePath(PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiSaoDangElementVeiw");
        public static string ShiZhanYanXiDropElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiDropElementView");
        public static string ShiZhanYanXiStageBGResourcePath => CombinePath(PrefabsUIsResourcePath, "ShiZhanYanXi/ShiZhanYanXiStageBG");
        public static string RenWuChengJiuChengJiuElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "RenWuChengJiu/RenWuChengJiuChengJiuElementView");
        public static string RenWuChengJiuRenWuElementViewSingleResourcePath => CombinePath(PrefabsUIsResourcePath, "RenWuChengJiu/RenWuChengJiuRenWuElementView");
        public static string JunTuanZengYiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/Kuang/JunTuanZengYiElementView");
        public static string KuangShuElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/Kuang/KuangShuElementView");
        public static string EnemyElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/Kuang/EnemyElementView");
        public static string QuanFuZhanBaoElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/Kuang/QuanFuZhanBaoElementView");
        public static string SevenDaysMainTaskElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "SevenDays/SevenDaysMainTaskElementView");
        public static string SevenDaysRewardPreviewElementResourcePath => CombinePath(PrefabsUIsResourcePath, "SevenDays/SevenDaysRewardPreviewElementView");
        public static string SevenDaysMainBuyElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "SevenDays/SevenDaysMainBuyElementView");
        public static string RankRewardPreviewElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/RankRewardPreviewElementView");
        public static string MatterGainInfoElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainInfoElementView");
        public static string JunTuanRankChengYuanElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankChengYuanElementView");
        public static string JunTuanRankQuanFuElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankQuanFuElementView");
        public static string JunTuanRankShangHaiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankShangHaiElementView");
        public static string JunTuanRankJiangLiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/Rank/JunTuanRankJiangLiElementView");

        public static string JunTuanSupplyAwardElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanSupplyAwardElementView");
        public static string JunTuanSupplyAwardPreviewElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "JunTuan/FuBen/JunTuanSupplyAwardPreviewElementView");
        public static string MatterGainInfoSmallElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Matter/MatterGainInfoSmallElementView");
        public static string WorldMapBuildingElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/WorldMapBuildingElementView");
        public static string SmallWorldMapElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/SmallWorldMap");
        public static string TopNoticeResourcePath => CombinePath(PrefabsUIsResourcePath, "Chat/TopNotice");
        public static string LoginChooseServerElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Login/LoginChooseServerElementView");
        public static string LoginChooseToggleElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Login/LoginChooseToggleElementView");
        public static string HumanChangeTouXiangElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Human/HumanChangeTouXiangElementView");
        public static string HumanChangeTouXiangKuangElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Human/HumanChangeTouXiangKuangElementView");
        public static string JuDianListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/JuDianListElementView");
        public static string YaoSaiListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/YaoSaiListElementView");
        public static string YouTianListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/YouTianListElementView");
        public static string ZhanLingKuangListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/ZhanLingKuangListElementView");

        public static string JunTuanKuangListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/JunTuanKuangListElementView");
        public static string LueDuoKuangListElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "ZhenYing/WorldMap/ElementView/LueDuoKuangListElementView");
        public static string ActivityLianXuChongZhiElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/LianXuChongZhi/ActivityLianXuChongZhiElementView");
        public static string ActivityLianXuChongZhiJiangLiYuLanElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/LianXuChongZhi/ActivityLianXuChongZhiJiangLiYuLanElementView");
        public static string ActivityYunYouShangRenElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityYunYouShangRenElementView");
        public static string ActivityLimitTimeZheKouViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/LimitTimeZheKouElementView");
        public static string ActivityYunYouShangRenRewardElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ActivityYunYouShangRenRewardElementView");
        public static string FanJiZhanMissionElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "FanJiZhan/FanJiZhanMissionElementView");
        public static string ZhanDiRankingElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Activity/ZhanDiRankingElementView");
        public static string WangZheZhengBaAwardPreviewElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "WangZheZhengBa/WangZheZhengBaAwardPreviewElementView");
        public static string ShootElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Shoot/ShootElementView");
        #endregion

        /// <summary>
        /// Keeps the extension throughout: "Assets/Resources/Configs/UIs/UIConfig.json" becomes
        /// "Configs/UIs/UIConfig.json" and then AssetsPath +
        /// "/Resources/Configs/UIs/UIConfig.json". An asset path outside Assets/Resources gives an
        /// empty resource path, so the result is the Resources folder itself with a trailing slash.
        /// </summary>
        public static string GetFullPathFromAssetPathWithExtension(string assetPath)
        {
            return GetFullPathFromResourcePath(GetResourcePathFromAssetPathWithExtension(assetPath));
        }

        /// <summary>
        /// Same route as the WithExtension variant, but the extension is removed:
        /// "Assets/Resources/Prefabs/UIs/LoadingView.prefab" becomes AssetsPath +
        /// "/Resources/Prefabs/UIs/LoadingView".
        /// </summary>
        public static string GetFullPathFromAssetPath(string assetPath)
        {
            return GetFullPathFromResourcePath(GetResourcePathFromAssetPath(assetPath));
        }

        public static string GetFullPathFromResourcePath(string resourcePath)
        {
            // A three-part join, so "Prefabs/UIs/X" becomes AssetsPath +
            // "/Resources/Prefabs/UIs/X"; the resource path gains no extension.
            return CombinePath(AssetsPath, ResourcesName, resourcePath);
        }

        public static string GetResourcePathFromFullPath(string fileFullPath)
        {
            // Delegates to MakeRelativePath, which checks the disk through IsDirectory, so the
            // result depends on whether the target exists. For AssetsPath +
            // "/Resources/Prefabs/UIs/X.prefab" it yields "Prefabs/UIs/X.prefab", extension
            // included.
            return MakeRelativePath(
                CombinePath(AssetsPath, ResourcesName),
                fileFullPath);
        }

        public static string GetAssetPathFromFullPath(string fileFullPath)
        {
            // The relative part comes from MakeRelativePath against AssetsPath, then "Assets" is
            // prefixed: AssetsPath + "/UI/Main.png" becomes "Assets/UI/Main.png".
            return CombinePath(AssetsName, MakeRelativePath(
                AssetsPath,
                fileFullPath));
        }

        public static string GetPatchBundleKeyFromAssetPath(string assetPath)
        {
            // Turns both separator kinds into underscores, trims surrounding whitespace and
            // lower-cases with the current culture: "Assets/UI/Main.prefab" becomes
            // "assets_ui_main.prefab". It is the same transform as PathToNameString.
            return assetPath.Replace("/", "_").Replace("\\", "_").Trim().ToLower();
        }

        public static string GetAssetPathFromPatchBundleKey(string patchBundleKey)
        {
            // Replaces every underscore with a slash, including underscores that were part of a
            // file or folder name. Case is not restored, so "assets_ui_main.prefab" becomes
            // "assets/ui/main.prefab".
            return patchBundleKey.Replace("_", "/");
        }

        public static string GetArchivePathFromAssetPath(string assetPath)
        {
            // ToLower applies to the whole joined string, including the DownloadArchivePath prefix
            // taken from the persistent data folder. "Assets/StreamingAssets/UI.ab" therefore
            // becomes the lower-cased form of DownloadArchivePath +
            // "/Assets/StreamingAssets/UI.ab".
            return CombinePath(DownloadArchivePath, assetPath).ToLower();
        }

        public static string GetResourcePathFromAssetPath(string assetPath)
        {
            // The prefix test uses culture-sensitive StartsWith and requires forward slashes. A
            // backslash form such as "Assets\\Resources\\X" does not match and yields an empty
            // string.
            if (assetPath.StartsWith(ResourcesAssetPath))
            {
                // For "Assets/Resources/Prefabs/UIs/Login.prefab", ChangeExtension(null) drops
                // ".prefab", Substring(16) leaves "/Prefabs/UIs/Login", and TrimStart removes the
                // slash, giving "Prefabs/UIs/Login".
                return Path.ChangeExtension(assetPath, null).Substring(ResourcesAssetPath.Length).TrimStart('/');
            }

            // An empty string, not null, signals an asset outside Resources;
            // GetFullPathFromAssetPath then returns the Resources folder itself.
            return string.Empty;
        }

        public static string GetResourcePathFromAssetPathWithExtension(string assetPath)
        {
            if (assetPath.StartsWith(ResourcesAssetPath))
            {
                // Same cut as GetResourcePathFromAssetPath without removing the extension:
                // "Assets/Resources/Configs/UIs/UIConfig.json" gives "Configs/UIs/UIConfig.json".
                return assetPath.Substring(ResourcesAssetPath.Length).TrimStart('/');
            }

            return string.Empty;
        }

        public static string GetAssetPathFromResourcePath(string resourcePath)
        {
            // The inverse direction adds no extension: "Prefabs/UIs/LoadingView" becomes
            // "Assets/Resources/Prefabs/UIs/LoadingView".
            return CombinePath(ResourcesAssetPath, resourcePath);
        }

        public static string GetPrefabPathFromResourcePath(string assetPath)
        {
            // Despite the parameter name, the input is a Resources-relative path starting with
            // "Prefabs". "Prefabs/UIs/Login.prefab" loses its extension and the 7-character
            // prefix, giving "UIs/Login"; any other input gives an empty string.
            if (assetPath.StartsWith(PrefabsResourcePath))
            {
                return Path.ChangeExtension(assetPath, null).Substring(PrefabsResourcePath.Length).TrimStart('/');
            }

            return string.Empty;
        }

        public static string GetResourcePathFromPrefabPath(string prefabPath)
        {
            // Reverses GetPrefabPathFromResourcePath except for the extension: "UIs/Login" becomes
            // "Prefabs/UIs/Login".
            return CombinePath(PrefabsResourcePath, prefabPath);
        }

        public static string GetResourcePathFromAudioPath(string audioPath)
        {
            // "Bgm/Main" becomes "Audios/Bgm/Main"; any extension in the argument is kept.
            return CombinePath(AudiosResourcePath, audioPath);
        }

        /// <summary>
        /// 获取StreamingAssets文件带!assets的路径
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string GetStreamingAssetsBundlePath(string filePath)
        {
            // Paths not under the StreamingAssets prefix, including ones joined with the other
            // separator character, come back unchanged.
            if (!filePath.StartsWith(StreamingAssetsWWWPath))
            {
                return filePath;
            }

            // The part after the prefix is rebuilt as an asset path and mapped into the version
            // archive: for a prefix + "ui/main.ab" input, it becomes
            // "Assets/StreamingAssets/ui/main.ab" and then the lower-cased DownloadArchivePath +
            // "/assets/streamingassets/ui/main.ab". The TrimStart has nothing to strip, because
            // the string starts with "Assets".
            var patchBundlePath = GetArchivePathFromAssetPath(
                CombinePath(AssetsName, StreamingAssetsName, filePath.Substring(StreamingAssetsWWWPath.Length))
                    .TrimStart('/'));
            // The downloaded copy wins only if that exact lower-cased file exists; otherwise the
            // original StreamingAssets path is returned, so a missing patch falls back to the
            // shipped file.
            if (!File.Exists(patchBundlePath))
            {
                return filePath;
            }

            return patchBundlePath;
        }

        public static string GetFullPathFromArchivePath(string fileArchivePath)
        {
            // Unlike GetArchivePathFromAssetPath, this join keeps the input's case.
            return CombinePath(DownloadArchivePath, fileArchivePath);
        }

        public static string GetArchivePathFromFullPath(string fileFullPath)
        {
            // Inverse of GetFullPathFromArchivePath: DownloadArchivePath + "/ui/main.ab" becomes
            // "ui/main.ab". The prefix test is case-sensitive, so the lower-cased strings from
            // GetArchivePathFromAssetPath match only when DownloadArchivePath itself has no
            // upper-case letters.
            if (fileFullPath.StartsWith(DownloadArchivePath))
            {
                return fileFullPath.Substring(DownloadArchivePath.Length).TrimStart('/');
            }

            // Paths outside the version folder map to an empty string rather than null.
            return string.Empty;
        }

        #region Update

        public const string AppInfoName = "appinfo.json"; // 应用信息 目前BundleVersion , AssetBundleVersion
        /// <summary>
        /// A const, unlike AfficheFileName and ServerListFileName below, so it can be read without
        /// running the static constructor.
        /// </summary>
        public const string PatchVersionName = "patchversion.json";
        /// <summary>
        /// AfficheFileName, ServerListFileName and the update, config and patch names are writable
        /// static fields, not constants. The paths built from them in the static constructor are
        /// snapshots, and only SetServerList rebuilds its path after a name changes.
        /// </summary>
        public static string AfficheFileName = "affiche.json";
        public const string AfficheAfterLoginFileName = "afficheAfterLogin.json";
        public static string ServerListFileName = "serverlist.json";
        public static string UpdateTableDataName = "updatetable.bytes";
        public static string UpdateConfigName = "updateconfig.bytes";
        public static string InjectFixCodeName = "assembly-csharp.patch.bytes";

        /// <summary>
        /// These paths are public and writable, unlike the readonly ArchivePath group. Their first
        /// values come from the static constructor, and SetServerList is the one member here that
        /// reassigns one of them later.
        /// </summary>
        public static string PatchVersionPath;
        public static string AfficheFilePath;
        /// <summary>
        /// Readonly while its sibling AfficheFilePath is writable, so it keeps the path computed
        /// during initialization.
        /// </summary>
        public static readonly string AfficheAfterLoginFilePath;
        public static string ServerListFilePath;
        public static string UpdateTableDataPath;
        public static string UpdateConfigPath;
        public static string InjectFixCodePath;

        /// <summary>
        /// Readonly and set only in the static constructor; every other archive path is derived
        /// from this field.
        /// </summary>
        public static readonly string ArchivePath; // persistentDataPath + "/archive"
        public static readonly string DownloadArchivePath; // ArchivePath + "/versionName"
        public static readonly string AppInfoFilePath; // ArchivePath + "/" + AppInfoName

        public static string GuangBoDownloadUrl
        {
            // Returns a fixed literal on every read; it is not derived from ArchivePath or any
            // name field.
            get { return "http://192.168.0.165/guangbo.json"; }
        }

        public static string TankDeathTextureResourcePath
        {
            // A two-part join giving "Models/Roles/Tanks/Textures/Mask/TankModel_DeathBlend", with
            // no extension.
            get { return CombinePath(TankMaskTextureResourcePath, "TankModel_DeathBlend"); }
        }

        public static string BuildPackageDataFilePath
        {
            get
            {
                // Builds on RootPath. With dataPath /proj/Assets, the result is
                // /proj/Assets/../BuildTools/Tools/BuildPackageData.json, the ".." left
                // unresolved. A dataPath containing "Shell" climbs two levels instead.
                return CombinePath(RootPath, "BuildTools", "Tools", "BuildPackageData.json");
            }
        }

        #endregion


        #region Idiom

        /// <summary>
        /// Writable name fields, read once by the static constructor to build the matching folder
        /// paths below; changing one later does not move its folder.
        /// </summary>
        public static string IdiomFolderName = "idioms";
        public static string IdiomExplainFolderName = "idiomsExplain";
        public static string IdiomDictionariesName = "idiomDictionaries";
        public static string IdiomXiuLianDictionariesName = "xiulian";
        public static string IdiomXiuLianName = "idiomsXiuLian";
        /// <summary>
        /// First assigned in the static constructor as ArchivePath plus the matching name, for
        /// example ArchivePath + "/idiomsExplain" for IdiomExplainFolderPath.
        /// </summary>
        public static string IdiomFolderPath;
        public static string IdiomExplainFolderPath;
        public static string IdiomDictionariesFolderPath;
        public static string IdiomXiuLianDictionariesFolderPath;
        public static string IdiomXiuLianFolderPath;

        /// <summary>
        /// Each CDN entry is a format template with a single {0} slot. They are plain strings, not
        /// built with CombinePath, and are writable public fields.
        /// </summary>
        public static string IdiomCDNFilePath = "https://cdn.example/smallgame/wmidiom/missions/chengyu{0}.json";
        public static string IdiomExplainCDNFilePath = "https://cdn.example/smallgame/wmidiom/idiomsExplain/idiomExplain{0}.json";
        public static string IdiomTiaoZhanCDNFilePath = "https://cdn.example/smallgame/chengyu/idiomsTiaoZhan/chengyu{0}.json";
        public static string IdiomTiaoZhanExplainCDNFilePath = "https://cdn.example/smallgame/chengyu/idiomsTiaoZhanExplain/idiomExplain{0}.json";

        public static string IdiomXiuLianCDNFilePath = "https://cdn.example/smallgame/chengyu/idiomsXiuLian/idiomXiuLian{0}.json";

        /// <summary>
        /// The idiom views follow the same pattern as the viewpath region, joining
        /// PrefabsUIsResourcePath with an "Idiom/..." relative path on each read.
        /// </summary>
        public static string IdiomWordElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Idiom/IdiomWordElementView");
        public static string IdiomAnswerElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Idiom/IdiomAnswerElementView");
        public static string IdiomElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Idiom/IdiomElementView");
        /// <summary>
        /// Unlike its neighbours, the resource name has no ElementView suffix:
        /// "Prefabs/UIs/Idiom/RedEnvelope1".
        /// </summary>
        public static string IdiomRedEnvelopeElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Idiom/RedEnvelope1");
        public static string IdiomRoleLevelUpElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Idiom/Role/IdiomRoleLevelUpElementView");
        public static string IdiomXianYouElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Idiom/XianYou/IdiomXianYouElementView");

        public static string IdiomXianYouTuJianElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Idiom/XianYou/IdiomXianYouTuJianElementView");
        public static string IdiomDianGuElementViewResourcePath => CombinePath(PrefabsUIsResourcePath, "Idiom/Activity/IdiomDianGuElementView");
        public static string IdiomYuanBaoEffectResourcePath => CombinePath(PrefabsUIsResourcePath, "Idiom/YuanBao");
        public static string IdiomRewardResourcePath => CombinePath(PrefabsUIsResourcePath, "Idiom/IdiomReward");

        #endregion


        #region FileUtils

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="dirName"></param>
        /// <param name="recursive">递归创建父目录</param>
        /// <returns></returns>
        public static void DirectoryCreate(string dirName, bool recursive = true)
        {
            // An existing folder ends the call at once, so repeated calls, such as the one in the
            // static constructor, are cheap and have no effect.
            if (Directory.Exists(dirName))
            {
                return;
            }

            // Wrapping the name in a DirectoryInfo lets the overload below walk up through Parent
            // to the missing ancestors.
            DirectoryCreate(new DirectoryInfo(dirName), recursive);
        }

        /// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <param name="recursive">递归创建父目录</param>
        public static void DirectoryCreate(DirectoryInfo dirInfo, bool recursive = true)
        {
            // Stops the recursion: once an ancestor exists, the walk goes no higher.
            if (dirInfo.Exists)
            {
                return;
            }

            // Parent folders are created first, top-down, by recursion; for a missing /a/b/c whose
            // /a exists, this creates /a/b and then /a/b/c. The recursive call uses the default
            // recursive=true. With recursive false, the method goes straight to Create.
            if (recursive && dirInfo.Parent != null && !dirInfo.Parent.Exists)
            {
                DirectoryCreate(dirInfo.Parent);
            }

            // Reached only when the folder was missing at the time of the Exists check.
            dirInfo.Create();
        }

        /// <summary>
        /// 移动目录
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        public static void DirectoryMove(string sourceDirName, string destDirName)
        {
            // A missing source makes the whole move a no-op. Otherwise the move is a full copy
            // followed by a recursive delete rather than a rename. If the copy throws, the delete
            // is never reached and the source stays in place.
            if (!Directory.Exists(sourceDirName))
            {
                return;
            }

            // 拷贝文件夹
            DirectoryCopy(sourceDirName, destDirName);

            // 删除旧文件夹
            DirectoryDelete(sourceDirName);
        }

        /// <summary>
        /// 拷贝文件夹
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        public static void DirectoryCopy(string sourceDirName, string destDirName)
        {
            // A missing source copies nothing and creates no destination folder.
            if (!Directory.Exists(sourceDirName))
            {
                return;
            }

            // 确保新文件夹存在
            if (!Directory.Exists(destDirName))
            {
                // Directory.CreateDirectory also creates any missing parents of the destination.
                Directory.CreateDirectory(destDirName);
            }

            // Lists files only, recursively, as full paths; folders that hold no files anywhere
            // below them are not recreated in the destination.
            List<string> filesPath = GetFilesInDirectory(sourceDirName, "*");
            foreach (string sourceFilePath in filesPath)
            {
                // Maps each source file onto the destination tree: with source /tmp/a and file
                // /tmp/a/x/y.txt, the relative path is "x/y.txt" and the target is /tmp/b/x/y.txt.
                string relativePath = MakeRelativePath(sourceDirName, sourceFilePath);
                string destFilePath = CombinePath(destDirName, relativePath);
                // The copy itself, including what happens when the target file already exists, is
                // up to FileUtils.FileCopy.
                FileUtils.FileCopy(sourceFilePath, destFilePath);
            }
        }

        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="dirName"></param>
        /// <param name="recursive">递归删除子目录</param>
        public static void DirectoryDelete(string dirName, bool recursive = true)
        {
            // A missing folder is ignored, so deleting twice does not throw.
            if (!Directory.Exists(dirName))
            {
                return;
            }

            // Subfolders go first, depth-first, so by the time Directory.Delete runs below, the
            // folder holds no children.
            if (recursive)
            {
                string[] dirNames = Directory.GetDirectories(dirName);
                foreach (string s in dirNames)
                {
                    DirectoryDelete(s, true);
                }
            }

            // Directory.GetFiles without a search option lists only this folder's own files;
            // nested ones were handled by the recursion above.
            string[] fileNames = Directory.GetFiles(dirName);
            foreach (string fileName in fileNames)
            {
                FileAttributes fileAttributes = File.GetAttributes(fileName);

                // 删除只读属性
                if (((int)fileAttributes & (int)FileAttributes.ReadOnly) == (int)FileAttributes.ReadOnly)
                {
                    // The if has just confirmed the ReadOnly bit is set, so XOR clears only that
                    // bit and keeps the other attributes. File.Delete fails on a read-only file on
                    // Windows.
                    File.SetAttributes(fileName, fileAttributes ^ FileAttributes.ReadOnly);
                }

                File.Delete(fileName);
            }

            // Directory.Delete without a recursive flag requires an empty folder. With recursive
            // false and subfolders present, this throws an IOException after the files here have
            // already been deleted.
            Directory.Delete(dirName);
        }

        /// <summary>
        /// 删除文件夹中的文件，不删除文件夹
        /// </summary>
        /// <param name="dirName"></param>
        /// <param name="pattern"></param>
        public static void DirectoryDeleteOnlyFiles(string dirName, string pattern = "*")
        {
            // A missing folder is ignored.
            if (!Directory.Exists(dirName))
            {
                return;
            }

            // Only files directly in this folder that match the pattern are deleted: subfolders
            // and their files are untouched. Read-only files are unlocked first, as in
            // DirectoryDelete.
            string[] fileNames = Directory.GetFiles(dirName, pattern);
            foreach (string fileName in fileNames)
            {
                FileAttributes fileAttributes = File.GetAttributes(fileName);

                // 删除只读属性
                if (((int)fileAttributes & (int)FileAttributes.ReadOnly) == (int)FileAttributes.ReadOnly)
                {
                    File.SetAttributes(fileName, fileAttributes ^ FileAttributes.ReadOnly);
                }

                File.Delete(fileName);
            }
        }

        /// <summary>
        /// 获取文件夹下的所有文件
        /// </summary>
        /// <param name="dirName"></param>
        /// <param name="pattern"></param>
        /// <param name="recursive"></param>
        /// <returns></returns>
        public static List<string> GetFilesInDirectory(string dirName, string pattern = "*", bool recursive = true)
        {
            // Missing paths and paths that name a file both log an error and return a new empty
            // list instead of throwing.
            if (!IsDirectory(dirName))
            {
                LogManager.LogError("GetFilesInDirectory path is not directory : ", dirName);
                return new List<string>();
            }

            return GetFilesInDirectory(new DirectoryInfo(dirName), pattern, recursive);
        }

        public static List<string> GetFilesInDirectories(string[] dirNames, string pattern = "*", bool recursive = true)
        {
            // A null or empty array returns an empty list without logging.
            if (dirNames == null || dirNames.Length == 0)
            {
                return new List<string>();
            }
            var dirs = new DirectoryInfo[dirNames.Length];
            for (int i = 0, count = dirNames.Length; i < count; i++)
            {
                // Validation is all-or-nothing. One entry that is not an existing folder logs an
                // error and discards every other entry, whereas the DirectoryInfo[] overload skips
                // bad entries and keeps going.
                if (!IsDirectory(dirNames[i]))
                {
                    LogManager.LogError("GetFilesInDirectory path is not directory : ", dirNames[i]);
                    return new List<string>();
                }
                dirs[i] = new DirectoryInfo(dirNames[i]);
            }

            return GetFilesInDirectories(dirs, pattern, recursive);
        }

        /// <summary>
        /// 获取文件夹下的所有文件
        /// </summary>
        /// <param name="directoryInfo"></param>
        /// <param name="pattern"></param>
        /// <param name="recursive"></param>
        /// <returns></returns>
        public static List<string> GetFilesInDirectory(DirectoryInfo directoryInfo, string pattern,
            bool recursive = true)
        {
            // The same check as the string overload, repeated because this overload is also
            // reached directly and through recursion.
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("GetFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return new List<string>();
            }

            List<string> filenames = new List<string>();
            // An empty list comes back early only when the folder is missing and the pattern is
            // blank; a blank pattern on an existing folder still goes to GetFiles.
            if (!directoryInfo.Exists && pattern.Trim() == string.Empty)
            {
                return filenames;
            }

            // GetFiles with a pattern searches only this folder; the recursion below adds the
            // subfolders. Results are full paths.
            try
            {
                FileInfo[] fileInfos = directoryInfo.GetFiles(pattern);
                foreach (var fileInfo in fileInfos)
                {
                    filenames.Add(fileInfo.FullName);
                }
            }
            catch (Exception e)
            {
                // If GetFiles throws, this folder contributes no files, but the subfolder walk
                // still runs.
                LogManager.LogException(e);
            }

            if (!recursive)
            {
                return filenames;
            }

            // GetDirectories is outside the try, so an exception here, such as access being
            // denied, propagates to the caller.
            DirectoryInfo[] directoryInfos = directoryInfo.GetDirectories();
            foreach (var dir in directoryInfos)
            {
                // The recursive call omits the flag and relies on its default of true, which
                // matches because this line runs only when recursive is true. A folder's own files
                // come before its subfolders' files, for example [a/1.txt, a/b/2.txt].
                filenames.AddRange(GetFilesInDirectory(dir, pattern));
            }

            return filenames;
        }

        /// <summary>
        /// 获取文件夹下符合筛选条件的文件  
        /// </summary>
        /// <param name="directoryInfos"></param>
        /// <param name="pattern"></param>
        /// <param name="recursive"></param>
        /// <returns></returns>
        public static List<string> GetFilesInDirectories(DirectoryInfo[] directoryInfos, string pattern,
            bool recursive = true)
        {
            // Folders are processed in array order and the results concatenated without removing
            // duplicates. Passing both a folder and one of its subfolders lists the subfolder's
            // files twice.
            List<string> filenames = new List<string>();
            foreach (var directoryInfo in directoryInfos)
            {
                // A bad entry is logged and skipped; the remaining folders are still listed.
                if (!IsDirectory(directoryInfo.FullName))
                {
                    LogManager.LogError("GetFilesInDirectory path is not directory : ", directoryInfo.FullName);
                    continue;
                }

                // Same early skip as the single-folder overload: a missing folder with a blank
                // pattern.
                if (!directoryInfo.Exists && pattern.Trim() == string.Empty)
                {
                    continue;
                }

                try
                {
                    FileInfo[] fileInfos = directoryInfo.GetFiles(pattern);
                    foreach (var fileInfo in fileInfos)
                    {
                        filenames.Add(fileInfo.FullName);
                    }
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }

                // With recursive false, only each folder's top-level matches are collected.
                if (!recursive)
                {
                    continue;
                }

                DirectoryInfo[] directories = directoryInfo.GetDirectories();
                foreach (var dir in directories)
                {
                    // Subfolders are walked by the single-folder overload, with the same order and
                    // error handling.
                    filenames.AddRange(GetFilesInDirectory(dir, pattern));
                }
            }

            return filenames;
        }

        /// <summary>
        /// 获取文件夹下的所有文件
        /// </summary>
        /// <param name="dirName"></param>
        /// <param name="patterns"></param>
        /// <param name="recursive"></param>
        /// <returns></returns>
        public static List<string> GetMultiFilesInDirectory(string dirName, string[] patterns, bool recursive = true)
        {
            // Missing paths and files log an error and return an empty list.
            if (!IsDirectory(dirName))
            {
                LogManager.LogError("GetMultiFilesInDirectory path is not directory : ", dirName);
                return new List<string>();
            }

            return GetMultiFilesInDirectory(new DirectoryInfo(dirName), patterns, recursive);
        }

        /// <summary>
        /// 获取文件夹下的所有文件
        /// </summary>
        /// <param name="directoryInfo"></param>
        /// <param name="patterns"></param>
        /// <param name="recursive"></param>
        /// <returns></returns>
        public static List<string> GetMultiFilesInDirectory(DirectoryInfo directoryInfo, string[] patterns,
            bool recursive = true)
        {
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("GetMultiFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return new List<string>();
            }

            List<string> filenames = new List<string>();
            // Each pattern triggers a full walk of the tree, and nothing removes duplicates: with
            // patterns {"*.png", "*"}, a.png appears twice.
            foreach (var pattern in patterns)
            {
                filenames.AddRange(GetFilesInDirectory(directoryInfo, pattern, recursive));
            }

            return filenames;
        }

        /// <summary>
        /// 删除文件夹下所有文件
        /// </summary>
        /// <param name="dirName"></param>
        /// <param name="pattern"></param>
        /// <param name="recursive"></param>
        public static void DeleteFilesInDirectory(string dirName, string pattern, bool recursive = true)
        {
            // Missing paths and files log an error and delete nothing.
            if (!IsDirectory(dirName))
            {
                LogManager.LogError("DeleteFilesInDirectory path is not directory : ", dirName);
                return;
            }

            DeleteFilesInDirectory(new DirectoryInfo(dirName), pattern, recursive);
        }

        /// <summary>
        /// 删除文件夹下所有文件
        /// </summary>
        /// <param name="directoryInfo"></param>
        /// <param name="pattern"></param>
        /// <param name="isRecursion"></param>
        public static void DeleteFilesInDirectory(DirectoryInfo directoryInfo, string pattern,
            bool isRecursion = true)
        {
            if (!IsDirectory(directoryInfo.FullName))
            {
                LogManager.LogError("DeleteFilesInDirectory path is not directory : ", directoryInfo.FullName);
                return;
            }

            // Unlike the listing methods, this uses ||: a missing folder or a blank pattern both
            // mean nothing is deleted, so a blank pattern never expands to every file.
            if (!directoryInfo.Exists || pattern.Trim() == string.Empty)
            {
                return;
            }

            try
            {
                FileInfo[] fileInfos = directoryInfo.GetFiles(pattern);
                foreach (FileInfo fileInfo in fileInfos)
                {
                    // Only files are deleted; folders remain, even when they end up empty. Unlike
                    // DirectoryDelete, the ReadOnly attribute is not cleared first. If any
                    // exception occurs, the remaining files in this folder are skipped and the
                    // error is logged.
                    fileInfo.Delete();
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            if (!isRecursion)
            {
                return;
            }

            // GetDirectories is outside the try, so a failure here propagates. Each subfolder is
            // processed with the same pattern and the default isRecursion of true.
            DirectoryInfo[] dirs = directoryInfo.GetDirectories();
            foreach (var dir in dirs)
            {
                DeleteFilesInDirectory(dir, pattern);
            }
        }

        /// <summary>
        /// 检测路径是否是一个目录
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsDirectory(string path)
        {
            // Directory.Exists is false for missing paths, for files, and for null or empty input,
            // so those cases return false before File.GetAttributes could throw. The attribute
            // check then confirms the Directory flag.
            return Directory.Exists(path) &&
                   (File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory;
        }

        /// <summary>
        /// 是否是空的目录
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsEmptyDirectory(string path)
        {
            // Anything that is not an existing folder, including a regular file, counts as empty.
            if (!IsDirectory(path))
            {
                return true;
            }

            // Counts every file in the whole tree, so a folder containing only empty subfolders is
            // still reported as empty.
            return GetFilesInDirectory(path).Count <= 0;
        }

        /// <summary>
        /// 格式化获取两个路径的相对路径
        /// </summary>
        /// <param name="fromPath"></param>
        /// <param name="toPath"></param>
        /// <returns></returns>
        public static string MakeRelativePath(string fromPath, string toPath)
        {
            // Null or empty on either side returns an empty string rather than throwing.
            if (string.IsNullOrEmpty(fromPath) || string.IsNullOrEmpty(toPath))
            {
                return string.Empty;
            }

            // GetFullPath resolves relative input against the current working directory and
            // collapses "." and ".." segments before any comparison.
            string fromDir = Path.GetFullPath(fromPath);
            if (!IsDirectory(fromDir))
            {
                // A file or a missing path is replaced by its containing folder, so fromPath may
                // name a file: "/p/a/x.txt" starts from "/p/a".
                fromDir = Path.GetDirectoryName(fromDir);
            }

            string toDir = Path.GetFullPath(toPath);
            if (!IsDirectory(toDir))
            {
                toDir = Path.GetDirectoryName(toDir);
            }

            // GetDirectoryName returns null for a root path, so a root file location yields an
            // empty result.
            if (fromDir == null || toDir == null)
            {
                return String.Empty;
            }

            string relativePath;
            // When both sides resolve to the same folder, only the target's file name is returned:
            // from "/p/a" to "/p/a/x.txt" gives "x.txt".
            if (new Uri(fromDir) == new Uri(toDir))
            {
                relativePath = Path.GetFileName(toPath);
            }
            else
            {
                // Appending "/." makes the file URI normalize to a trailing slash. MakeRelativeUri
                // then treats fromDir as a folder instead of a file, whose last segment would
                // otherwise be dropped and leave the result one level off.
                fromDir = CombinePath(fromDir, ".");
                Uri fromUri = new Uri(fromDir);
                Uri toUri = new Uri(toDir);
                // MakeRelativeUri escapes characters such as spaces as %20; UnescapeDataString
                // turns them back. From "/data/Assets/Resources" to
                // "/data/Assets/Resources/Prefabs/UIs" this yields "Prefabs/UIs".
                relativePath = Uri.UnescapeDataString(fromUri.MakeRelativeUri(toUri).ToString());

                // 把'/'换成平台对应的路径分割符
                relativePath = relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                // On Unix both separator characters are '/', so the Replace above does nothing
                // there. On Windows a folder target keeps the backslashes, while the CombinePath
                // on the next line turns them back into '/' for file targets.
                if (!IsDirectory(toPath))
                {
                    // The file name dropped when toDir was taken is added back: "Prefabs/UIs" plus
                    // "Login.prefab" gives "Prefabs/UIs/Login.prefab".
                    relativePath = CombinePath(relativePath, Path.GetFileName(toPath));
                }
            }

            return relativePath;
        }

        /// <summary>
        /// 路径工具
        /// </summary>
        /// <param name="paths"></param>
        /// <returns></returns>
        public static string CombinePath(params string[] paths)
        {
            // A call with no arguments passes an empty params array, logs an error and returns an
            // empty string. A null element among the parts throws a NullReferenceException at
            // Replace.
            if (paths.Length == 0)
            {
                LogManager.LogError("CombinePath paths is empty");
                return string.Empty;
            }

            // The first part only has its backslashes converted and a trailing slash ensured:
            // CombinePath("a") gives "a/". An empty first part becomes "/", so CombinePath("",
            // "x") gives "/x".
            string firstPath = paths[0].Replace("\\", "/");
            StringBuilder path = new StringBuilder();
            string lastChar = "/";
            if (!firstPath.EndsWith(lastChar))
            {
                firstPath += lastChar;
            }

            path.Append(firstPath);
            for (int i = 1; i < paths.Length; i++)
            {
                string toPath = paths[i].Replace("\\", "/");
                // Only one leading slash is removed, so "//x" still adds "/x" and leaves a double
                // slash.
                if (toPath.StartsWith("/"))
                {
                    toPath = toPath.Substring(1);
                }

                // Middle parts are made to end in exactly the slash they already have or one
                // added. The last part keeps its own ending: CombinePath("a", "b/") gives "a/b/".
                // An empty middle part becomes "/", so CombinePath("a", "", "b") gives "a//b".
                if (i != paths.Length - 1)
                {
                    if (toPath.EndsWith("/"))
                    {
                        toPath = toPath.Substring(0, toPath.Length - 1) + lastChar;
                    }
                    else
                    {
                        toPath += lastChar;
                    }
                }

                path.Append(toPath);
            }

            // For CombinePath("C:\\game", "\\Bytes\\", "x.bytes"), the parts become "C:/game/",
            // "Bytes/" and "x.bytes", giving "C:/game/Bytes/x.bytes". ".." and "." segments are
            // kept literally.
            return path.ToString();
        }

        /// <summary>
        /// 获取不带扩展名的路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetPathWithoutExtension(string path)
        {
            // Null and empty are returned unchanged.
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            // The last dot is searched across the whole path, folder names included: "v1.2/readme"
            // gives "v1", and ".gitignore" gives an empty string.
            int lastIndexOfDot = path.LastIndexOf('.');
            if (lastIndexOfDot < 0 || lastIndexOfDot >= path.Length)
            {
                // 不包括 . 直接返回
                return path;
            }

            // "Prefabs/UIs/Login.prefab" becomes "Prefabs/UIs/Login"; only the last extension is
            // removed, so "a.tar.gz" gives "a.tar".
            return path.Substring(0, lastIndexOfDot);
        }

        /// <summary>
        /// 获取不带.的文件扩展名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetExtensionWithoutPoint(string name)
        {
            // Path.GetExtension keeps only the last extension and returns null for null input:
            // "a.tar.gz" gives "gz", "folder/name" gives an empty string, and null gives null.
            string ext = Path.GetExtension(name);
            if (string.IsNullOrEmpty(ext))
            {
                return ext;
            }

            if (ext[0] != '.')
            {
                return ext;
            }

            return ext.Substring(1);
        }

        /// <summary>
        /// 获取带.的文件扩展名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetExtensionWithPoint(string name)
        {
            // Null and empty are returned unchanged.
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            // Path.GetExtension already includes the dot, so "a.txt" gives ".txt" and a name
            // without an extension gives an empty string.
            string ext = Path.GetExtension(name);
            if (!string.IsNullOrEmpty(ext) && !ext.StartsWith("."))
            {
                return StringUtils.LinkText(".", ext);
            }

            return ext;
        }

        /// <summary>
        /// 把路径转换为一个符合文件命名规则的字符串，主要是把"/"替换为"_"
        /// </summary>
        /// <param name="pathString"></param>
        /// <returns></returns>
        public static string PathToNameString(string pathString)
        {
            // Trimming happens after the separators are replaced, and lower-casing uses the
            // current culture: "Assets\\UI/Main.prefab " becomes "assets_ui_main.prefab".
            return pathString.Replace("/", "_").Replace("\\", "_").Trim().ToLower();
        }

        /// <summary>
        /// 删除Unity目录下的文件，自动删除对应的meta文件
        /// </summary>
        /// <param name="path"></param>
        public static void DeleteUnityDirectory(string path)
        {
            // The folder is removed first; if DirectoryDelete throws, the meta file is left alone.
            DirectoryDelete(path);
            // ChangeExtension turns "Assets/Art/Old" into "Assets/Art/Old.meta", the sibling meta
            // file beside the folder.
            FileUtils.FileDelete(Path.ChangeExtension(path, "meta"));
        }

        /// <summary>
        /// 获取子目录
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static DirectoryInfo[] GetChildDirectorys(string path)
        {
            // Returns only immediate subfolders. DirectoryInfo.GetDirectories throws
            // DirectoryNotFoundException for a missing path, unlike the listing helpers above,
            // which log and return empty.
            return new DirectoryInfo(path).GetDirectories();
        }

        #endregion

        public static void SetServerList(string serverList)
        {
            // Only ServerListFilePath is rebuilt; for "serverlist_test.json" it becomes
            // ArchivePath + "/serverlist_test.json". No lock guards the two writes, and a null
            // argument is stored before CombinePath throws on it, leaving the name and path out of
            // step.
            ServerListFileName = serverList;
            ServerListFilePath = CombinePath(ArchivePath, ServerListFileName);
        }
    }
}
