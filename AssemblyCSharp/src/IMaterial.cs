using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A material set up to draw one texture region.
    /// </summary>
    public interface IMaterial
    {
        Rect UV { get; }

        bool Start();
    }
}
