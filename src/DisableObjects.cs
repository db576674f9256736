/*
 * Collects every Renderer under theObject once at start, then turns them all off when a collider
 * enters this object's trigger and back on when one leaves.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour
{
		private Renderer[] renders;
		public GameObject theObject;

		void Start ()
		{
				// Searches theObject itself as well as its active descendants.
				Component[] _comps = theObject.transform.GetComponentsInChildren (typeof(Renderer));
				renders = new Renderer[_comps.Length];
				for (int c = 0; c < _comps.Length; c++) {
						renders [c] = _comps [c] as Renderer;
				}
				if (renders == null) {
						renders = new Renderer[0];
				} 
		}

		void OnTriggerEnter ()
		{
				foreach (Renderer _render in renders) {
						_render.enabled = false;
				}
		}

		void OnTriggerExit ()
		{
				foreach (Renderer _render in renders) {
						_render.enabled = true;
				}
		}
}
