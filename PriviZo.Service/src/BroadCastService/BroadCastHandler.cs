/*
 * Holds one delegate bound to a non-null token for broadcast delivery, along with a flag and
 * reflection data for how it is invoked and an optional async callback. Construction needs both a
 * token and a handler that binds successfully. IsEmpty, Token, IsAsyncInvoke and InvokeException
 * expose that state, and Dispose releases the binding through Clear.
 */
using System;
using System.Reflection;
namespace PriviZo.Service.BroadCastService
{
    internal partial class BroadCastHandler : IDisposable
    {
        private Delegate singleInvokeHandler;
        private bool isAsyncInvoke;
        private MethodInfo asyncInvoke;
        private ParameterInfo[] paramArray;
        private AsyncCallback callback;
        private object token;
        private Exception mException;

        public BroadCastHandler(object token, Delegate handler)
            : this(token, handler, false, null)
        {

        }

        /// <summary>
        /// The token is checked and stored before binding, so a null token throws first. When
        /// binding returns false, the failure is reported as a null handler argument.
        /// </summary>
        public BroadCastHandler(object token, Delegate handler, bool isAsyncInvoke, AsyncCallback callback)
        {
            if (token == null)
            {
                throw new ArgumentNullException("token");
            }

            this.token = token;

            if (!this.BindEventHandler(handler, isAsyncInvoke, callback))
            {
                throw new ArgumentNullException("handler");
            }
        }

        public bool IsEmpty
        {
            get { return this.singleInvokeHandler == null; }
        }

        public bool IsAsyncInvoke
        {
            get { return this.isAsyncInvoke; }
        }

        public object Token
        {
            get { return this.token; }
        }

        public Exception InvokeException
        {
            get { return this.mException; }
        }

        public bool BindEventHandler(Delegate handler)
        {
            return this.BindEventHandler(handler, false, null);
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
