using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    /// <summary>
    /// Source/Self Option
    /// </summary>
    public enum CGReferenceMode
    {
        /// <summary>
        /// Use meshes from source
        /// </summary>
        Source,
        /// <summary>
        /// Use meshes added manually (fallback: Source)
        /// </summary>
        Self
    }
    /// <summary>
    /// Options to keep the aspect ratio of vertex placement
    /// </summary>
    public enum CGKeepAspectMode
    {
        /// <summary>
        /// No effect
        /// </summary>
        Off,
        /// <summary>
        /// Scale along U Axis
        /// </summary>
        ScaleU,
        /// <summary>
        /// Scale along V Axis
        /// </summary>
        ScaleV
    }
    /// <summary>
    /// Options for Mesh Colliders
    /// </summary>
    public enum CGColliderEnum
    {
        /// <summary>
        /// No collider
        /// </summary>
        None,
        /// <summary>
        /// Mesh Collider
        /// </summary>
        Mesh,
        /// <summary>
        /// Box Collider
        /// </summary>
        Box,
        /// <summary>
        /// Sphere Collider
        /// </summary>
        Sphere
    }

    public enum CGUVEnum
    {
        U,
        V
    }

    public enum CGYesNoAuto
    {
        Yes,
        No,
        Auto
    }

    /// <summary>
    /// Resource Collection interface
    /// </summary>
    public interface ICGResourceCollection
    {
      /// <summary>
      /// Count gives the number of items exposed by ItemsArray.
      /// </summary>
      int Count { get; }
        Component[] ItemsArray { get; }
       
    }
}
