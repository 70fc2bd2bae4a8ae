namespace AssemblyCSharp
{
    /// <summary>
    /// A control that opens an item of its own, such as a list or a calendar, as a popup.
    /// </summary>
    public abstract class GUIDropdownControlBase : GUILayoutPanel
    {
        protected GUIDropdownControlBase(PrivotiaApplicationBase app, string name, string layoutName)
            : base(app, name, layoutName)
        {
        }

        public abstract GUIComponent DropDownItem { get; }

        protected void DropDown()
        {
            DropDownItem.Visible = true;
            var controller = DropDownItem.FindPopupController();
            if (controller != null)
            {
                controller.Open(DropDownItem);
            }
        }

        protected void CloseDropDown()
        {
            DropDownItem.Visible = false;
            var controller = DropDownItem.FindPopupController();
            if (controller != null)
            {
                controller.Close(DropDownItem);
            }
        }
    }
}
