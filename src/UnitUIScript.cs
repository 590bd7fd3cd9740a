using UnityEngine;

/// <summary>
/// Sits on a unit and tells the build menu how many slots of each kind the unit has and where each
/// slot button goes over its sprite.
/// </summary>
public class UnitUIScript : MonoBehaviour
{
	public int amountTurrets;
	public int amountHangars;
	public int amountPDTurrets;

	public Vector2[] turretUIPositions;
	public Vector2[] hangarUIPositions;
	public Vector2[] pdUIPositions;
}
