// Stand-in for the Boo and UnityScript runtime libraries that UnityScript-converted code calls
// (Boo.Lang.Hash, Boo.Lang.Runtime.RuntimeServices, UnityScript.Lang.Extensions and Array). Not the real ones.
using System;
using System.Collections;

namespace Boo.Lang
{
    public class Hash : Hashtable { }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, int rhs) { return lhs + rhs; }
    }
}

namespace UnityScript.Lang
{
    public class Array : ArrayList
    {
        public int length { get { return Count; } }
        public void Push(object value) { Add(value); }
    }

    public static class Extensions
    {
        public static int get_length(System.Array a) { return a.Length; }
    }
}
