// Stand-in for the engine's script runtime list (UnityScript.Lang.Array): a list of objects that
// grows as items are added.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public int length => items.Count;

        public object this[int index] => items[index];

        public void Add(object value) => items.Add(value);
    }
}
