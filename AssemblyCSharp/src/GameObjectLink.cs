/*
 * Shares one replaceable value among many listeners. Assigning Object stores the new value first
 * and then has every proxy made so far raise its event, so handlers that read ProxiedObject
 * already see the new value.
 */
using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
    /// <summary>
    /// Holds an object that can be replaced. Each proxy made by the link reads the current object
    /// and raises OnObjectChanged when it is replaced.
    /// </summary>
    public class GameObjectLink<T>
    {
        private T mObject;
        private List<_Proxy> mProxies = new List<_Proxy>();

        public T Object
        {
            get
            {
                return mObject;
            }
            set
            {
                mObject = value;
                // Proxies are notified in the order CreateProxy made them, and every assignment
                // notifies, even one that repeats the current value.
                foreach (var proxy in mProxies)
                {
                    proxy.RaiseObjectChanged();
                }
            }
        }

        public _Proxy CreateProxy()
        {
            var proxy = new _Proxy(this);
            mProxies.Add(proxy);
            return proxy;
        }

        public class _Proxy
        {
            private GameObjectLink<T> mLink;

            public event EventHandler OnObjectChanged;

            internal _Proxy(GameObjectLink<T> link)
            {
                mLink = link;
            }

            public T ProxiedObject
            {
                // Reads the link's field on every call, so the proxy holds no copy that could fall
                // behind.
                get { return mLink.mObject; }
            }

            internal void RaiseObjectChanged()
            {
                // A proxy with no subscribers is passed over.
                if (OnObjectChanged != null)
                {
                    OnObjectChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
