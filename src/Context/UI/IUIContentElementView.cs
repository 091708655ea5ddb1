/*
 * A content list reports its element prefab path and count, initializes each instance by data
 * index, and yields an enumerator to wait on.
 */
using System.Collections;
using UnityEngine;

namespace com.bribevex.Context.UI
{
    public interface IUIContentElementView
    {
        string GetElementPrefabResourcePath();

        int ElementCount();

        void OnInitializeElement(GameObject go, int dataIndex);

        IEnumerator WaitForFinishInitializeElementAsync();
    }
}
