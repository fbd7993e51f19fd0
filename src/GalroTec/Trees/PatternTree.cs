/*
 * Tree whose paths are lists of "name=value" entries, one for each property name fixed at
 * construction. The three path methods first check the entry count; AddNode also parses every
 * entry and rejects unknown or repeated names and non-integer values, then hands the raw strings
 * to Tree as node names. GetAllPatternAndMemoList turns each leaf into its full node path and its
 * memo object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroTec.Trees
{
    [Serializable]
    public class PatternTree<T> : Tree<T> where T : class
    {
        private readonly Dictionary<string, byte> _propertyNameList;

        public PatternTree(string[] propertyNames)
        {
            GoodValue.Assert(propertyNames != null && propertyNames.Length > 0);
            // Used as a set of allowed names: only its keys and count are read, and a duplicate
            // name makes Add throw.
            _propertyNameList = new Dictionary<string, byte>();
            foreach(string propertyName in propertyNames)
            {
                _propertyNameList.Add(propertyName, 0);
            }
        }

        public override void AddNode(string[] propertyNameAndValueArray, T memoObject)
        {
            GoodPropertyAndValuePath(propertyNameAndValueArray);
            // Parses each entry only to check it; the values are discarded. A malformed entry,
            // unknown or repeated name or non-integer value stops the add before the tree changes.
            List<string> propertyNames = new List<string>();
            foreach(string nameAndValue in propertyNameAndValueArray)
            {
                string propertyName;
                int value;
                GetPropertyNameAndValue(nameAndValue, out propertyName, out value);
                GoodValue.Assert(!propertyNames.Contains(propertyName));
                propertyNames.Add(propertyName);
            }
            // The raw strings become node names, so order and spelling matter: "a=1" then "b=2" is
            // a different path from "b=2" then "a=1", and "a = 1" differs from "a=1".
            base.AddNode(propertyNameAndValueArray, memoObject);
        }

        public override bool ContainsNode(string[] propertyNameAndValueArray)
        {
            // Only the count is checked here, so a wrongly formed entry is not rejected but looked
            // up as a plain name.
            GoodPropertyAndValuePath(propertyNameAndValueArray);
            return base.ContainsNode(propertyNameAndValueArray);
        }

        public override TreeNode<T> GetNode(string[] propertyNameAndValueArray)
        {
            GoodPropertyAndValuePath(propertyNameAndValueArray);
            return base.GetNode(propertyNameAndValueArray);
        }

        public List<PatternAndMemoObject<T>> GetAllPatternAndMemoList()
        {
            List<TreeNode<T>> leafNodeList = GetAllLeafNodes();
            List<PatternAndMemoObject<T>> result = new List<PatternAndMemoObject<T>>();
            foreach(TreeNode<T> leafNode in leafNodeList)
            {
                List<TreeNode<T>> pattern = leafNode.GetNodePath();
                T memoObject = leafNode.MemoObject;
                result.Add(new PatternAndMemoObject<T>(pattern, memoObject));
            }
            return result;
        }

        private void GoodPropertyAndValuePath(string[] propertyNameAndValueArray)
        {
            GoodValue.Assert(propertyNameAndValueArray != null &&
                propertyNameAndValueArray.Length == _propertyNameList.Count);
        }

        public void GetPropertyNameAndValue(string propertyNameAndValue, out string propertyName, out int value)
        {
            // Splits on spaces and '=', dropping empties, so "speed=3" and "speed = 3" both give
            // "speed" and 3, while "a=b=1" gives three pieces and fails the check.
            string[] propNameAndValue =  propertyNameAndValue.Split(" =".ToCharArray(),
                StringSplitOptions.RemoveEmptyEntries);
            GoodValue.Assert(propNameAndValue.Length == 2);
            propertyName = propNameAndValue[0];
            GoodValue.Assert(_propertyNameList.ContainsKey(propertyName));
            // Uses int.Parse, so a non-integer value throws, while a negative value such as "-3"
            // is accepted.
            value = int.Parse(propNameAndValue[1]);
        }
    }
}
