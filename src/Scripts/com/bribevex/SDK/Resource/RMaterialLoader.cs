/*
 * Loads a Material through the shared single-asset loader, with Load returning RMaterialLoader.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    public class RMaterialLoader : RSimpleResourceLoader<RMaterialLoader, Material>
    {
    }
}
