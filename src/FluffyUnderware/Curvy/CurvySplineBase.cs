using UnityEngine;
using FluffyUnderware.Curvy.ThirdParty.LibTessDotNet;

namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Clamping Methods
    /// </summary>
    public enum CurvyClamping
    {
        /// <summary>
        /// Clamp position to 0..1
        /// </summary>
        Clamp,
        /// <summary>
        /// Loop: position % 1
        /// </summary>
        Loop,
        /// <summary>
        /// Ping-Pong: Loop from end towards start
        /// </summary>
        PingPong
    }

    /// <summary>
    /// Defines the method to calculate changes from a path position
    /// </summary>
    public enum CurvyPositionMode
    {
        /// <summary>
        /// 0..1 across the whole spline
        /// </summary>
        Relative,
        /// <summary>
        /// In World Units
        /// </summary>
        WorldUnits
    }

    /// <summary>
    /// Method of Update processing
    /// </summary>
    public enum CurvyUpdateMethod
    {
        /// <summary>
        /// Use Unity MonoBehaviour.Update
        /// </summary>
        Update,
        /// <summary>
        /// Use Unity MonoBehaviour.LateUpdate
        /// </summary>
        LateUpdate,
        /// <summary>
        /// Use Unity MonoBehaviour.FixedUpdate
        /// </summary>
        FixedUpdate
    }
}
