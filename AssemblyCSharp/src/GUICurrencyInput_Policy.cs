/*
 * Currency input whose parsing, formatting, plus and minus steps and typed input are all handed to
 * a money-change policy reached through a link proxy. It holds two subscriptions: to the proxy's
 * OnObjectChanged, and to RefreshRequired on the policy object currently inside the proxy. That
 * object is recorded in mSubscribedPolicy so it can be unhooked when either the proxy or its
 * object changes. With no policy object, parsing fails, formatting yields an empty string and the
 * buttons and input leave Value unchanged.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
    public class GUICurrencyInput_Policy : GUICurrencyInputBase
    {
        public GUICurrencyInput_Policy(string name, string layoutName, PrivotiaApplicationBase app)
            : base(name, layoutName, app)
        {
        }

        /// <summary>
        /// Uses the component name as the layout name too.
        /// </summary>
        public GUICurrencyInput_Policy(string name, PrivotiaApplicationBase app)
            : base(name, name, app)
        {
        }

        private GameObjectLink<IGameMoneyChangePolicy>._Proxy mPolicy;
        /// <summary>
        /// Keeps the object that RefreshRequired was attached to, because the proxy may already
        /// point at a new object when it has to be detached.
        /// </summary>
        private IGameMoneyChangePolicy mSubscribedPolicy = null;

        public GameObjectLink<IGameMoneyChangePolicy>._Proxy Policy
        {
            get
            {
                return mPolicy;
            }
            set
            {
                // Assigning the same proxy again does nothing. Otherwise both old subscriptions
                // are dropped before the new proxy and its current object are hooked. Unlike
                // PolicyChanged, this setter does not refresh Value.
                if (mPolicy != value)
                {
                    if (mPolicy != null)
                        mPolicy.OnObjectChanged -= PolicyLinkChanged;
                    if (mSubscribedPolicy != null)
                    {
                        mSubscribedPolicy.RefreshRequired -= RefreshRequired;
                        mSubscribedPolicy = null;
                    }
                    mPolicy = value;
                    if (mPolicy != null)
                    {
                        mPolicy.OnObjectChanged += PolicyLinkChanged;
                        if (mPolicy.ProxiedObject != null)
                        {
                            mPolicy.ProxiedObject.RefreshRequired += RefreshRequired;
                            mSubscribedPolicy = mPolicy.ProxiedObject;
                        }
                    }
                }
            }
        }

        private void PolicyLinkChanged(object sender, EventArgs args)
        {
            this.PolicyChanged();
        }


        /// <summary>
        /// Pulls the current amount from the policy when it asks for a refresh.
        /// </summary>
        private void RefreshRequired()
        {
            if (Policy != null && Policy.ProxiedObject != null)
                this.Value = Policy.ProxiedObject.GetValue();
        }

        /// <summary>
        /// Runs when the object inside the proxy is replaced: it detaches from the previous object,
        /// reads the new value and subscribes to the new object, or sets Value to 0 when the proxy
        /// is now empty.
        /// </summary>
        protected virtual void PolicyChanged()
        {
            GameLogger.DebugLog("policy changed");
            if (mSubscribedPolicy != null)
            {
                mSubscribedPolicy.RefreshRequired -= RefreshRequired;
                mSubscribedPolicy = null;
            }
            if (Policy != null && Policy.ProxiedObject != null)
            {
                Value = Policy.ProxiedObject.GetValue();
                Policy.ProxiedObject.RefreshRequired += RefreshRequired;
                mSubscribedPolicy = Policy.ProxiedObject;
            }
            else
                Value = 0;

        }

        protected override bool TryParseString(string value, out decimal res)
        {
            if (Policy != null && Policy.ProxiedObject != null)
                return Policy.ProxiedObject.TryParseString(value, out res);
            // Without a policy object no string parses and the result is 0.
            res = 0;
            return false;
        }


        protected override void PlusClick()
        {
            if (Policy != null && Policy.ProxiedObject != null)
                this.Value = Policy.ProxiedObject.Add();
        }

        protected override void MinusClick()
        {
            if (Policy != null && Policy.ProxiedObject != null)
                this.Value = Policy.ProxiedObject.Decrease();
        }

        protected override string ValueToString(decimal value)
        {
            if (Policy != null && Policy.ProxiedObject != null)
                return Policy.ProxiedObject.ValueToString(value);
            return string.Empty;
        }

        protected override void Input(decimal value)
        {
            if (Policy != null && Policy.ProxiedObject != null)
                this.Value = Policy.ProxiedObject.Input(value);
        }
    }
}
