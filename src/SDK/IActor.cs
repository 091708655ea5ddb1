/*
 * A mutable record of one actor, made of get/set properties and no methods. It holds the model id
 * and template, how the prefab is loaded and pooled, whether it has been instantiated, its spawn
 * position, rotation and scale, its movement helpers and speed, shadow loaders and renderers,
 * attached effects and alpha mode.
 */
using com.bribevex.Common;
using UnityEngine;
using System.Collections.Generic;

namespace com.bribevex.SDK
{
    public interface IActor
    {
        int ModelId { get; set; }
        TableTemplateModel ModelTemplate { get; set; }
        string PrefabResourcePath { get; set; }
        PrefabPool PrefabPool { get; set; }
        /// <summary>
        /// Kept as its own flag alongside Transform, so the instantiation state can be read without
        /// inspecting Transform.
        /// </summary>
        bool IsInstantiated { get; set; }
        Transform Transform { get; set; }
        Vector3 BornPosition { get; set; }
        Quaternion BornRotation { get; set; }
        Vector3 BornScale { get; set; }
        RotateInfo TransformRotateInfo { get; set; }
        ModelHelper ModelHelper { get; set; }
        Curvy.SplineWalker SplineWalker { get; set; }

        // 基座阴影
        RInstancePrefabLoader BaseShadowLoader { get; set; }
        MeshRenderer BaseShadowRenderer { get; set; }
        // 炮塔阴影
        RInstancePrefabLoader TurretShadowLoader { get; set; }
        MeshRenderer TurretShadowRenderer { get; set; }

        /// <summary>
        /// Effects are tracked two ways: as plain GameObjects in this list, and in the next
        /// dictionary keyed by an int effect id.
        /// </summary>
        List<GameObject> Effects { get; set; }
        Dictionary<int, EffectSegment> EffectsWithId { get; set; }

        // 移动透明
        ModelAlphaRender.AlphaType AlphaType { get; set; }

        float Speed { get; set; }
    }
}
