using UnityEngine;

/// <summary>
/// Sits on a unit's "ShipSprite" child and holds the ship's hull, shield and cost.
/// </summary>
public class PlayerShip : MonoBehaviour
{
	public float maxHullAmount;
	public float maxShieldAmount;
	public float cost;
}
