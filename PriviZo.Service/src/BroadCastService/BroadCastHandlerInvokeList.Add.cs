namespace PriviZo.Service.BroadCastService
{
    internal partial class BroadCastHandlerInvokeList
    {
        public void Add(BroadCastHandler handler)
        {
            this.invokeTable[handler.Token] = handler;
        }

        public void Remove(object token)
        {
            BroadCastHandler handler = this[token];
            if (handler != null)
            {
                handler.Dispose();
                this.invokeTable.Remove(token);
            }
        }

        /// <summary>
        /// Invokes every handler with the same arguments; returns how many succeeded.
        /// </summary>
        public int Invoke(params object[] args)
        {
            int count = 0;
            foreach (BroadCastHandler handler in this)
            {
                if (handler.Invoke(args))
                {
                    count++;
                }
            }
            return count;
        }

        public void Dispose()
        {
            foreach (BroadCastHandler handler in this)
            {
                handler.Dispose();
            }
            this.invokeTable.Clear();
        }
    }
}
