/// <summary>
/// Holds one car's specification in public fields; the constructor copies each argument and stores
/// the model string in both Name and Model.
/// </summary>
public class CarInfo
{
	public string Name;
	public string Model;
    public int Price;
    public int Power;
    public int Weight;
    public int KitsCount;
	public int GearsCount;
	
    public float Volume;
	public CarDriveE Drive;
	
	public CarInfo(string _model, CarDriveE _drive, int _power, float _volume, int _price, int _weight, int _gears_count, int _kits_count)
	{
		Name = _model;
		Model = _model;
		Weight = _weight;
		Drive = _drive;
		Price = _price;
		Power = _power;
		Volume = _volume;
		GearsCount = _gears_count;
		KitsCount = _kits_count;
	}
}
