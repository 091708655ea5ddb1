using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK.UI;
using strange.extensions.signal.api;

namespace com.bribevex.Context.UI
{
	public class SceneBackgroundElementView : AutoInjectUI
	{
		[AutoUIInject] public Image BackgroundLeft;
		[AutoUIInject] public Image BackgroundRight;

		public void SetBackground(SpriteId spriteId)
		{
			var isLeftEnum = spriteId;
			var isRightEnum = spriteId + 1;
			if(TypeUtils.IsEnumDefined(isLeftEnum))
				SDK.RSpriteLoader.SetSprite(BackgroundLeft, isLeftEnum);
			if(TypeUtils.IsEnumDefined(isRightEnum))
				SDK.RSpriteLoader.SetSprite(BackgroundRight, isRightEnum);
		}
	}
}
