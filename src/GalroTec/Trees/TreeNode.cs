using System;
using System.Collections.Generic;

namespace GalroTec.Trees
{
    /// <summary>
    /// A node keeps its name as an id in the tree's NameAndIdMap; the root has no parent and id -1.
    /// </summary>
    [Serializable]
    public class TreeNode<T> where T : class
    {
        private readonly NameAndIdMap _nodeNameMap;
        private readonly TreeNode<T> _parent;
        private readonly int _id;
        private readonly List<TreeNode<T>> _subNodes = new List<TreeNode<T>>();
        private T _memoObject;

        public T MemoObject
        {
            get { return _memoObject; }
            set { _memoObject = value; }
        }

        public TreeNode(NameAndIdMap nodeNameMap, TreeNode<T> parent, int id)
        {
            _nodeNameMap = nodeNameMap;
            _parent = parent;
            _id = id;
        }

        public void AddSubNode(List<int> idPath, T memoObject)
        {
            TreeNode<T> node = this;
            foreach (int id in idPath)
            {
                TreeNode<T> subNode = node.FindSubNode(id);
                if (subNode == null)
                {
                    subNode = new TreeNode<T>(_nodeNameMap, node, id);
                    node._subNodes.Add(subNode);
                }
                node = subNode;
            }
            node._memoObject = memoObject;
        }

        public bool ContainsSubNode(List<int> idPath)
        {
            return GetSubNode(idPath) != null;
        }

        /// <summary>
        /// Null when the path does not exist below this node.
        /// </summary>
        public TreeNode<T> GetSubNode(List<int> idPath)
        {
            TreeNode<T> node = this;
            for (int i = 0; i < idPath.Count && node != null; i++)
            {
                node = node.FindSubNode(idPath[i]);
            }
            return node;
        }

        /// <summary>
        /// Nodes below this one with no sub-node, depth first in the order their branches were added.
        /// </summary>
        public List<TreeNode<T>> GetAllLeafNodes()
        {
            List<TreeNode<T>> result = new List<TreeNode<T>>();
            foreach (TreeNode<T> subNode in _subNodes)
            {
                if (subNode._subNodes.Count == 0)
                {
                    result.Add(subNode);
                }
                else
                {
                    result.AddRange(subNode.GetAllLeafNodes());
                }
            }
            return result;
        }

        /// <summary>
        /// The nodes from the top level down to this one; the root is left out.
        /// </summary>
        public List<TreeNode<T>> GetNodePath()
        {
            List<TreeNode<T>> result = new List<TreeNode<T>>();
            for (TreeNode<T> node = this; node._parent != null; node = node._parent)
            {
                result.Insert(0, node);
            }
            return result;
        }

        public string GetNodePathString()
        {
            List<string> names = new List<string>();
            foreach (TreeNode<T> node in GetNodePath())
            {
                names.Add(_nodeNameMap.GetName(node._id));
            }
            return CollectionToString.ListToString(names, ",");
        }

        private TreeNode<T> FindSubNode(int id)
        {
            return _subNodes.Find(delegate(TreeNode<T> subNode) { return subNode._id == id; });
        }
    }
}
