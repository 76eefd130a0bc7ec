using UnityEngine;

namespace ChartboostSDK
{
    /// <summary>
    /// CBStatusBarBehavior defines the behavior of the status bar when CB views are on the screen.
    /// </summary>
    public enum CBStatusBarBehavior
    {
        Ignore,
        RespectButtons,
        Respect,
    }

    /// <summary>
	/// CBClickError defines all the possible errors that may happen
	/// when processing a click on an ad.
	/// </summary>
	public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    }

    /// <summary>
    /// The numbering starts at 1, not 0.
    /// </summary>
    public enum CBLevelType
    {
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA = 2,
        CHARACTER_LEVEL = 3,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL = 5
    }

}
