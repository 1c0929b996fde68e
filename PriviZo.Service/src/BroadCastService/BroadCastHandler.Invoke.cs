using System;
namespace PriviZo.Service.BroadCastService
{
    internal partial class BroadCastHandler
    {
        public bool BindEventHandler(Delegate handler, bool isAsyncInvoke, AsyncCallback callback)
        {
            if (handler == null)
            {
                return false;
            }
            this.singleInvokeHandler = handler;
            this.isAsyncInvoke = isAsyncInvoke;
            this.callback = callback;
            this.asyncInvoke = handler.GetType().GetMethod("BeginInvoke");
            this.paramArray = handler.Method.GetParameters();
            return true;
        }

        public void Clear()
        {
            this.singleInvokeHandler = null;
            this.asyncInvoke = null;
            this.paramArray = null;
            this.callback = null;
        }

        /// <summary>
        /// Calls the bound delegate, through BeginInvoke when bound for asynchronous invocation. A
        /// failure is kept in InvokeException and reported as false.
        /// </summary>
        public bool Invoke(params object[] args)
        {
            this.mException = null;
            if (this.IsEmpty || args.Length != this.paramArray.Length)
            {
                return false;
            }
            try
            {
                if (this.isAsyncInvoke)
                {
                    object[] asyncArgs = new object[args.Length + 2];
                    args.CopyTo(asyncArgs, 0);
                    asyncArgs[args.Length] = this.callback;
                    asyncArgs[args.Length + 1] = this.token;
                    this.asyncInvoke.Invoke(this.singleInvokeHandler, asyncArgs);
                }
                else
                {
                    this.singleInvokeHandler.DynamicInvoke(args);
                }
                return true;
            }
            catch (Exception ex)
            {
                this.mException = ex.InnerException ?? ex;
                return false;
            }
        }
    }
}
