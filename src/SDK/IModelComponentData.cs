/*
 * Holds the cached parts of a loaded model: colliders, rigidbodies, animation, base and track
 * renderers, a named point dictionary, and lists of gas-vent and bullet-born point transforms.
 */
using com.bribevex.Common;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    public interface IModelComponentData
    {
        List<BoxCollider> Colliders { get; set; }
        List<Rigidbody> Rigidbodys { get; set; }
        UDFAnimation UdfAnimation { get; set; }

        List<SkinnedMeshRenderer> BaseRenderers { get; set; }

        SkinnedMeshRenderer TrackRenderer { get; set; }

        TransformPointDataSerializableDictionary ModelPointDict { get; set; }

        List<Transform> GasVentModelPoints { get; set; }

        List<Transform> BulletBornModelPoints { get; set; }
    }
}
