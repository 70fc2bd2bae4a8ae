namespace AssemblyCSharp
{
    /// <summary>
    /// Base of the models that work for one dialog or flow on behalf of the main model.
    /// </summary>
    public abstract class AppInnerModelBase
    {
        private AppMainModel mMainModel;

        protected AppInnerModelBase(AppMainModel mainModel)
        {
            mMainModel = mainModel;
        }

        protected AppMainModel MainModel
        {
            get { return mMainModel; }
        }

        public abstract void InnerInitialize();
    }
}
