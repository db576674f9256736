/*
 * Keeps player progress and settings in one HistoryStruct and moves it to and from PlayerPrefs.
 * Reflection walks the struct's public instance fields, and each field is stored under "History:"
 * plus its name. Load builds a fresh instance and fills it from the stored values. It then hands
 * that same instance to Configuration.Data and its GameTime to MenuController.GameTime. Save pulls
 * the live game time back, writes every field, then calls Load, so after a save Data is a new
 * object rebuilt from what was just written.
 */
using UnityEngine;
using System;
using System.Text;
using System.Reflection;
using System.Xml.Serialization;

public class HistoryStruct
{
    public int CurrentUnit;
    public int CurrentLanguage;
    public int SavedCamera;
    public int CurrentMusicLevel;
    public int CurrentSoundsLevel;
    public int GraphicsQualityLevel;
    public bool GraphicsShowFPS;
    public bool ShowRatingWindow;
    public bool CancelRatingWindow;
    public int AfterShowRatingRaces;
    public bool ChangeDefaultCamera;
    public long LastSynchronization;
    public string[] Cars;
    public string[] CarsBodyKits;
    public int[] UpgradesCount;
    public int[] PaintsCount;
    public bool NotFirstRace;
    public bool NotFirstLaunch;
    public int CurrentCar;
    public SecInt CarsCount;
    public SecInt BuyCars;
    public SecFloat RacesTime;
    public SecFloat GameTime;
    public SecFloat FPSGarage;
    public SecFloat FPSRace;
    public SecInt RaceCount;
    public SecInt RaceWin;
    public SecInt Shifts;
    public SecInt GoodShifts;
    public SecInt PerfectShifts;
    public SecFloat EarnedMoney;
    public SecFloat SpentMoney;
    public SecFloat CurrentMoney;
    public SecFloat BestTime402m;
    public SecFloat BestTime804m;
    public SecFloat BestAccelTime0to60;
    public SecFloat BestAccelTime0to100;
    public SecFloat MaxSpeed;
    public SecFloat MaxFinishSepartionTime;
    /// <summary>
    /// Load fills this array in place, so this length caps how many stored flags are read back;
    /// StaticRaceController indexes it as level times LEVEL_CARRER_RACES_COUNT plus race index.
    /// </summary>
    public bool[] CarrerRacesWin = new bool[Configuration.LEVEL_CARRER_RACES_COUNT * 16];
}

public static class HistoryController
{
    public static HistoryStruct Data;

    public static void Load()
    {
        Data = new HistoryStruct();

        Type HType = typeof(HistoryStruct);

        // The name arrays are sized from the CarsCount field that Save writes under this same key.
        // They must exist before the loop, because the loop only fills arrays that are already
        // present.
        int CarsCount = PlayerPrefs.GetInt("History:CarsCount", 0);
        Data.Cars = new string[CarsCount];
        Data.CarsBodyKits = new string[CarsCount];
        Data.UpgradesCount = new int[6];
        Data.PaintsCount = new int[2];

        foreach (FieldInfo fi in HType.GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type fiType = fi.FieldType;
            string name = "History:" + fi.Name;
            if (fiType.IsArray)
            {
                string load_string = PlayerPrefs.GetString(name);
                // A missing key reads as empty and leaves the array at its defaults. Otherwise
                // only the first min(stored, allocated) entries are copied: "1;0;1" into two slots
                // drops the third value, and one value into two slots leaves the second at its
                // default.
                if (load_string != string.Empty)
                {
                    string[] temp_array = load_string.Split(new char[] { ';' });

                    Array set_array = (Array)fi.GetValue(Data);
                    int min_len = Mathf.Min(temp_array.Length, set_array.Length);
                    for (int i = 0; i < min_len; ++i)
                    {
                        if (fiType == typeof(bool[])) ((bool[])set_array)[i] = (Convert.ToInt32(temp_array[i]) == 1);
                        else if (fiType == typeof(int[])) ((int[])set_array)[i] = Convert.ToInt32(temp_array[i]);
                        else if (fiType == typeof(string[])) ((string[])set_array)[i] = temp_array[i];
                    }
                    fi.SetValue(Data, set_array);
                }
            }
            else if (fiType == typeof(SecInt)) fi.SetValue(Data, new SecInt(PlayerPrefs.GetInt(name), fi.Name.Length));
            else if (fiType == typeof(int)) fi.SetValue(Data, PlayerPrefs.GetInt(name));
            else if (fiType == typeof(long)) fi.SetValue(Data, Convert.ToInt64(PlayerPrefs.GetString(name, "0")));
            else if (fiType == typeof(SecFloat)) fi.SetValue(Data, new SecFloat(PlayerPrefs.GetFloat(name), fi.Name.Length));
            else if (fiType == typeof(float)) fi.SetValue(Data, PlayerPrefs.GetFloat(name));
            else if (fiType == typeof(bool)) fi.SetValue(Data, (PlayerPrefs.GetInt(name, 0) == 1 ? true : false));
        }
        Configuration.Data = Data;
        MenuController.GameTime = Data.GameTime;
    }

    public static void Save()
    {
        // The & operator keeps the field's factor but takes MenuController's current time as the
        // value, so elapsed play time reaches the saved data.
        Data.GameTime &= MenuController.GameTime;

        Type HType = typeof(HistoryStruct);
        foreach (FieldInfo fi in HType.GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type fiType = fi.FieldType;
            string name = "History:" + fi.Name;

            if (fiType.IsArray)
            {
                Array saveArray = (Array)fi.GetValue(Data);
                int len = saveArray.Length;
                string save_string = string.Empty;
                for (int i = 0; i < len; ++i)
                {
                    string save_value = string.Empty;
                    if (fiType == typeof(bool[])) save_value = (((bool[])saveArray)[i] ? 1 : 0).ToString();
                    else if (fiType == typeof(int[])) save_value = ((int[])saveArray)[i].ToString();
                    else if (fiType == typeof(string[])) save_value = ((string[])saveArray)[i];
                    // Separators go only between entries, so an empty array saves an empty string,
                    // which Load then skips.
                    save_string += save_value + (len != i + 1 ? ";" : string.Empty);
                }
                PlayerPrefs.SetString(name, save_string);
            }
            else if (fiType == typeof(SecInt)) PlayerPrefs.SetInt(name, (int)(SecInt)fi.GetValue(Data));
            else if (fiType == typeof(int)) PlayerPrefs.SetInt(name, (int)fi.GetValue(Data));
            else if (fiType == typeof(long)) PlayerPrefs.SetString(name, ((long)fi.GetValue(Data)).ToString());
            else if (fiType == typeof(SecFloat)) PlayerPrefs.SetFloat(name, (float)(SecFloat)fi.GetValue(Data));
            else if (fiType == typeof(float)) PlayerPrefs.SetFloat(name, (float)fi.GetValue(Data));
            else if (fiType == typeof(bool)) PlayerPrefs.SetInt(name, ((bool)fi.GetValue(Data)) ? 1 : 0);
        }
        // Reloading resizes Cars and CarsBodyKits to the saved CarsCount and re-links
        // Configuration.Data and MenuController.GameTime to the new instance.
        Load();
    }
}
