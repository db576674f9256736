/// <summary>
/// Lists the upgradeable car parts, plus a numbered PartFirm enum whose fourteen members run from 0
/// to 13.
/// </summary>
public enum UpgradeCarPartsE
{
	Engine,
	Turbo,
	Transmission,
	Nitro,
	Weight,
	Tires
}

// ================================ Firms ================================
enum PartFirm
{
	CHV = 0,
	BVR = 1,
	PRH = 2,
	VLV = 3,
	DDG = 4,
	ADI = 5,
	ALF = 6,
	MSB = 7,
	LXS = 8,
	CRL = 9,
	CDL = 10,
	FRD = 11,
	STM = 12,
	NSN = 13
}
