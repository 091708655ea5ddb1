// Stand-in for InjectFix's runtime, IFix.Core (InjectFix is not available here): the IDTag attribute,
// and a plain patch loader, since no patch file ships and there is no IL interpreter to run one.
using System;
using System.IO;
using UnityEngine;

namespace IFix.Core
{
    [AttributeUsage(AttributeTargets.Method)]
    public class IDTagAttribute : Attribute
    {
        public IDTagAttribute(int id)
        {
            ID = id;
        }

        public int ID { get; }
    }

    public static class PatchManager
    {
        public static void Load(Stream stream)
        {
            Debug.LogWarning("IFix: the patch was not applied, there is no interpreter here");
        }
    }
}
