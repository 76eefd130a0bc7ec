/*
 * Component holding one turn direction per object, defaulting to none.
 */
using UnityEngine;

public class TurnType : MonoBehaviour {

	public TurnDirection m_turnDirection = TurnDirection.none;
}
public enum TurnDirection
{
	Left,
	Right,
	none
}
