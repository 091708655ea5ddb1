/*
 * Keeps a tree of red-dot flags keyed by integer id, where each node stores its parent id
 * (LastId), its child ids (NodeIdList) and whether it is shown. InitRedPoint builds the tree and
 * must run for an id before SetRedPoint can change it. Showing a node marks every ancestor shown.
 * Hiding a node makes each ancestor recompute its flag from its leaf descendants. The upward walk
 * stops at a parent id of zero or less.
 */
using System;
using com.bribevex.Common;
using System.Collections.Generic;

namespace com.bribevex.Context.UI
{
    public class UIRedPointManager : Singleton<UIRedPointManager>
    {
        /// <summary>
        /// Only store of nodes; parent and child links are plain ids looked up here, so a link to
        /// an unregistered id is skipped or logged rather than followed.
        /// </summary>
        private  readonly Dictionary<int, RedPoint> RedPointsDictionary = new Dictionary<int, RedPoint>();
        
      
        /// <summary>
        /// Tree node: LastId &lt;= 0 marks a root, and an empty NodeIdList marks a leaf whose
        /// IsShow is the only source of truth.
        /// </summary>
        private class RedPoint
        {
            public int LastId;
            public int SelfId;
            public bool IsShow;
            public List<int> NodeIdList;
            
        }

        public void SetRedPoint(RedPointNameDefine.RedPointNameType id, bool show)
        {
            SetRedPoint((int)id,show);
        }
        
        public void SetRedPoint(int id, bool show)
        {
            RedPointsDictionary.TryGetValue(id,out RedPoint point);
            if (point!=null)
            {
                // Returning on an unchanged state avoids walking the ancestors again for a
                // repeated call.
                if(point.IsShow == show)
                    return;
                point.IsShow = show;
                if (show==true)
                {
                    SetRedPointShow(point.SelfId);
                }
                else
                {
                    // Hiding starts the recompute at the parent, since this node's own flag was
                    // just set; each ancestor then stays shown only if another leaf below it is
                    // still shown.
                    SetRedPointFalse(point.LastId);
                }
            }
            else
            {
                LogManager.LogError("找不到红点Id = "+id);
            }
        }
        /// <summary>
        /// Descends only through shown nodes: a node already hidden ends its branch, so shown
        /// leaves beneath it keep their flag. Each child's recursion recomputes this node from its
        /// children, and the final call recomputes the ancestors. An unknown id does nothing.
        /// </summary>
        public void SetAllRedPointFalseFromSelfId(int id)
        {
            RedPointsDictionary.TryGetValue(id,out  RedPoint point);
            if (point!=null)
            {
                if (!point.IsShow)
                {
                    return;
                }
                point.IsShow = false;

                for (int i = 0; i <point.NodeIdList.Count; i++)
                {
                    SetAllRedPointFalseFromSelfId(point.NodeIdList[i]);
                }
                SetRedPointFalse(point.LastId);
            }
        }

        /// <summary>
        /// May be called repeatedly for one id to add children: the first call sets the parent from
        /// lastNode, later calls ignore lastNode. A nodeId of zero or less adds no child, and
        /// duplicates are skipped. Example: (10, 11, 0) then (10, 12, 0) gives root 10 with
        /// children [11, 12]. The child must be registered with its own call to get its parent
        /// link.
        /// </summary>
        public void InitRedPoint(int id, int nodeId,int lastNode)
        {

            RedPointsDictionary.TryGetValue(id, out var redPoint);
            if (redPoint!=null)
            {
                if (nodeId>0 && !redPoint.NodeIdList.Contains(nodeId))
                {
                    redPoint.NodeIdList.Add(nodeId);
                }
            }
            else
            {
                var tmpRedPoint = new RedPoint()
                {
                    LastId = lastNode,
                    SelfId = id,
                    IsShow = false,
                    NodeIdList = new List<int>()
                };
                if (nodeId>0)
                {
                    tmpRedPoint.NodeIdList.Add(nodeId);
                }
                RedPointsDictionary.Add(id,tmpRedPoint);
            }
        }

        /// <summary>
        /// Resets every flag but keeps the tree, so InitRedPoint need not run again.
        /// </summary>
        public void Clear()
        {
            foreach (var info in RedPointsDictionary)
            {
                info.Value.IsShow = false;
            }
        }
    


        /// <summary>
        /// Sets the flag on this node and each ancestor up to a root; an unknown id on the way logs
        /// an error and stops the walk.
        /// </summary>
        private void SetRedPointShow(int selfId)
        {
            RedPointsDictionary.TryGetValue(selfId,out RedPoint point);
            if (point!=null)
            {
                point.IsShow = true;
                if (point.LastId>0)
                {
                    SetRedPointShow(point.LastId);
                }
            }
            else
            {
                LogManager.LogError("找不到红点Id = "+selfId); 
            }
        }
        
        private void SetRedPointFalse(int  selfId)
        {
             RedPointsDictionary.TryGetValue(selfId,out RedPoint point);
            if (point!=null)
            {
                // A node with children takes its derived state rather than keeping its old flag.
                point.IsShow = GetRedPointStateById(point.SelfId);

                if (point.LastId>0)
                {
                    SetRedPointFalse(point.LastId);
                }
            }
        }

        /// <summary>
        /// A leaf returns its own flag, while a node with children ignores its own flag and returns
        /// true if any child subtree holds a shown leaf. Example: children 11 shown and 12 hidden
        /// gives true. An unknown id gives false.
        /// </summary>
        private bool GetRedPointStateById(int id)
        {
            RedPointsDictionary.TryGetValue(id, out var point);
            if (point!=null)
            {
                if (point.NodeIdList.Count>0)
                {
                    
                    for (int i = 0; i < point.NodeIdList.Count; i++)
                    {
                        if (GetRedPointStateById(point.NodeIdList[i])==true)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return point.IsShow;
                }

            }
            return false;
        }
        
        public bool GetShowOrHideRedPointByRedId(RedPointNameDefine.RedPointNameType selfId)
        {

            return GetShowOrHideRedPointByRedId((int)selfId);
        }

        /// <summary>
        /// Returns the stored flag without recomputing it from the children.
        /// </summary>
        public bool GetShowOrHideRedPointByRedId(int selfId)
        {
            RedPointsDictionary.TryGetValue(selfId, out var point);
            if (point==null)
            {
                LogManager.LogError("找不到红点Id = "+selfId); 
                return false;
            }
            return point.IsShow;

        }

        /// <summary>
        /// Walks the whole subtree and logs every shown id as an error, so it reports state rather
        /// than changing it.
        /// </summary>
        public void CheckRedPointIsTrueId(int selfId)
        {
            RedPointsDictionary.TryGetValue(selfId, out var point);
            if (point==null)
            {
                LogManager.LogError("找不到红点Id = "+selfId); 
                return ;
            }

            if (point.IsShow==true)
            {
                LogManager.LogError("显示true的Id = " + selfId);
            }

            for (int i = 0; i < point.NodeIdList.Count; i++)
            {
                CheckRedPointIsTrueId(point.NodeIdList[i]);
            }
        }


    }
}
