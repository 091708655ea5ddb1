/*
 * Renders one newcomer award row inside NewerAwardUIView. Initialize fills the name, price,
 * description and icon from the award data and subscribes to the parent's RefreshCountDownTime
 * event, which OnDestroy undoes. It also picks the claim button behavior from completedTimes
 * against TargetValue. For an incomplete type 1 award, a click plays a video; on success it sends
 * a draw message, and in that message's callback it raises completedTimes, relabels the button and
 * counts the watched ad.
 */
using com.bribevex.Common;
using com.bribevex.ChannelSDK;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Activity {
	public class AwardElementView : AutoInjectUI {
		[AutoUIInject("Title/BenLun")]
		public Transform nowTurnTitle;
		[AutoUIInject("Title/BenLun/Time")]
		public LinkImageText countDownTimerOpen;
		[AutoUIInject("ClaimBtn")]
		public EventTriggerListener claimBtn;
		[AutoUIInject("ClaimBtn/Text")]
		public LinkImageText claimBtnText;
		[AutoUIInject("Title/XiaYiLun")]
		public Transform nextTurnTitle;
		[AutoUIInject("UnopenBtn")]
		public EventTriggerListener unopenBtn;
		[AutoUIInject("UnopenBtn/Text")]
		public LinkImageText countDownTimerUnopen;
		[AutoUIInject("Tip")]
		public LinkImageText tipText;
		[AutoUIInject("Name")]
		public LinkImageText awardName;
		[AutoUIInject("Price")]
		public LinkImageText priceText;
		[AutoUIInject("Icon")]
		public Image iconImage;

		private NewerAwardUIView parentView;
		private NewerAwardWrap baseData;

		private bool isThisRound;

		public void Initialize(NewerAwardUIView parentView, NewerAwardWrap baseData) {
			this.parentView = parentView;
			this.baseData = baseData;

			isThisRound = parentView.thisRound == baseData.newerAward.Group;
			awardName.text = baseData.newerAward.Name;
			priceText.text = baseData.newerAward.Price.ToString();
			// Discription is used as a format string, with TargetValue filling {0}.
			tipText.text = string.Format(baseData.newerAward.Discription, baseData.newerAward.TargetValue);
			RSpriteLoader.SetSprite(iconImage, baseData.newerAward.IconName);

			parentView.RefreshCountDownTime += UpdateCountDownTimer;

			GameObjectHelper.SetActiveSilent(nowTurnTitle.gameObject, true);
			GameObjectHelper.SetActiveSilent(claimBtn.gameObject, true);

			// A completed award gets a button that only plays the click sound and shows the
			// participate label.
			if (IsCompleted()) {
				claimBtn.OnClickDelegate = (go, data) => ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
				claimBtnText.text = ManagerMediator.TextDict.GetString(TextDictType.ParticipateButton);
			}
			else {
				claimBtnText.text = GetButtonDisplayString(baseData.newerAward.CompleteType);
				claimBtn.OnClickDelegate = (go, data) => OnClaimClick();
			}

		}

		/// <summary>
		/// Get button display string from complete type.
		/// </summary>
		private string GetButtonDisplayString(int type) {
			// Once the target is met, the participate label is returned for every type.
			if (baseData.completedTimes >= baseData.newerAward.TargetValue) {
				return ManagerMediator.TextDict.GetString(TextDictType.ParticipateButton);
			}

			// Complete Type 1 : Watch one video award.
			if (type == 1) {
				// The localized template receives the completed count and the target; for example,
				// 1 and 3 fill {0} and {1}.
				return string.Format(ManagerMediator.TextDict.GetString(TextDictType.WatchVideoNumberButton),
					baseData.completedTimes
					, baseData.newerAward.TargetValue);
			}
			// Complete Type 2 : Share one award.
			else if (type == 2) {
				return string.Format(ManagerMediator.TextDict.GetString(TextDictType.ShareNumberButton)
					, baseData.completedTimes
					, baseData.newerAward.TargetValue);
			}
			else return "Error type!";
		}

		/// <summary>
		/// Determine completion with completeTimes to make sure this award claimed.
		/// </summary>
		private bool IsCompleted() {
			return baseData.completedTimes >= baseData.newerAward.TargetValue;
		}

		private void RefreshButtonDisplayText() {
			claimBtnText.text = GetButtonDisplayString(baseData.newerAward.CompleteType);
		}

		/// <summary>
		/// Update time got by UI triggering.
		/// </summary>
		private void UpdateCountDownTimer() {
			// The parent's isTodayTurn decides whether this round's or the next round's countdown
			// string is shown.
			if (parentView.isTodayTurn) {
				countDownTimerOpen.text = parentView.thisRoundCountDownString + "后开奖";
			}
			else {
				countDownTimerOpen.text = parentView.nextRoundCountDownString + "后开奖";
			}
		}

		private void OnClaimClick() {
			ManagerMediator.AudioManager.PlayAudio(AudioId.Button);

			if (IsCompleted()) {
				Singleton<Context.UI.UISignalManager>.Instance.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.ParticipateButton));
				return;
			}

			switch (baseData.newerAward.CompleteType) {
				// 1. Free Video
				case 1:
					// Only complete type 1 is handled; a failed video calls DoTaskResult(false),
					// which does nothing.
					IdiomSDKManager.ShowVideo(() => DoTaskResult(true, 1), () => DoTaskResult(false, 1),
						"rewardSuccess", "xinRenFuLi");
					break;
			}
		}

		private void DoTaskResult(bool isSuccess, int completeType) {
			if (isSuccess) {
				// completedTimes changes only inside the message callback, so the local count
				// moves after the draw message reports back.
				MessageManager.Instance.SendNewerAwardDrawMsg(baseData.awardID, () => {
					// The click delegate is not replaced here, but OnClaimClick checks IsCompleted
					// again, so further clicks stop at the prompt once the target is met.
					baseData.completedTimes++;
					RefreshButtonDisplayText();

					switch (completeType) {
						case 1:
							Singleton<ActivityModel>.Instance.gameDetailData.TotalAdsWatched++;
							break;
						default:
							break;
					}
				});
			}
		}

		private void OnUnOpenClick() {
			ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
		}

		/// <summary>
		/// Detaches from the parent's event so it no longer calls into this destroyed row.
		/// </summary>
		void OnDestroy() {
			parentView.RefreshCountDownTime -= UpdateCountDownTimer;
		}
	}
}
