using UnityEngine;

/// <summary>
/// Attach this script to the UI button and point it to the "equipment" script that will accept the item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Look through all items in the first database
		System.Collections.Generic.List<InvBaseItem> items = InvDatabase.list[0].items;

		// An empty first database leaves the equipment unchanged.
		if (items.Count == 0) return;

		int highestQuality = 12;

		// Pick a random item
		int i = Random.Range(0, items.Count);
		InvBaseItem bs = items[i];

		// Generate an item from it
		InvGameItem item = new InvGameItem(i, bs);
		// Random.Range with ints excludes the upper bound, so quality is 0 to 11.
		item.quality = (InvGameItem.Quality)Random.Range(0, highestQuality);
		item.itemLevel = NGUITools.RandomRange(bs.minItemLevel, bs.maxItemLevel);

		// Attempt to equip the item
		equipment.Equip(item);
	}
}
