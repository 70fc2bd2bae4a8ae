namespace AssemblyCSharp
{
    /// <summary>
    /// A take-position dialog that can also show the window in which the position may be
    /// cancelled.
    /// </summary>
    public interface ICancelConfirmationView : IDataView<AppTakePositionData>
    {
        void EnterCancelMode(AppTakePositionData data);
    }
}
