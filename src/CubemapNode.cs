/*
 * Holds per-node cubemap settings and draws a cNode.png gizmo icon at the node's position.
 */
using UnityEngine;

public class CubemapNode : MonoBehaviour {
	public Cubemap cubemap;

	public int resolution = 32;
	public bool overrideResolution;
	public bool allowCubemapGeneration = true;
	public bool allowGeneratePNG = true;
	public bool allowAssign = true;

	void OnDrawGizmos(){
		Gizmos.DrawIcon (transform.position, "cNode.png");
	}

}
