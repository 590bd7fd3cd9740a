using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds in code the objects a scene would hold, runs frames, pointer events and
/// the mouse, and prints what the game's scripts made of them.
/// </summary>
public class Program
{
	public static void Main()
	{
		// 1. Build menu
		UIBuildUnitScaler scaler = MakeMenu();

		GameObject cruiser = MakeUnit("Cruiser", 1200f, 800f, 450f, 4, 2, 6);
		Fit(cruiser, "TurretSlot1", "LaserIcon");
		Fit(cruiser, "TurretSlot3", "RailgunIcon");
		Fit(cruiser, "Hangar1", "FighterIcon");
		Fit(cruiser, "PointDefense2", "FlakIcon");
		GameObject corvette = MakeUnit("Corvette", 300f, 150f, 120f, 2, 1, 3);
		Fit(corvette, "TurretSlot2", "MissileIcon");

		foreach (GameObject unit in new[] { cruiser, corvette })
		{
			UIBuildUnitScaler.unitToLoad = unit;
			scaler.SetUpUnitSlots();
			EngineLoop.RunFrame(0.1f);
			Console.WriteLine("Build menu for " + unit.name + ":");
			foreach (List<GameObject> slots in new[] { scaler.turretUISlots, scaler.hangarUISlots, scaler.PDUISlots })
			{
				foreach (GameObject slot in slots)
				{
					if (slot.activeSelf)
					{
						string icon = slot.transform.childCount > 0 ? slot.transform.GetChild(0).gameObject.name : "empty";
						Console.WriteLine("  " + slot.name + " at " + slot.transform.anchoredPosition + ": " + icon);
					}
				}
			}
		}

		// 2. Unit card
		UIImageSpriteMarker marker = MakeCard(cruiser);
		Console.WriteLine("Unit card for " + cruiser.name + ": hull " + marker.unitHullAmount + ", shield " + marker.unitShieldAmount
			+ ", cost " + marker.cost + ", turret slots " + marker.amountTurretSlots + ", hangar slots " + marker.amountHangarSlots);

		// 3. Tooltip on the first turret slot button
		UIVisibilityManager manager = MakeToolTip();

		GameObject button = scaler.turretUISlots[0];
		button.AddComponent<UIToolTip>().tooltipLocalizationTerm = "Tooltips/TurretSlot";
		Input.mousePosition = new Vector3(320f, 240f, 0f);
		button.GetComponent<EventTrigger>().OnPointerEnter(new BaseEventData());
		Console.WriteLine("Pointer enters " + button.name + " at " + Input.mousePosition);
		for (int frame = 1; frame <= 7; frame++)
		{
			EngineLoop.RunFrame(0.1f);
			PrintToolTip(manager.mouseToolTip, "after " + (frame / 10f) + " s");
		}
		button.GetComponent<EventTrigger>().OnPointerExit(new BaseEventData());
		PrintToolTip(manager.mouseToolTip, "after the pointer leaves");
	}

	private static void PrintToolTip(GameObject mouseToolTip, string when)
	{
		Console.WriteLine("  Tooltip " + when + ": " + (mouseToolTip.activeSelf
			? "shown at " + mouseToolTip.transform.position + ": " + mouseToolTip.GetComponent<MouseToolTip>().toolTipText.text
			: "hidden"));
	}

	/// <summary>
	/// The build menu with its slot buttons, awake.
	/// </summary>
	public static UIBuildUnitScaler MakeMenu()
	{
		GameObject menu = new GameObject("BuildMenu");
		AddSlots(menu, "ButtonSlot", 6);
		AddSlots(menu, "HangarSlot", 5);
		AddSlots(menu, "PDSlot", 12);
		return menu.AddComponent<UIBuildUnitScaler>();
	}

	/// <summary>
	/// A unit card for the prefab; unitPrefab is set before Awake, as a scene's saved value is.
	/// </summary>
	public static UIImageSpriteMarker MakeCard(GameObject unitPrefab)
	{
		GameObject card = new GameObject("UnitCard");
		card.SetActive(false);
		UIImageSpriteMarker marker = card.AddComponent<UIImageSpriteMarker>();
		marker.unitPrefab = unitPrefab;
		card.SetActive(true);
		return marker;
	}

	/// <summary>
	/// The UI manager with its hidden mouse tooltip and the tooltip's label.
	/// </summary>
	public static UIVisibilityManager MakeToolTip()
	{
		UIVisibilityManager manager = new GameObject("UIVisibilityManager").AddComponent<UIVisibilityManager>();
		manager.mouseToolTip = new GameObject("MouseToolTip");
		manager.mouseToolTip.SetActive(false);
		GameObject label = new GameObject("Label");
		label.transform.SetParent(manager.mouseToolTip.transform, false);
		manager.mouseToolTip.AddComponent<MouseToolTip>().toolTipText = label.AddComponent<Text>();
		return manager;
	}

	private static void AddSlots(GameObject menu, string name, int count)
	{
		for (int i = 1; i <= count; i++)
		{
			new GameObject(name + i).transform.SetParent(menu.transform, false);
		}
	}

	/// <summary>
	/// A unit whose slot buttons stand in a row for each kind, and whose ShipSprite holds its tagged, empty
	/// ship slots.
	/// </summary>
	public static GameObject MakeUnit(string name, float hull, float shield, float cost, int turrets, int hangars, int pointDefenses)
	{
		GameObject unit = new GameObject(name);
		UnitUIScript unitUI = unit.AddComponent<UnitUIScript>();
		unitUI.amountTurrets = turrets;
		unitUI.amountHangars = hangars;
		unitUI.amountPDTurrets = pointDefenses;
		unitUI.turretUIPositions = Row(turrets, 60f);
		unitUI.hangarUIPositions = Row(hangars, 0f);
		unitUI.pdUIPositions = Row(pointDefenses, -60f);

		GameObject shipSprite = new GameObject("ShipSprite");
		shipSprite.transform.SetParent(unit.transform, false);
		PlayerShip ship = shipSprite.AddComponent<PlayerShip>();
		ship.maxHullAmount = hull;
		ship.maxShieldAmount = shield;
		ship.cost = cost;
		AddShipSlots(shipSprite, "TurretSlot", turrets);
		AddShipSlots(shipSprite, "Hangar", hangars);
		AddShipSlots(shipSprite, "PointDefense", pointDefenses);
		return unit;
	}

	private static Vector2[] Row(int count, float y)
	{
		Vector2[] positions = new Vector2[count];
		for (int i = 0; i < count; i++)
		{
			positions[i] = new Vector2(-100f + 40f * i, y);
		}
		return positions;
	}

	private static void AddShipSlots(GameObject shipSprite, string tag, int count)
	{
		for (int i = 1; i <= count; i++)
		{
			GameObject slot = new GameObject(tag + i);
			slot.tag = tag;
			slot.transform.SetParent(shipSprite.transform, false);
		}
	}

	/// <summary>
	/// Puts an item carrying its icon in the named ship slot.
	/// </summary>
	public static void Fit(GameObject unit, string shipSlot, string iconName)
	{
		GameObject item = new GameObject(iconName.Replace("Icon", ""));
		item.transform.SetParent(unit.transform.Find("ShipSprite").Find(shipSlot), false);
		item.AddComponent<UpgradableItem>().itemIcon = new GameObject(iconName);
	}
}
