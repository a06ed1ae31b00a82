using UnityEngine;

/// <summary>
/// Slot that handles item storage.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	protected override InvGameItem observedItem
	{
		// With no storage linked, the slot shows as empty.
		get { return (storage != null) ? storage.GetItem(slot) : null; }
	}

	/// <summary>
	/// Store the specified item in the storage.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no storage linked, the item is handed back unchanged, so nothing is lost.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
