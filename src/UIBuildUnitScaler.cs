/*
 * Fills a build screen's fixed set of turret, hangar and point-defense slot widgets from the unit
 * held in the static unitToLoad. Awake collects six turret, five hangar and twelve point-defense
 * child objects into three lists, in order, and hides them all. SetUpUnitSlots destroys the icons
 * left from the previous unit. It then clones the icon of each item already mounted on the unit's
 * ShipSprite into the matching widget, and hides every widget again. Finally it shows only as many
 * widgets of each kind as the unit's UnitUIScript declares, moving each one to that script's
 * stored position. List index i pairs with slot number i + 1 on both the widget side and the ship
 * side.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBuildUnitScaler : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the instance that woke most recently is the one reached through this field.
	/// </summary>
	public static UIBuildUnitScaler instance;
	private float widthImage1;
	private float widthImage2;
	private float widthImage3;
	private float heightImage1;
	private float heightImage2;
	private float heightImage3;
	private float totalUnitWidth;
	private float maxWidthScale;
	private float image1And2TotalWidth;
	private float rePositionImage2xPos;
	private float rePositionImage3xPos;

	private float unitImageRectTransformWidth;

	/// <summary>
	/// Must be assigned before SetUpUnitSlots runs, and needs a direct ShipSprite child and a
	/// UnitUIScript component; being static, it is shared by every instance.
	/// </summary>
	public static GameObject unitToLoad;
	public static float image1SpriteMarker;
	public static float image2SpriteMarker;
	public static float image3SpriteMarker;
	public string image1ToLoad;
	public string image2ToLoad;
	public string image3ToLoad;

	GameObject unitImageParts;

	/// <summary>
	/// Filled by InitializeUISlots from direct children of this object; GetExistingUnitItems
	/// parents icons to these fields, while SetUpUnitSlots reaches the same objects through the
	/// lists below.
	/// </summary>
	GameObject turretUISlot1, turretUISlot2, turretUISlot3, turretUISlot4, turretUISlot5, turretUISlot6;

	GameObject hangarUISlot1, hangarUISlot2, hangarUISlot3, hangarUISlot4, hangarUISlot5;

	GameObject PDUISlot1, PDUISlot2, PDUISlot3, PDUISlot4, PDUISlot5, PDUISlot6, PDUISlot7, PDUISlot8, PDUISlot9, PDUISlot10, PDUISlot11, PDUISlot12;

	/// <summary>
	/// Entry i is slot i + 1, giving 6, 5 and 12 entries; the amounts in UnitUIScript must not
	/// exceed these counts, or the indexing in SetUpUnitSlots throws.
	/// </summary>
	public List<GameObject> turretUISlots;
	public List<GameObject> hangarUISlots;
	public List<GameObject> PDUISlots;
	public GameObject selectedUnitSlot;

	private void Awake()
	{
		instance = this;

		// The lists must exist before InitializeUISlots appends to them.
		turretUISlots = new List<GameObject>();
		hangarUISlots = new List<GameObject>();
		PDUISlots = new List<GameObject>();

		InitializeUISlots();
		// Nothing is visible until SetUpUnitSlots activates the slots a unit needs.
		SetAllSlotsInactive();
	}

    public void SetUpUnitSlots()
	{
		// Old icons are cleared first so a newly chosen unit does not show the previous unit's
		// items; hiding comes after the icons are placed, so new icons sit under inactive slots
		// until the loops below reactivate the needed ones.
		ClearAllSlots();
		GetExistingUnitItems();
		SetAllSlotsInactive();

		// Example: amountTurrets of 3 activates ButtonSlot1 to ButtonSlot3 and places them at
		// turretUIPositions[0] to [2], while ButtonSlot4 to ButtonSlot6 stay hidden; each position
		// list needs at least as many entries as its amount.
		for(int i = 0; i < unitToLoad.GetComponent<UnitUIScript>().amountTurrets; i++)
		{
			turretUISlots[i].SetActive(true);
			// anchoredPosition is a Vector2, so the Vector3's z of 0 is dropped on assignment.
			turretUISlots[i].GetComponent<RectTransform>().anchoredPosition = new Vector3(unitToLoad.GetComponent<UnitUIScript>().turretUIPositions[i].x, unitToLoad.GetComponent<UnitUIScript>().turretUIPositions[i].y, 0);
        }

		for (int i = 0; i < unitToLoad.GetComponent<UnitUIScript>().amountHangars; i++)
		{
			hangarUISlots[i].SetActive(true);
			hangarUISlots[i].GetComponent<RectTransform>().anchoredPosition = new Vector3(unitToLoad.GetComponent<UnitUIScript>().hangarUIPositions[i].x, unitToLoad.GetComponent<UnitUIScript>().hangarUIPositions[i].y, 0); ;
		}

		for(int i = 0; i < unitToLoad.GetComponent<UnitUIScript>().amountPDTurrets; i++)
		{
			PDUISlots[i].SetActive(true);
			PDUISlots[i].GetComponent<RectTransform>().anchoredPosition = new Vector3(unitToLoad.GetComponent<UnitUIScript>().pdUIPositions[i].x, unitToLoad.GetComponent<UnitUIScript>().pdUIPositions[i].y, 0); ;
		}
		
	}

	private void GetExistingUnitItems()
	{
		// Throws if the unit has no direct child named ShipSprite; every mount point searched
		// below is a direct child of it.
		GameObject shipSprite = unitToLoad.transform.Find("ShipSprite").gameObject;

		for (int i = 0; i < unitToLoad.GetComponent<UnitUIScript>().amountTurrets; i++)
		{
			// Each index maps to one named mount, TurretSlot1 to TurretSlot6; an index of 6 or
			// more matches no branch and copies nothing.
			if(i == 0)
			{
				// An empty mount means nothing is fitted, so that widget is left without an icon.
				if(shipSprite.transform.Find("TurretSlot1").childCount > 0)
				{
					// The mount's first child must carry an UpgradableItem; its itemIcon is
					// cloned, and the clone, not the original, goes into the widget.
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("TurretSlot1").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					// Passing false keeps the icon's local position, rotation and scale relative
					// to the widget instead of preserving its world placement.
					itemIcon.transform.SetParent(turretUISlot1.transform, false);
				}
			}
			else if(i == 1)
			{
				if (shipSprite.transform.Find("TurretSlot2").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("TurretSlot2").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(turretUISlot2.transform, false);
				}
			}
			else if (i == 2)
			{
				if (shipSprite.transform.Find("TurretSlot3").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("TurretSlot3").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(turretUISlot3.transform, false);
				}
			}
			else if (i == 3)
			{
				if (shipSprite.transform.Find("TurretSlot4").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("TurretSlot4").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(turretUISlot4.transform, false);
				}
			}
			else if (i == 4)
			{
				if (shipSprite.transform.Find("TurretSlot5").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("TurretSlot5").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(turretUISlot5.transform, false);
				}
			}
			else if (i == 5)
			{
				if (shipSprite.transform.Find("TurretSlot6").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("TurretSlot6").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(turretUISlot6.transform, false);
				}
			}
		}

		// Same pattern for Hangar1 to Hangar5 into the five hangar widgets; an index of 5 or more
		// copies nothing.
		for (int i = 0; i < unitToLoad.GetComponent<UnitUIScript>().amountHangars; i++)
		{
			if (i == 0)
			{
				if (shipSprite.transform.Find("Hangar1").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("Hangar1").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(hangarUISlot1.transform, false);
				}
			}
			else if (i == 1)
			{
				if (shipSprite.transform.Find("Hangar2").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("Hangar2").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(hangarUISlot2.transform, false);
				}
			}
			else if (i == 2)
			{
				if (shipSprite.transform.Find("Hangar3").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("Hangar3").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(hangarUISlot3.transform, false);
				}
			}
			else if (i == 3)
			{
				if (shipSprite.transform.Find("Hangar4").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("Hangar4").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(hangarUISlot4.transform, false);
				}
			}
			else if (i == 4)
			{
				if (shipSprite.transform.Find("Hangar5").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("Hangar5").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(hangarUISlot5.transform, false);
				}
			}
		}

		// Same pattern for PointDefense1 to PointDefense12; an index of 12 or more copies nothing.
		for (int i = 0; i < unitToLoad.GetComponent<UnitUIScript>().amountPDTurrets; i++)
		{
			if (i == 0)
			{
				if (shipSprite.transform.Find("PointDefense1").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense1").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot1.transform, false);
				}
			}
			else if (i == 1)
			{
				if (shipSprite.transform.Find("PointDefense2").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense2").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot2.transform, false);
				}
			}
			else if (i == 2)
			{
				if (shipSprite.transform.Find("PointDefense3").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense3").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot3.transform, false);
				}
			}
			else if(i == 3)
			{
				if (shipSprite.transform.Find("PointDefense4").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense4").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot4.transform, false);
				}
			}
			else if (i == 4)
			{
				if (shipSprite.transform.Find("PointDefense5").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense5").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot5.transform, false);
				}
			}
			else if (i == 5)
			{
				if (shipSprite.transform.Find("PointDefense6").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense6").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot6.transform, false);
				}
			}
			else if (i == 6)
			{
				if (shipSprite.transform.Find("PointDefense7").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense7").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot7.transform, false);
				}
			}
			else if (i == 7)
			{
				if (shipSprite.transform.Find("PointDefense8").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense8").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot8.transform, false);
				}
			}
			else if (i == 8)
			{
				if (shipSprite.transform.Find("PointDefense9").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense9").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot9.transform, false);
				}
			}
			else if (i == 9)
			{
				if (shipSprite.transform.Find("PointDefense10").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense10").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot10.transform, false);
				}
			}
			else if (i == 10)
			{
				if (shipSprite.transform.Find("PointDefense11").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense11").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot11.transform, false);
				}
			}
			else if (i == 11)
			{
				if (shipSprite.transform.Find("PointDefense12").childCount > 0)
				{
					GameObject itemIcon = Instantiate(shipSprite.transform.Find("PointDefense12").GetChild(0).GetComponent<UpgradableItem>().itemIcon);
					itemIcon.transform.SetParent(PDUISlot12.transform, false);
				}
			}
		}

	}

	/// <summary>
	/// Hides every widget in all three lists, whatever the current unit is.
	/// </summary>
	private void SetAllSlotsInactive()
	{
		for (int i = 0; i < turretUISlots.Count; i++)
		{
			turretUISlots[i].SetActive(false);
		}
		for (int i = 0; i < hangarUISlots.Count; i++)
		{
			hangarUISlots[i].SetActive(false);
		}
		for (int i = 0; i < PDUISlots.Count; i++)
		{
			PDUISlots[i].SetActive(false);
		}
	}

	/// <summary>
	/// Only child 0 of each slot is destroyed, matching the single icon GetExistingUnitItems adds
	/// per slot; Unity carries out Destroy after the current update, so the old icon still counts
	/// as a child until then.
	/// </summary>
	private void ClearAllSlots()
	{
		for (int i = 0; i < turretUISlots.Count; i++)
		{
			if(turretUISlots[i].transform.childCount > 0)
				Destroy(turretUISlots[i].transform.GetChild(0).gameObject);
		}
		for (int i = 0; i < hangarUISlots.Count; i++)
		{
			if (hangarUISlots[i].transform.childCount > 0)
				Destroy(hangarUISlots[i].transform.GetChild(0).gameObject);
		}
		for (int i = 0; i < PDUISlots.Count; i++)
		{
			if (PDUISlots[i].transform.childCount > 0)
				Destroy(PDUISlots[i].transform.GetChild(0).gameObject);
			}
	}

	/// <summary>
	/// transform.Find with a plain name searches direct children only; a missing name returns null,
	/// and the .gameObject access then throws and stops Awake.
	/// </summary>
	private void InitializeUISlots()
	{
		turretUISlot1 = transform.Find("ButtonSlot1").gameObject;
		turretUISlot2 = transform.Find("ButtonSlot2").gameObject;
		turretUISlot3 = transform.Find("ButtonSlot3").gameObject;
		turretUISlot4 = transform.Find("ButtonSlot4").gameObject;
		turretUISlot5 = transform.Find("ButtonSlot5").gameObject;
		turretUISlot6 = transform.Find("ButtonSlot6").gameObject;

		// The Add order sets the mapping the other methods rely on, where list entry i is slot i +
		// 1.
		turretUISlots.Add(turretUISlot1);
		turretUISlots.Add(turretUISlot2);
		turretUISlots.Add(turretUISlot3);
		turretUISlots.Add(turretUISlot4);
		turretUISlots.Add(turretUISlot5);
		turretUISlots.Add(turretUISlot6);

		hangarUISlot1 = transform.Find("HangarSlot1").gameObject;
		hangarUISlot2 = transform.Find("HangarSlot2").gameObject;
		hangarUISlot3 = transform.Find("HangarSlot3").gameObject;
		hangarUISlot4 = transform.Find("HangarSlot4").gameObject;
		hangarUISlot5 = transform.Find("HangarSlot5").gameObject;

		hangarUISlots.Add(hangarUISlot1);
		hangarUISlots.Add(hangarUISlot2);
		hangarUISlots.Add(hangarUISlot3);
		hangarUISlots.Add(hangarUISlot4);
		hangarUISlots.Add(hangarUISlot5);

		PDUISlot1 = transform.Find("PDSlot1").gameObject;
		PDUISlot2 = transform.Find("PDSlot2").gameObject;
		PDUISlot3 = transform.Find("PDSlot3").gameObject;
		PDUISlot4 = transform.Find("PDSlot4").gameObject;
		PDUISlot5 = transform.Find("PDSlot5").gameObject;
		PDUISlot6 = transform.Find("PDSlot6").gameObject;
		PDUISlot7 = transform.Find("PDSlot7").gameObject;
		PDUISlot8 = transform.Find("PDSlot8").gameObject;
		PDUISlot9 = transform.Find("PDSlot9").gameObject;
		PDUISlot10 = transform.Find("PDSlot10").gameObject;
		PDUISlot11 = transform.Find("PDSlot11").gameObject;
		PDUISlot12 = transform.Find("PDSlot12").gameObject;

		PDUISlots.Add(PDUISlot1);
		PDUISlots.Add(PDUISlot2);
		PDUISlots.Add(PDUISlot3);
		PDUISlots.Add(PDUISlot4);
		PDUISlots.Add(PDUISlot5);
		PDUISlots.Add(PDUISlot6);
		PDUISlots.Add(PDUISlot7);
		PDUISlots.Add(PDUISlot8);
		PDUISlots.Add(PDUISlot9);
		PDUISlots.Add(PDUISlot10);
		PDUISlots.Add(PDUISlot11);
		PDUISlots.Add(PDUISlot12);

	}

}
