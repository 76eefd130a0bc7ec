namespace FluffyUnderware.Curvy
{
    /// <summary>
    /// Interface for Interpolateable CustomData
    /// </summary>
    public interface ICurvyInterpolatableMetadata : ICurvyMetadata
    {
        object Value { get; }
        /// <summary>
        /// Untyped Interpolation between 2 objects
        /// </summary>
        /// <param name="b"></param>
        /// <param name="f"></param>
        /// <returns></returns>
        object InterpolateObject(ICurvyMetadata b, float f);

    }
    /// <summary>
    /// Interface for Interpolateable CustomData returning type U containing the Interpolated value
    /// </summary>
    public interface ICurvyInterpolatableMetadata<U> : ICurvyInterpolatableMetadata
    {
        /// <summary>
        /// Typed form of InterpolateObject, returning U directly.
        /// </summary>
        U Interpolate(ICurvyMetadata b, float f);
    }

}
