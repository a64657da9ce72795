/*
 * On click, equips one random item from the first InvDatabase entry on the assigned equipment,
 * with random quality and level.
 */
using UnityEngine;

/// <summary>
/// Attach this script to your object for quick RPG inventory testing.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		int max = 12;


		var items = InvDatabase.list[0].items;

		// Returns early on an empty list, because Random.Range(0, 0) would give index 0 into an
		// empty list.
		if (items.Count == 0) return;


			int index = Random.Range(0, items.Count);
			InvBaseItem baseItem = items[index];
			// The list index, not an ID read from the item, is passed as the item's ID.
			InvGameItem gameItem = new InvGameItem(index, baseItem);
			gameItem.quality = (InvGameItem.Quality)Random.Range(0, max);
			gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
			equipment.Equip(gameItem);

	}
}
