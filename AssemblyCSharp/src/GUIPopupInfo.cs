using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// Marks a component as a popup of its screen. The default popup needs no settings.
    /// </summary>
    [Serializable]
    public class GUIPopupInfo
    {
    }
}
