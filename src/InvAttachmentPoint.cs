using UnityEngine;

/// <summary>
/// This script, when attached to a child object, let's you attach another prefab to that child object.
/// For example, you could set up an item prefab with an attachment point for optional gems, and you would
/// then be able to attach any prefab you want to that attachment point -- even at run-time!
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;
	GameObject mPrefab;
	GameObject mChild;

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again keeps the existing instance and returns it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null)
			{
				// The old instance goes first so only one child ever hangs on this point. Passing
				// null just clears it.
				Destroy(mChild);
			}

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform ct = mChild.transform;
				// After parenting, the local values are reset so the child sits exactly on the
				// point at its own prefab scale.
				ct.parent = t;
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
