/*
 * Mutable, serializable pair of two values of unrelated types. The parameterless constructor
 * leaves both fields at their default values, and the other one fills Object0 and Object1 in
 * argument order.
 */
using System;

namespace GalroTec.Misc
{
    /// <summary>
    /// Add 2 objects, and conceptually, they build a directional vector
    /// </summary>
    [Serializable]
    public class ObjectTuple2<T0, T1>
    {
        private T0 _object0;
        private T1 _object1;

        public T0 Object0 {get {return _object0;} set {_object0 = value;}}
        public T1 Object1 {get {return _object1;} set {_object1 = value;}}

        public ObjectTuple2()
        {
        }

        public ObjectTuple2(T0 object0, T1 object1)
        {
            _object0 = object0;
            _object1 = object1;
        }
    }
}
