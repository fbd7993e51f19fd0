/*
 * Holds a path of tree nodes together with the memo object stored at its end, as built by
 * PatternTree for each leaf.
 */
using System;
using System.Collections.Generic;

namespace GalroTec.Trees
{
    [Serializable]
    public class PatternAndMemoObject<T> where T : class
    {
        private T _memoObject;
        private List<TreeNode<T>> _pattern;

        public List<TreeNode<T>> Pattern
        {
            get { return _pattern; }
            set { _pattern = value; }
        }

        public T MemoObject
        {
            get { return _memoObject; }
            set { _memoObject = value; }
        }

        public PatternAndMemoObject(List<TreeNode<T>> pattern, T memoObject)
        {
            _pattern = pattern;
            _memoObject = memoObject;
        }

        public string GetPatternString()
        {
            // Needs a non-empty pattern; the last node ends the path, so its path string stands
            // for the whole pattern.
            string result = _pattern[_pattern.Count - 1].GetNodePathString();
            return result;
        }

        public override string ToString()
        {
            // A null memo object adds nothing after the comma.
            string result = GetPatternString() + "," + _memoObject;
            return result;
        }
    }
}
