/*
 * Enums selecting the color picker's shape (wheel or box) and orientation.
 */
using UnityEngine;

public enum CPMODE {
	COLORWHEEL,
	COLORBOX
}

public enum CPORIENTATION {
	VERTICAL,
	HORIZONTAL
}
