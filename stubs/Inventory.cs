// Stand-in for NGUI's inventory kit, which the example scripts in src/ build on: item kinds, items,
// the item databases, equipment with attachment points, storage and the slots a player taps.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Head, Body }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	/// <summary>The prefab hung on the attachment point of the item's slot.</summary>
	public GameObject attachment;
}

public class InvGameItem
{
	/// <summary>Twelve grades, 0 to 11.</summary>
	public enum Quality { Broken, Poor, Worn, Plain, Common, Fine, Good, Superior, Rare, Epic, Mythic, Legendary }

	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}

	public string name { get { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; } }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>The databases in the scene.</summary>
	public static InvDatabase[] list { get { return (InvDatabase[])FindObjectsOfType(typeof(InvDatabase)); } }

	public static InvBaseItem FindByID(int id)
	{
		return list.SelectMany(db => db.items).FirstOrDefault(item => item.id == id);
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>Puts the item in its own slot; false if it has none.</summary>
	public bool Equip(InvGameItem item)
	{
		return item != null && Replace(item.baseItem.slot, item) != item;
	}

	/// <summary>Puts the item (or nothing) in the slot and hands back the one it displaces; an item of another slot is handed back.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (slot == InvBaseItem.Slot.None || (item != null && item.baseItem.slot != slot)) return item;
		InvGameItem previous = GetItem(slot);
		equipped[slot] = item;
		// InvAttachmentPoint is one of the scripts that build on this kit, so it is reached by name.
		foreach (MonoBehaviour point in GetComponentsInChildren<MonoBehaviour>())
			if (point.GetType().Name == "InvAttachmentPoint" && slot.Equals(point.GetType().GetField("slot").GetValue(point)))
				point.gameObject.SendMessage("Attach", item != null ? item.baseItem.attachment : null);
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return equipped.TryGetValue(slot, out item) ? item : null;
	}
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	readonly Dictionary<int, InvGameItem> stored = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem(int slot)
	{
		InvGameItem item;
		return stored.TryGetValue(slot, out item) ? item : null;
	}

	/// <summary>Stores the item in the slot and hands back the one it displaces; past the last slot the item is handed back.</summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		InvGameItem previous = GetItem(slot);
		stored[slot] = item;
		return previous;
	}
}

/// <summary>A slot a player taps: the item held under the finger and the slot's item change places.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	static InvGameItem held;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		held = Replace(held);
	}

	void Update()
	{
		if (label != null) label.text = observedItem != null ? observedItem.name : "";
	}
}
