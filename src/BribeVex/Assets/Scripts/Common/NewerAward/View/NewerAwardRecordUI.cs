/*
 * Defines the award record popup as a mediator and view pair. On register, the mediator binds the
 * view's click signal and maps the Quit button to a close sound plus CloseUISignal; on remove it
 * undoes both. After showing, the view loads the record element prefab through a callback. There
 * it either shows the no-record object or adds one RecordElementView per entry in
 * serverActivityData.awardRecords, and then it starts the panel tween.
 */
using com.bribevex.Activity;
using com.bribevex.Common;
using com.bribevex.Context.Game.Activity;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Activity
{
    public class NewerAwardRecordUIMediator : ActivityBaseUIMediator
    {
        [Inject]
        public NewerAwardRecordUIView View { get; set; }

        public override void OnRegister()
        {
            View.OnClickSignal.AddListener(OnClick);
            // The action map is built before base.OnRegister, and OnRemove clears it only after
            // base.OnRemove.
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, Action>
            {
                { View.Quit, () => {ManagerMediator.AudioManager.PlayAudio(AudioId.Close); UISignalManager.CloseUISignal.Dispatch(View.UIName); } },
            };

            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            ViewEventTriggerActions = null;
        }
    }

    public class NewerAwardRecordUIView : ActivityBaseUIView
    {
        [AutoUIInject("Panel")]
        public Transform Panel;
        [AutoUIInject("Panel/Clsoe")]
        public EventTriggerListener Quit;
        [AutoUIInject("Panel/No")]
        public GameObject NoRecord;
        [AutoUIInject("Panel/ScrollView")]
        public GameObject RecordsScrollView;
        [AutoUIInject("Panel/ScrollView/Viewport/Content")]
        public Transform RecordContent;

        protected override void InitAfterShow()
        {
            base.InitAfterShow();
            GenerateRecordView();
            Panel.GetComponent<Tween>().PerformActing();
        }

        private void LoadRecordList()
        {
        }

        private void GenerateRecordView()
        {
            // Filled only inside the load callback, which receives the loaded object.
            GameObject targetObject = null;

            RInstancePrefabLoader.Load(ActivityModel.NewComerAwardRecordElementViewResourcesPath,
                                           true,
                                           null,
                                           (isOK, resultObject) =>
                                           {
                                               if (isOK)
                                               {
                                                   targetObject = (resultObject) as GameObject;

                                                   // With no records, the placeholder is shown and the
                                                   // scroll view hidden, though the prefab has already
                                                   // been loaded.
                                                   if (Singleton<ActivityModel>.Instance.serverActivityData.awardRecords.Count == 0)
                                                   {
                                                       GameObjectHelper.SetActiveSilent(NoRecord, true);
                                                       GameObjectHelper.SetActiveSilent(RecordsScrollView, false);
                                                       return;
                                                   }
                                                   GameObjectHelper.SetActiveSilent(NoRecord, false);
                                                   GameObjectHelper.SetActiveSilent(RecordsScrollView, true);
                                                   foreach (var awardRecord in Singleton<ActivityModel>.Instance.serverActivityData.awardRecords)
                                                   {
                                                       // Each record gets its own prefab instance under
                                                       // RecordContent, initialized with this view and that
                                                       // record.
                                                       AutoInjectUI.TouchAutoInjectUI<RecordElementView>(GameObjectHelper.Instantiate(targetObject, RecordContent)).Initialize(this, awardRecord);
                                                   }
                                               }
                                           }, false);
        }
    }
}
