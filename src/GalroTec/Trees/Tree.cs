/*
 * Tree of TreeNode objects addressed by paths of node names. Each public method maps the names to
 * integer ids through a NameAndIdMap, then asks the root to find, test or add the node at that id
 * path. AddNode requires the path to be absent, and GetNode requires it to be present.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroTec.Trees
{
    [Serializable]
    public class Tree<T> where T : class
    {
        /// <summary>
        /// Created before the root so that the root can be built with it.
        /// </summary>
        protected readonly NameAndIdMap _nodeNameMap;
        private readonly TreeNode<T> _root;

        public TreeNode<T> Root
        {
            get { return _root; }
        }

        public Tree()
        {
            _nodeNameMap = new NameAndIdMap();
            _root = new TreeNode<T>(_nodeNameMap, null, -1);
        }

        public List<string> NodeNameList
        {
            get
            {
                List<string> result = _nodeNameMap.AllNames;
                return result;
            }
        }

        public List<TreeNode<T>> GetAllLeafNodes()
        {
            List<TreeNode<T>> result = _root.GetAllLeafNodes();
            return result;
        }

        /// <summary>
        /// The containment check walks the path once, and GetSubNode walks it again.
        /// </summary>
        protected TreeNode<T> GetNode(List<int> nodeIdPath)
        {
            GoodValue.Assert(ContainsNode(nodeIdPath));
            TreeNode<T> result = _root.GetSubNode(nodeIdPath);
            return result;
        }

        public virtual TreeNode<T> GetNode(string[] nodeNamePath)
        {
            GoodValue.Assert(nodeNamePath != null);
            List<int> nodeNameIdPath = GetNameIdPath(nodeNamePath);
            TreeNode<T> result = GetNode(nodeNameIdPath);
            return result;
        }

        protected void AddNode(List<int> nodeIdPath, T memoObject)
        {
            GoodValue.Assert(!ContainsNode(nodeIdPath));
            _root.AddSubNode(nodeIdPath, memoObject);
        }

        public virtual void AddNode(string[] nodeNamePath, T memoObject)
        {
            GoodValue.Assert(nodeNamePath != null);
            List<int> nodePath = GetNameIdPath(nodeNamePath);
            AddNode(nodePath, memoObject);
        }

        protected bool ContainsNode(List<int> nodeIdPath)
        {
            bool result = _root.ContainsSubNode(nodeIdPath);
            return result;
        }

        public virtual bool ContainsNode(string[] nodeNamePath)
        {
            GoodValue.Assert(nodeNamePath != null);
            List<int> nodeNameIdPath = GetNameIdPath(nodeNamePath);
            bool result = ContainsNode(nodeNameIdPath);
            return result;
        }

        /// <summary>
        /// Unknown names are registered as a side effect, so even ContainsNode and GetNode grow the
        /// name map. A name may appear only once in a path, so "a", "b", "a" fails the assert.
        /// </summary>
        private List<int> GetNameIdPath(string[] nodeNamePath)
        {
            GoodValue.Assert(nodeNamePath != null);
            List<int> nodeNameIdPath = new List<int>();
            for (int i = 0; i < nodeNamePath.Length; i++)
            {
                string nodeName = nodeNamePath[i];
                if (!_nodeNameMap.Contains(nodeName))
                {
                    _nodeNameMap.Add(nodeName);
                }
                int nodeId = _nodeNameMap.GetId(nodeName);
                GoodValue.Assert(!nodeNameIdPath.Contains(nodeId));
                nodeNameIdPath.Add(nodeId);
            }
            return nodeNameIdPath;
        }
    }
}
