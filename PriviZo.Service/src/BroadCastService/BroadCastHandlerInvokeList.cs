/*
 * Keeps BroadCastHandler objects in a Hashtable keyed by their token, and offers lookup, count and
 * enumeration over the stored handlers.
 */
using System;
using System.Collections;
namespace PriviZo.Service.BroadCastService
{
    internal partial class BroadCastHandlerInvokeList : IEnumerable, IDisposable
    {
        private Hashtable invokeTable = new Hashtable();

        public bool Contains(object token)
        {
            return this.invokeTable.ContainsKey(token);
        }

        public BroadCastHandlerInvokeList()
        {
        }

        public IEnumerator GetEnumerator()
        {
            return this.invokeTable.Values.GetEnumerator();
        }

        public BroadCastHandler this[object token]
        {
            // Returns null for an unknown token, while a null token throws because Hashtable does
            // not accept null keys.
            get { return (BroadCastHandler)this.invokeTable[token]; }
        }

        public int Count
        {
            get { return this.invokeTable.Count;}
        }
    }
}
