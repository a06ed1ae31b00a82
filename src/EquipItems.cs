using UnityEngine;

/// <summary>
/// Runs on Start and Equips all the items from the list.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = this.GetComponent<InvEquipment>();
			// Adds an equipment component if the object has none, so the items always have
			// somewhere to go.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			int highestQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bs = InvDatabase.FindByID(id);

				if (bs != null)
				{
					InvGameItem item = new InvGameItem(id, bs);
					// Random.Range with ints excludes the upper bound, so quality is 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, highestQuality);
					item.itemLevel = NGUITools.RandomRange(bs.minItemLevel, bs.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// This script is no longer needed -- remove it
		Destroy(this);
	}
}
