using UnityEngine;

/// <summary>
/// Inventory slot specialized for Equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem
	{
		// With no equipment linked, the slot shows as empty.
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	/// <summary>
	/// Equip the item.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment linked, the item is handed back unchanged, so nothing is lost.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
