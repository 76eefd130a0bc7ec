/*
 * Declares a two-value ordering option for repeated items: Random or Row.
 */
using UnityEngine;
using System;

namespace FluffyUnderware.Curvy
{
    public enum CurvyRepeatingOrderEnum { Random, Row };

}
