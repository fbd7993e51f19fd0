/*
 * Maps node names to dense ids so a tree can store ints, with _names as the reverse lookup from id
 * to name.
 */
using System;
using System.Collections.Generic;

namespace GalroTec.Trees
{
    /// <summary>
    /// Gives each node name an id, 0, 1, 2, ... in order of adding.
    /// </summary>
    [Serializable]
    public class NameAndIdMap
    {
        private readonly Dictionary<string, int> _nameToId = new Dictionary<string, int>();
        private readonly List<string> _names = new List<string>();

        public List<string> AllNames
        {
            // A copy, so callers can't add a name that has no id.
            get { return new List<string>(_names); }
        }

        public bool Contains(string name)
        {
            return _nameToId.ContainsKey(name);
        }

        public void Add(string name)
        {
            // The dictionary is filled first, so a duplicate name throws before _names grows and
            // id n stays at index n; for example, after "a" and "b", "c" gets id 2.
            _nameToId.Add(name, _names.Count);
            _names.Add(name);
        }

        public int GetId(string name)
        {
            return _nameToId[name];
        }

        public string GetName(int id)
        {
            return _names[id];
        }
    }
}
