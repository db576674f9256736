using System;
using System.Collections;
using UnityEngine;

public class GarageController : MonoBehaviour
{
    public GUIStyle TopCarNameLabelGS;
    public GUIStyle TopCarInformationLabelGS;

    public GUIStyle SideUpgradePartNameGS;
    public GUIStyle SideUpgradePartPriceGS;
    public GUIStyle SideUpgradePartDescriptionGS;

    public GUIStyle SideCarFeaturesNameLabelGS;
    public GUIStyle SideCarFeaturesInformationLabelGS;

    Transform[] RoofFans;
    int[] RoofFansSpeeds;

	Font MemoryFont;
    AsyncOperation _async;

    // Use this for initialization
    void Start()
    {
        Configuration.Init();
        
        StaticCarsController.TopCarNameLabelGS = TopCarNameLabelGS;
        StaticCarsController.TopCarInformationLabelGS = TopCarInformationLabelGS;

        StaticCarsController.SideUpgradePartNameGS = SideUpgradePartNameGS;
        StaticCarsController.SideUpgradePartPriceGS = SideUpgradePartPriceGS;
        StaticCarsController.SideUpgradePartDescriptionGS = SideUpgradePartDescriptionGS;

        StaticCarsController.SideCarFeaturesNameLabelGS = SideCarFeaturesNameLabelGS;
        StaticCarsController.SideCarFeaturesInformationLabelGS = SideCarFeaturesInformationLabelGS;
		
		MemoryFont = TopCarNameLabelGS.font;

#if UNITY_FLASH
		ScreenValues.SmallResolution = true;
#endif

        if (ScreenValues.SmallResolution)
        {
#if UNITY_FLASH
            TopCarInformationLabelGS.fontSize = 12;
            SideCarFeaturesNameLabelGS.fontSize = 12;
            SideCarFeaturesInformationLabelGS.fontSize = 12;
            TopCarNameLabelGS.fontSize = 22;

            SideUpgradePartNameGS.fontSize = 12;
            SideUpgradePartPriceGS.fontSize = 12;
            SideUpgradePartDescriptionGS.fontSize = 10;
#else
            TopCarInformationLabelGS.fontSize = 12;
            SideCarFeaturesNameLabelGS.fontSize = 12;
            SideCarFeaturesInformationLabelGS.fontSize = 12;
            TopCarNameLabelGS.fontSize = 24;

            SideUpgradePartNameGS.fontSize = 12;
            SideUpgradePartPriceGS.fontSize = 12;
            SideUpgradePartDescriptionGS.fontSize = 10;
#endif
        }

        StaticCarsController.Init();

        int fans_count = 6;

        RoofFans = new Transform[fans_count];
        RoofFansSpeeds = new int[fans_count];
		
       	System.Random rnd = new System.Random();		

        for (int i = 0; i < fans_count; i++)
        {
            RoofFans[i] = GameObject.Find("RoofFan" + (i + 1)).transform;
            RoofFansSpeeds[i] = rnd.Next(30, 60);
        }
    }

    // Update is called once per frame
    void Update()
    {
        StaticCarsController.Update();
		
		for (int i = 0; i < 6; i++)
		{
			Vector3 rot = RoofFans[i].eulerAngles;
			
			float y = rot.y;
			
			y += RoofFansSpeeds[i] * Time.deltaTime;
			
			if (y > 360)
				y -= 360;
			
			rot.y = y;
			RoofFans[i].eulerAngles = rot;
		}
    }

    public void UnloadUnusedAssets()
    {
#if !UNITY_FLASH
        StartCoroutine(AUnloadUnusedAssets());
#endif

    }

    public IEnumerator AUnloadUnusedAssets()
    {
        _async = Resources.UnloadUnusedAssets();

        while (!_async.isDone)
            yield return null;
    }
}
