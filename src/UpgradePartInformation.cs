/*
 * Describes one upgrade part. It takes its localized name and text by enum value, prices each
 * level against the user's current car, and turns feature factors into stat gains.
 */
using System;

public struct UpgradePartInformation
{
    public string Name;
    public string Description;

    public int Id;

    public UpgradeCarPartsE Part;

    public float[] Features;
    public float Price;

    public UpgradePartInformation(UpgradeCarPartsE _part, float[] _features, float _price)
    {
        this.Part = _part;
        this.Features = _features;
        this.Price = _price;

        this.Id = (int)this.Part;
		Name = Configuration.LangStruct.UpgradePartsName[Id];
		// Upper-cases only the first character, so "engine" becomes "Engine"; an empty name makes
		// Remove(1) throw.
		Name = Name.Remove(1).ToUpper() + Name.Remove(0, 1);
		Description = Configuration.LangStruct.UpgradePartsInformation[Id];
    }

    // note: возвращает цену для указанного уровня
    public float CalculatePrice(int Level)
    {
        // Only levels 0 to 3 are priced; any other level yields 0.
        if (Level >= 0 && Level < 4)
        {
            // Each level adds a quarter of the base price: Price 0.2 at level 2 gives 0.2 + 0.1 =
            // 0.3, and with a car price of 50 that is 15.
            return (Price + (Price / 4f * Level)) * StaticCarsController.UserCurrentCar.Price;
        }

        new Exception("Invalid Level Upgrade! Level: " + Level);
        return 0;
    }

    // note: возвращает значение улучшения, Level - 1 уровни
    public float CalculateImprovement(int Level, int FeatureNumber)
    {
        return CalculateImprovement(false, Level, FeatureNumber);
    }

    // note: возвращает значение улучшения, Level - 1 уровни
    // total - вернет значение улучшения для total=true - всего уровней для total=false - последнего уровня
    public float CalculateImprovement(bool total, int Level, int FeatureNumber)
    {
        // Accepts levels 0 to 4, one more than CalculatePrice does; any other level returns -1.
        if (Level >= 0 && Level <= 4)
        {
            float baseSum = StaticCarsController.BaseParameters[FeatureNumber];
            float result = total ? baseSum : 0;

            if (total)
            {

                // The total ignores Level and this part's own Features. It sums all six parts'
                // current levels, each further level worth less: base 200, factor 0.1 and two
                // levels add 20 + 20/1.15 ≈ 17.39.
                for (int j = 0; j < 6; j++)
                {
                    int curLevel = StaticCarsController.UpgradesLevels[j];

                    float[] curFeatures = StaticCarsController.UpgradeParts[j].Features;

                    for (int i = 0; i < curLevel; i++)
                    {
                        if (FeatureNumber != 3)
                        {
                            if (curLevel != 0)
                            {
                                result += ((baseSum * curFeatures[FeatureNumber])) / (1 + (i * 0.15f));
                            }
                        }
                        else
                        {
                            // Feature 3 is a flat amount per level, neither scaled by the base nor
                            // rounded.
                            result += (curFeatures[3]);
                        }
                    }
                }
                if (FeatureNumber != 3)
                    result = (float)Math.Round(result);
            }
            else
            {
                if (FeatureNumber != 3)
                {
                    // This covers this part's given level alone: level 1 gives base times factor,
                    // and level 3 divides that by 1.3.
                    result = ((baseSum * Features[FeatureNumber]) / (1 + (Level - 1) * 0.15f));
                    result = (float)Math.Round(result);

                }
                else
                {
                    result = Features[FeatureNumber];
                }
            }

            return result;
        }
        else
        {
            return -1;
        }
    }
}
