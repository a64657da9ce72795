using UnityEngine;

#pragma warning disable 0109

/// <summary>
/// Attach to a panel with items to make them act as a single item slot in the UI.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Equipment script whose inventory we'll be modifying.
	/// </summary>

	public InvEquipment equipment;

	/// <summary>
	/// Slot type to sync with.
	/// </summary>

	public InvBaseItem.Slot slot;

	/// <summary>
	/// Item that's being observed.
	/// </summary>

	protected override InvGameItem observedItem
	{
		get
		{
			// Without equipment, the slot reports no item.
			return (equipment != null) ? equipment.GetItem(slot) : null;
		}
	}

	/// <summary>
	/// Retrieve the item from the slot.
	/// </summary>

	protected override InvGameItem Replace(InvGameItem item)
	{
		// Without equipment, the offered item is returned unchanged, so nothing is swapped into
		// the slot.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
