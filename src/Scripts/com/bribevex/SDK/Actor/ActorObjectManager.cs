/*
 * Entry points for 3D actors in UI; creation always logs an error and returns null, so callers
 * must handle a null controller.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 3D角色管理：本游戏的model表里没有3D角色，创建时报错并返回空
    /// </summary>
    public class ActorObjectManager
    {
        public IUI3DActorController CreateUI3DActor(int modelId, Camera camera, TransformHelper.TransformData transformData)
        {
            // The model id's decimal text is used as the resource path.
            return CreateUI3DActor(modelId.ToString(), camera, transformData);
        }

        public IUI3DActorController CreateUI3DActor(string prefabResourcePath, Camera camera, TransformHelper.TransformData transformData)
        {
            LogManager.LogError("no 3D actor ", prefabResourcePath);
            return null;
        }

        public void DestroyObjectImmediately(IActorController actorController)
        {
            // Hides the actor instead of destroying it; null is ignored.
            actorController?.Show(false);
        }
    }
}
