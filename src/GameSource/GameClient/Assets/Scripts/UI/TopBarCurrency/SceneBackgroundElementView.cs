/*
 * Fills a two-part scene background, with the given sprite on the left and the sprite whose
 * SpriteId follows it on the right.
 */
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
			// The right half uses the next enum value, so value n uses n + 1. Each half is set
			// only when its value is a defined SpriteId, and an undefined value leaves that image
			// unchanged.
			var rightSpriteId = spriteId + 1;
			if(TypeUtils.IsEnumDefined(spriteId))
				SDK.RSpriteLoader.SetSprite(BackgroundLeft, spriteId);
			if(TypeUtils.IsEnumDefined(rightSpriteId))
				SDK.RSpriteLoader.SetSprite(BackgroundRight, rightSpriteId);
		}
	}
}
