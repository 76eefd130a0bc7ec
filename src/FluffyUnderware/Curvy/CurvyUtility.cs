using System;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Plane declaration
    /// </summary>
    public enum CurvyPlane
    {
        /// <summary>
        /// XY
        /// </summary>
        XY,
        /// <summary>
        /// XZ
        /// </summary>
        XZ,
        /// <summary>
        /// YZ
        /// </summary>
        YZ
    }


    /// <summary>
    /// Obsolete, so using it produces a compiler warning.
    /// </summary>
    [Obsolete]
    public enum CurvyInitialUpDefinition
    {
        /// <summary>
        /// Use 0.0.1 Method: Use first ControlPoint
        /// </summary>
        ControlPoint,
        /// <summary>
        /// Use Spline.GetMinAxis()
        /// </summary>
        MinAxis
    }
}
