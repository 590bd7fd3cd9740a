/*
 * Reads display stats from unitPrefab once, at Awake: maximum hull, maximum shield and cost come
 * from the PlayerShip on its ShipSprite child, and slot counts come from child tags.
 */
using UnityEngine;

public class UIImageSpriteMarker : MonoBehaviour
{
	public GameObject unitPrefab;

	public float image1SpriteMarker;
	public float image2SpriteMarker;
	public float image3SpriteMarker;

	public float unitHullAmount;
	public float unitShieldAmount;
	public float amountTurretSlots;
	public float amountHangarSlots;
	public float cost;

	private void Awake()
	{
		unitHullAmount = unitPrefab.transform.Find("ShipSprite").GetComponent<PlayerShip>().maxHullAmount;
		unitShieldAmount = unitPrefab.transform.Find("ShipSprite").GetComponent<PlayerShip>().maxShieldAmount;
		amountTurretSlots = 0;
		amountHangarSlots = 0;

		// Only direct children are visited; for example, three TurretSlot-tagged children and one
		// Hangar-tagged child give counts of 3 and 1.
		foreach (Transform child in unitPrefab.transform.Find("ShipSprite").transform)
		{
			if(child.tag == "TurretSlot")
			{
				amountTurretSlots++;
			}
			if (child.tag == "Hangar")
			{
				amountHangarSlots++;
			}
		}

		cost = unitPrefab.transform.Find("ShipSprite").GetComponent<PlayerShip>().cost;
	}

}
