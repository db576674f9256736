using UnityEngine;

/// <summary>
/// Attachment point is used to indicate where attachments take place. For example, a piece of armor would attach at the "torso" attachment point, a weapon would attach to the "right hand" attachment point, and so on.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	// If shown in an inspector window, the value of this variable will be used to find the matching attachment
	public InvBaseItem.Slot slot = InvBaseItem.Slot.None;

	// Object that's currently attached
	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified object to this game object.
	/// This function is provided for the sake of consistency.
	/// It does the same thing as just calling NGUITools.AddChild.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// No need to continue if the prefab wasn't changed
		if (mPrefab != prefab)
		{
			// Repeating the same prefab returns the existing child without making a new one.
			mPrefab = prefab;

			// Only one attachment lives here; the previous one is removed before any replacement.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform myTrans = transform;
				mChild = Instantiate(mPrefab, myTrans.position, myTrans.rotation) as GameObject;

				Transform t = mChild.transform;
				// Parenting keeps world placement, so the local values are reset afterwards to sit
				// exactly on the point at unit scale, whatever the prefab's own scale.
				t.parent = myTrans;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;	
			}
		}
		return mChild;
	}
}
