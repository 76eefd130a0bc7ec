/*
 * Contract exposing one read-only flag, SupportsIPE, for input sources.
 */
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    public interface IExternalInput
    {
        bool SupportsIPE { get; }
    }
}
