// Stand-in for the Boo and UnityScript runtime libraries that UnityScript-converted code calls
// (Boo.Lang.Hash and UnityScript.Lang.Array). Not the real ones.
using System.Collections;

namespace Boo.Lang
{
    public class Hash : Hashtable { }
}

namespace UnityScript.Lang
{
    public class Array : ArrayList
    {
        public int length { get { return Count; } }
        public void Push(object value) { Add(value); }
    }
}
