using UnityEngine;
using FluffyUnderware.Curvy.ThirdParty.LibTessDotNet;

namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Spline Interpolation types
    /// </summary>
    public enum CurvyInterpolation
    {
        /// <summary>
        /// Linear interpolation between control points, resulting in a segmented line
        /// </summary>
        Linear,
        /// <summary>
        /// Curved interpolation between control points
        /// </summary>
        CatmullRom,
        /// <summary>
        /// Specialized interpolation with TCB control
        /// </summary>
        TCB,
        /// <summary>
        /// Curved interpolation with control of magnitude and direction between control points
        /// </summary>
        Bezier
    }

    /// <summary>
    /// How spline orientation is being defined
    /// </summary>
    public enum CurvyOrientation
    {
        /// <summary>
        /// No orientation
        /// </summary>
        None,
        /// <summary>
        /// Derived from TCB Control points (using TCB interpolation, fallback Vector3.up)
        /// </summary>
        Dynamic,
        /// <summary>
        /// Defined in controlpoint
        /// </summary>
        Static
    }


    /// <summary>
    /// Modes for swirling up vectors
    /// </summary>
    public enum CurvyOrientationSwirl
    {
        /// <summary>
        /// No swirling
        /// </summary>
        None,
        /// <summary>
        /// Swirl between control points along segment length
        /// </summary>
        Segment,
        /// <summary>
        /// Swirl within 1 anchor group
        /// </summary>
        AnchorGroup,
        /// <summary>
        /// Swirl within 1 anchor group while keeping absolute up facing
        /// </summary>
        AnchorGroupAbs
    }

    /// <summary>
    /// Bezier handle linking
    /// </summary>
    public enum CurvyBezierModeEnum
    {
        /// <summary>
        /// These are bit flags, so Direction | Length | Connections (1 | 2 | 4) gives 7.
        /// </summary>
        None = 0,
        Direction = 0x1,
        Length = 0x2,
        Connections = 0x4
    }

    /// <summary>
    /// Handles the direction of a handle
    /// </summary>
    public enum ConnectionHeadingEnum
    {
        /// <summary>
        /// The values are signed so that Minus and Plus read as -1 and +1; Auto (2) falls outside
        /// that range.
        /// </summary>
        Minus = -1,
        Sharp = 0,
        Plus = 1,
        Auto = 2
    }
}
