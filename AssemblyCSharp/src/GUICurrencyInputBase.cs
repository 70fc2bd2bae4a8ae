using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// A money amount in a field between a minus and a plus button. The subclass parses, formats
    /// and steps the value; typed text is applied when editing ends. Its layout places the
    /// components "Minus", "Value" and "Plus".
    /// </summary>
    public abstract class GUICurrencyInputBase : GUILayoutPanel
    {
        decimal mValue;

        protected GUICurrencyInputBase(string name, string layoutName, PrivotiaApplicationBase app)
            : base(app, name, layoutName)
        {
            var minus = new GUIButton(app, "Minus");
            minus.SetText("-", app.Resources.FormInputErrorFieldFont);
            var plus = new GUIButton(app, "Plus");
            plus.SetText("+", app.Resources.FormInputErrorFieldFont);
            Field = new GUIField(app, "Value", app.Resources.FormInputErrorFieldFont);
            AddChild(minus);
            AddChild(Field);
            AddChild(plus);
            minus.OnClick += MinusClick;
            plus.OnClick += PlusClick;
            Field.DoneEditing += FieldEdited;
        }

        public GUIField Field { get; private set; }

        public decimal Value
        {
            get { return mValue; }
            set
            {
                mValue = value;
                Field.Text = ValueToString(value);
            }
        }

        void FieldEdited(object sender, EventArgs args)
        {
            decimal typed;
            if (TryParseString(Field.Text, out typed))
            {
                Input(typed);
            }
            Field.Text = ValueToString(mValue);
        }

        protected abstract bool TryParseString(string value, out decimal res);

        protected abstract void PlusClick();

        protected abstract void MinusClick();

        protected abstract string ValueToString(decimal value);

        protected abstract void Input(decimal value);
    }
}
