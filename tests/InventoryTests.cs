/*
 * Each test starts a fresh game and checks the equipment held by the "Equipment" object, then
 * drives the item slots with taps. Starting equips the sword and shield and removes the EquipItems
 * component. An unknown item ID is logged and skipped. The random button fills the head slot.
 * Tapping a slot lifts its item into UIItemSlot.carried, and tapping another slot puts it back.
 */
using UnityEngine;
using Xunit;

public class InventoryTests
{
	/// <summary>
	/// Looked up by name on each use, so it finds the object of the current run after every
	/// Game.Start.
	/// </summary>
	static InvEquipment Equipment { get { return GameObject.Find("Equipment").GetComponent<InvEquipment>(); } }

	[Fact]
	public void EquipItemsEquipsItsIDsAtStartAndGoes()
	{
		Game.Start();
		InvGameItem sword = Equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Equal("Sword", sword.name);
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.InRange(sword.itemLevel, 1, 10);
		Assert.Equal("Shield", Equipment.GetItem(InvBaseItem.Slot.Shield).name);
		Assert.Null(GameObject.Find("Equipment").GetComponent<EquipItems>());
		// The slot label only shows the sword after this short wait.
		Game.Run("wait 0.1");
		Assert.Equal("Sword", GameObject.Find("WeaponSlot").GetComponent<UILabel>().text);
	}

	[Fact]
	public void AnUnknownIDIsLoggedAndSkipped()
	{
		Game.Start();
		GameObject more = new GameObject("More");
		more.AddComponent<EquipItems>().itemIDs = new[] { 99, 2 };
		Game.Run("wait 0.1");
		Assert.Contains("Can't resolve the item ID of 99", Game.Output.ToString());
		Assert.Equal("Helmet", more.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Head).name);
	}

	[Fact]
	public void TheRandomButtonEquipsAndASlotTapSwaps()
	{
		Game.Start();
		// The random button can then only pick from the entries that remain, and the assertion
		// below expects a head item from them.
		InvDatabase.list[0].items.RemoveRange(0, 2);
		Game.Run("tap RandomItem");
		Assert.InRange(Equipment.GetItem(InvBaseItem.Slot.Head).itemLevel, 5, 20);
		Game.Run("tap WeaponSlot", "wait 0.1");
		Assert.Equal("Sword", UIItemSlot.carried.name);
		Assert.Equal("", GameObject.Find("WeaponSlot").GetComponent<UILabel>().text);
		// Tapping the shield slot leaves nothing carried, and tapping the weapon slot puts the
		// sword back, so both items end where they began.
		Game.Run("tap ShieldSlot", "tap WeaponSlot");
		Assert.Null(UIItemSlot.carried);
		Assert.Equal("Sword", Equipment.GetItem(InvBaseItem.Slot.Weapon).name);
		Assert.Equal("Shield", Equipment.GetItem(InvBaseItem.Slot.Shield).name);
	}
}
