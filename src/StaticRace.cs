/*
 * Builds the RaceData for the next race: rival car, its power and upgrades, distance and prize.
 * Power bounds come in pairs from CurrentCarInfo.LevelsPowers and rival cars from
 * Configuration.CarsDB. Career prizes also read the per-race flags loaded into Configuration.Data.
 * The shorter overloads pass Low difficulty and -1 as the car id, which in quick mode means a
 * random rival.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public static class StaticRaceController
{
    public static BeforeRaceInfoStruct BeforeRaceData;
    public static AfterRaceInfoStruct AfterRaceData;

    public static bool AfterRace = false;

    public static RaceData CalculateNextRaceInfo(RaceModeTypeE _mode, int _index, int _powerLevel)
    { return CalculateNextRaceInfo(_mode, _index, _powerLevel, RaceDifficultyTypeE.Low, -1); }
    public static RaceData CalculateNextRaceInfo(RaceModeTypeE _mode, int _index, int _powerLevel, RaceDifficultyTypeE _difficulty)
    { return CalculateNextRaceInfo(_mode, _index, _powerLevel, _difficulty, -1); }

    public static RaceData CalculateNextRaceInfo(RaceModeTypeE _mode, int _index, int _powerLevel, RaceDifficultyTypeE _difficulty, int _necessary_car_id)
    {
        RaceData NextRaceData = new RaceData();
        NextRaceData.PowerLevel = _powerLevel;

        CarInfo[] NpcCarsData = Configuration.CarsDB.CarsData;
        RaceDistanceTypeE RaceDistance = RaceDistanceTypeE.HalfMile;

        int[] PowerLevels = CurrentCarInfo.LevelsPowers;

        int[] RivalUpgradesLevels = new int[6] { 0, 0, 0, 0, 0, 0 };
        int RivalCarId = 0;
        int RivalCarPower = 0;

        int NpcCarsLength = NpcCarsData.Length;

        // _powerLevel counts from 1, and LevelsPowers holds a medium and a max value per level, so
        // level 2 reads entries 2 and 3.
        int k = _powerLevel - 1;
        int medium_level_power = PowerLevels[k * 2];
        int max_level_power = PowerLevels[k * 2 + 1];

        float PrizeCost = 0;
        if (_mode == RaceModeTypeE.Career)
        {
            int CARRER_RACES = Configuration.LEVEL_CARRER_RACES_COUNT;
            bool WinOnFirstTime = Configuration.Data.CarrerRacesWin[k * CARRER_RACES + _index];
            int[,] RCIds = new int[13, 8] {
                { 0, 1, 2, 3, 4, 5, 6, 7 },
                { 3, 4, 5, 6, 7, 8, 9, 10 },
                { 7, 8, 9, 10, 11, 12, 13, 14 },
                { 10, 11, 12, 13, 14, 15, 16, 17 },
                { 11, 12, 14, 13, 15, 16, 14, 16 },
                { 16, 17, 18, 19, 20, 22, 27, 25 },
                { 18, 19, 17, 20, 21, 24, 23, 27 },
                { 20, 21, 22, 23, 24, 25, 26, 27 },
                { 23, 25, 24, 26, 24, 27, 26, 26 },
                { 25, 23, 22, 24, 26, 25, 24, 27 },
                { 22, 24, 23, 25, 24, 27, 24, 25 },
                { 24, 23, 24, 25, 26, 27, 27, 26 },
                { 25, 24, 23, 25, 26, 25, 27, 27 }
            };

            // RCIds rows are levels and its columns are race indexes, so k must stay within 0..12
            // and _index within 0..7.
            RivalCarId = RCIds[k, _index];
            bool LastRace = _index + 1 == CARRER_RACES;
            float max_power_delta = (max_level_power - medium_level_power);
            float power_k = 0.8f;
            // The share of the medium-to-max gap is 0.8 up to k 4, then (13 - k) tenths, down to
            // 0.1 at k 12.
            if (k > 4) { power_k = (11 - k + 2) * 0.1f; }
            // Dividing by the races left makes later rivals stronger. With a gap of 100 and a
            // share of 0.8, the last race adds 80 and the one before it adds 40.
            int max_power_plus = Convert.ToInt32(max_power_delta * power_k / (CARRER_RACES - _index));

            RivalCarPower = medium_level_power + max_power_plus;

            RivalUpgradesLevels = new int[6] { 0, 0, 0, _index, (_index > 5 ? _index - 5 : 0), _index };
            RaceDistance = RaceDistanceTypeE.HalfMile;
            if (_index == 1 || _index == 5)
                RaceDistance = RaceDistanceTypeE.QuarterMile;

            // Power level 2, race 3 gives 3750. A set win flag halves it to 1875; otherwise the
            // last race doubles it, so halving takes precedence.
            PrizeCost = 1500 * _powerLevel + (_index) * 250;
            if (WinOnFirstTime)
                PrizeCost /= 2;
            else if (LastRace)
                PrizeCost *= 2;
        }
        else if (_mode == RaceModeTypeE.Quick)
        {
            if (_necessary_car_id == -1)
            {
                List<int> randomarr = new List<int>();

                int pw = k;
                if (pw > 0) pw--;
                // The lower bound is the medium power of the level below, never below pair 0 nor
                // above entry 10: k 3 uses entry 4 and k 8 uses entry 10.
                int min_level_power = PowerLevels[(pw <= 5 ? pw * 2 : 10)];

                for (int i = 0; i < NpcCarsLength; ++i)
                { int car_power = NpcCarsData[i].Power; if (car_power >= min_level_power && car_power <= max_level_power) randomarr.Add(i); }
                // Range over ints excludes the upper bound, so any of the matching cars is picked;
                // an empty match list throws here.
                RivalCarId = randomarr[UnityEngine.Random.Range(0, randomarr.Count)];
            }
            else
            {
                RivalCarId = _necessary_car_id;
            }

            int power_plus = 0;
            float max_power_delta = (max_level_power - medium_level_power);
            if (_difficulty == RaceDifficultyTypeE.Low)
            {
                // With a gap of 120, Low adds 20, Medium 60 and Hard 100; any other difficulty
                // adds nothing and keeps zero upgrades.
                power_plus = Convert.ToInt32(max_power_delta / 6.0f);
            }
            else if (_difficulty == RaceDifficultyTypeE.Medium)
            {
                power_plus = Convert.ToInt32(max_power_delta / 2.0f);
                RivalUpgradesLevels = new int[6] { 0, 0, 0, 2, 1, 2 };
            }
            else if (_difficulty == RaceDifficultyTypeE.Hard)
            {
                power_plus = Convert.ToInt32(max_power_delta / 1.2f);
                RivalUpgradesLevels = new int[6] { 0, 0, 0, 4, 2, 4 };
            }

            RivalCarPower = medium_level_power + power_plus;

            // In quick mode the index selects the distance by the enum's numeric value.
            RaceDistance = (RaceDistanceTypeE)_index;

            PrizeCost = 650 * ((int)_difficulty + 1) * _powerLevel;
            NextRaceData.DifficultyType = _difficulty;
        }

        // A mode other than Career or Quick arrives here with car 0, zero power and prize,
        // half-mile distance and zero upgrades.
        NextRaceData.Index = _index;

        NextRaceData.RivalCarId = RivalCarId;
        // A given _necessary_car_id is used unchecked here, so it must index CarsData.
        NextRaceData.RivalCarName = Configuration.CarsDB.CarsData[RivalCarId].Name;
        NextRaceData.RivalCarPower = RivalCarPower;
        NextRaceData.RivalUpgradesLevels = RivalUpgradesLevels;
        NextRaceData.DistanceType = RaceDistance;
        // The prize is reported in thousands, so 3750 becomes 3.75.
        NextRaceData.PrizeCost = PrizeCost / 1000.0f;
        return NextRaceData;
    }
}

public struct RaceData
{
    public int Index;
    public int RivalCarId;
    public int PowerLevel;
    public float PrizeCost;
    public string RivalCarName;
    public float RivalCarPower;
    public int[] RivalUpgradesLevels;
    public RaceDifficultyTypeE DifficultyType;
    public RaceDistanceTypeE DistanceType;

    public override string ToString()
    {
        string lvl_str = string.Empty;
        for (int i = 0; i < 6; ++i)
            lvl_str += RivalUpgradesLevels[i].ToString() + (i + 1 != 6 ? "," : string.Empty);
        return string.Format("RivalCarName: {0} RivalCarPower: {1} RivalCarUpgradesLevels: {2} DistanceType: {3} PrizeCost: {4}",
            RivalCarName, RivalCarPower, lvl_str, DistanceType.ToString(), PrizeCost);
    }
}
