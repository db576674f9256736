/*
 * Names one material texture slot on a GameObject that receives a reflection cubemap.
 */
using UnityEngine;

public struct ReflectionObject {
	public GameObject	GO;
	public int		MaterialID;
	public string	PropertyName;
	public bool		MinorObject;
}
