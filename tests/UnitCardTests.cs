/*
 * Makes a card for a cruiser whose ShipSprite also holds an untagged Engine child. The card should
 * read hull, shield and cost, and count only the four turret and two hangar slots.
 */
using UnityEngine;
using Xunit;

public class UnitCardTests
{
	[Fact]
	public void ReadsHullShieldCostAndCountsOnlyTurretAndHangarSlots()
	{
		GameObject unit = Program.MakeUnit("Cruiser", 1200f, 800f, 450f, 4, 2, 6);
		new GameObject("Engine").transform.SetParent(unit.transform.Find("ShipSprite"), false);

		UIImageSpriteMarker marker = Program.MakeCard(unit);

		Assert.Equal(new[] { 1200f, 800f, 450f, 4f, 2f },
			new[] { marker.unitHullAmount, marker.unitShieldAmount, marker.cost, marker.amountTurretSlots, marker.amountHangarSlots });
	}
}
