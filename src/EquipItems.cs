/*
 * Equips a fixed list of items on this object once, at start, then removes the component. Each
 * listed ID is looked up in InvDatabase and equipped on an InvEquipment component, which is added
 * if missing, with a random quality and item level.
 */
using UnityEngine;

/// <summary>
/// Attach this script to your object for quick RPG inventory testing.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment inv = GetComponent<InvEquipment>();
			if (inv == null) inv = gameObject.AddComponent<InvEquipment>();

			// The int overload of Random.Range excludes its upper bound, so quality is drawn from
			// 0 to 11.
			int max = 12;


				for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
				{
					int itemID = itemIDs[i];
					InvBaseItem baseItem = InvDatabase.FindByID(itemID);

					if (baseItem != null)
					{
						InvGameItem gameItem = new InvGameItem(itemID, baseItem);
						gameItem.quality = (InvGameItem.Quality)Random.Range(0, max);
						gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
						inv.Equip(gameItem);
					}
					else Debug.LogWarning("Can't resolve the item ID of " + itemID);
				}

		}
		// Runs even when itemIDs is null or empty, so the component never outlives its first
		// Start.
		Destroy(this);
	}
}
