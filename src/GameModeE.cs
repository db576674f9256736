/*
 * Lists the game's top-level modes, including race, garage, shop and studio.
 */
using UnityEngine;

public enum GameModeE {
	Main,
	Race,
	Garage,
	Shop,
	Studio,
}
