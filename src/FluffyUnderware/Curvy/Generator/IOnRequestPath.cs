using UnityEngine;

namespace FluffyUnderware.Curvy.Generator
{
    public interface IOnRequestPath : IOnRequestProcessing
    {
        /// <summary>
        /// Path Length
        /// </summary>
        float PathLength { get; }
        /// <summary>
        /// Is Path closed?
        /// </summary>
        bool PathIsClosed { get; }
    }
}
