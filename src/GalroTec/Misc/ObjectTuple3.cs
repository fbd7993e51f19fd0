/*
 * Mutable, serializable triple of three independently typed values, read and written through plain
 * properties with no validation.
 */
using System;

namespace GalroTec.Misc
{
    /// <summary>
    /// Add 3 objects, and conceptually, they build a directional vector
    /// </summary>
    [Serializable]
    public class ObjectTuple3<T0, T1, T2>
    {
        private T0 _object0;
        private T1 _object1;
        private T2 _object2;

        public T0 Object0 {get {return _object0;} set {_object0 = value;}}
        public T1 Object1 { get { return _object1; } set { _object1 = value; } }
        public T2 Object2 { get { return _object2; } set { _object2 = value; } }

        /// <summary>
        /// Leaves all three fields at their defaults, so reference types stay null until the
        /// setters run.
        /// </summary>
        public ObjectTuple3()
        {
        }

        public ObjectTuple3(T0 object0, T1 object1, T2 object2)
        {
            _object0 = object0;
            _object1 = object1;
            _object2 = object2;
        }
    }
}
