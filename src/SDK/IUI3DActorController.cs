using UnityEngine;

namespace com.bribevex.SDK
{
    // 专门用于在 UI 上显示的 Actor
    public interface IUI3DActorController : IActorController
    {
        Transform Transform { get; }    // 替代 IActorController 的 GameObject

        // Camera, RenderTexture.
        Camera Camera { get; }
        /// <summary>
        /// Paired with Camera so the actor can be drawn into a texture and shown in UI.
        /// </summary>
        RenderTexture RenderTexture { get; }
        TransformHelper.TransformData TransformData { get; }

        Transform UIFloor { get; set; }
    }
}
