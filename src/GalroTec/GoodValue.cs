using System;

namespace GalroTec
{
    /// <summary>
    /// Checks a condition that callers must keep; a false condition stops the call.
    /// </summary>
    public class GoodValue
    {
        public static void Assert(bool condition)
        {
            if (!condition)
            {
                throw new ArgumentException("The value breaks the condition its caller requires.");
            }
        }
    }
}
