using System.Collections.Generic;

namespace AssemblyCSharp
{
    /// <summary>
    /// A component that holds children: a panel, a window or a screen.
    /// </summary>
    public interface IGUIContainer
    {
        IEnumerable<GUIComponent> Children { get; }

        bool AddChild(GUIComponent comp);

        bool RemoveChild(GUIComponent comp);
    }
}
