using UnityEngine;

/// Car state
enum DriveType
{
  /// Front
  Front,
  /// Rear
	Rear,
  /// Full
  Full,
};

enum CylDisp {
	/// line cylinder
	L,
	/// V-type cylinder
	V,
	/// W-type cylinder
	W
};

struct CarGeneralStruct
{
  /// Name.
  public string Name;
}

struct CarTransmissionStruct
{
		int GearCount;
  /// Torgue.
  float PowerHP;
  /// Drive
  DriveType Drive;
}
