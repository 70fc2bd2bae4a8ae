using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A drawable whose texture region can be set on a material.
    /// </summary>
    public interface IMaterialAssignable
    {
        IMaterial CreateMaterial(Material mat);
    }
}
