/*
 * Builds a fixed catalogue of car specifications. The constructor fills CarsData through Add, one
 * car per call in the order written. Sort then reorders the added cars by ascending price and
 * replaces the array with the sorted one. The two static model-name lists are rebuilt on each
 * construction and are not read here.
 */
using System.Collections.Generic;

public class CarDataBase
{
	/// <summary>
	/// OldModels and NewModels each hold 28 entries, the same as the number of Add calls. Because
	/// they are static, each new CarDataBase replaces them for every reader.
	/// </summary>
	public static List<string> OldModels;
	public static List<string> NewModels;
	
	public CarInfo[] CarsData;
	
	/// <summary>
	/// Next free slot in CarsData; after the constructor it equals the number of cars stored.
	/// </summary>
	int AddedCount;
	
	public CarDataBase(byte _count)
	{
		OldModels = new List<string> { "Cruze S", "S40", "A1", "Avenger", "Cobalt SS", "Equinox", "Caliber", "GT", "E92", "TT",
			"gsdgs", "asdasd", "asfafasass", "sasasdas", "spremeshfg", "fsdfsdf",
			"A7", "Z4", "300", "CTS", "Camaro", "s78s7s", "dfjhdjfj", "E63", "Panamera", "Corvette C6", "Challenger", "V8 Vantage" };

		NewModels = new List<string> { "Stratum", "Admiral", "Alpha", "Hunter", "Intruder", "Patriot", "Landstalker", "Phoenix", "Sentinel", "Bullet", "Ninja",
			"Torino", "Ironclaw", "Mustang", "Supreme", "Banshee", "Premier", "Contender", "President", "Sultan", "Infernus", "Sabre",
			"Buffalo", "Infinity", "Cheetah", "Thunder", "Fighter", "Super GT" };
		
		
		// _count must be at least 28 or Add throws IndexOutOfRangeException; any extra slots stay
		// null until Sort drops them.
		CarsData = new CarInfo[_count];
		
		// Add(модель, масса, цена, объём, лошадки, привод, кол-во передач, количество обвесов)
			
		Add("Stratum", 1250, 23, 1.8f, 141, CarDriveE.Front, 5, 3);
		Add("Admiral", 1350, 27, 2.0f, 145, CarDriveE.Front, 5, 2);
		Add("Alpha",   1180, 29, 2.0f, 154, CarDriveE.Front, 5, 3);
		Add("Hunter",  1480, 31, 2.4f, 170, CarDriveE.Front, 5, 2);
		Add("Intruder",1300, 32, 2.0f, 182, CarDriveE.Front, 5, 2);
		Add("Patriot", 1660, 35, 2.4f, 186, CarDriveE.Front, 5, 2);
		Add("Landstalker", 1370, 36, 2.4f, 189, CarDriveE.Front, 5, 2);
		Add("Phoenix", 1395, 38, 3.2f, 192, CarDriveE.Front, 6, 3);
		
		Add("Banshee", 1185, 42, 2.0f, 198, CarDriveE.Back, 6, 2);
		Add("Sentinel", 1680, 45, 2.0f, 208, CarDriveE.Back, 6, 2);
		Add("Ninja", 1635, 47, 2.5f, 215, CarDriveE.Back, 6, 2);
		Add("Supreme", 1460, 49, 3.0f, 221, CarDriveE.Back, 6, 3);
		
		Add("Bullet", 1260, 52, 1.8f, 225, CarDriveE.Front, 6, 2);
		Add("Premier", 1800, 65, 2.8f, 245, CarDriveE.Front, 6, 2);
		Add("Contender", 1390, 71, 3.0f, 270, CarDriveE.Back, 6, 2);
		Add("President", 1805, 73, 3.6f, 284, CarDriveE.Back, 6, 3);
		Add("Sultan", 1870, 76, 3.6f, 292, CarDriveE.Back, 6, 2);
		Add("Mustang", 1530, 78, 4.6f, 300, CarDriveE.Back, 6, 2);
		Add("Infernus", 1700, 82, 3.6f, 307, CarDriveE.Back, 6, 3);
		Add("Buffalo", 2150, 89, 4.5f, 325, CarDriveE.Back, 6, 3);
		Add("Infinity", 1530, 90, 3.0f, 330, CarDriveE.Back, 6, 2);

		Add("Cheetah", 1770, 95, 4.2f, 365, CarDriveE.Front, 6, 3);
		Add("Sabre", 1680, 98, 6.5f, 378, CarDriveE.Back, 6, 3);
		Add("Torino", 1588, 102, 5.8f, 386, CarDriveE.Back, 6, 3);
		Add("Thunder", 1350, 106, 6.0f, 390, CarDriveE.Back, 6, 2);
		Add("Fighter", 1880, 110, 6.0f, 425, CarDriveE.Back, 6, 2);
		Add("Super GT", 1500, 135, 4.7f, 445, CarDriveE.Back, 6, 3);
		Add("Ironclaw", 1770, 156, 3.8f, 480, CarDriveE.Back, 6, 2);
		
		// Passing AddedCount keeps the null slots from being read. The listed prices already rise
		// from 23 to 156 with no ties, so the order comes out the same as added.
		Sort(AddedCount);
	}
	
	/// <summary>
	/// Argument order here differs from the CarInfo constructor; AddedCount advances once per call
	/// and is never reset.
	/// </summary>
	private void Add(string _model, int _weight, int _price, float _volume, int _power, CarDriveE _drive, int _gears_count, int _kits_count)
	{
		CarsData[AddedCount] = new CarInfo(_model, _drive, _power, _volume, _price, _weight, _gears_count, _kits_count);
		AddedCount++;
	}
	
	/// <summary>
	/// Selection sort over a copy of the prices. A parallel index array is swapped in step with it,
	/// so each car is placed only once, at the end.
	/// </summary>
	private void Sort(int _count)
	{
		CarInfo[] copy = new CarInfo[_count];
		int[] index = new int[_count];
    	int[] price = new int[_count];
		int n = _count - 1;
		
    	for (int i = 0; i < _count; i++) {
       		price[i] = CarsData[i].Price;
			index[i] = i;
		}
		
	    for (int i = 0; i < n; i++)
	    {
	       	// Example: prices {40, 30, 50} leave index as {1, 0, 2}, because the first pass finds
	       	// 30 at j = 1 and swaps it into slot 0.
	       	int min = i;
       		for (int j = i + 1; j <= n; j++)
				if (price[j] < price[min])
	            	min = j;
	                         
	        int temp_p = price[i];
			int temp_i = index[i];
	        price[i] = price[min];
			price[min] = temp_p;
			index[i] = index[min];
			index[min] = temp_i;
		}
		
		// Only the cars added are sorted, so CarsData holds exactly those cars.
		for (int i = 0; i < _count; i++) {
			copy[i] = CarsData[index[i]];
		}
		
		// Any reference taken to the old array keeps the unsorted order.
		CarsData = copy;
	}
}
