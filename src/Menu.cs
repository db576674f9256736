using UnityEngine;
using System.Collections.Generic;

public class Menu {

	public int PointsCount;
	public string MenuName;
	public string MenuDescription;
	public string SidePanelTitle;
	public Menu Parent;
	public PointHandleDelegate[] PointsHandles;
	public PointHandleDelegate SharedHandle;
	public int[] PointsWidths;
	public string[] PointsButtons;
	public string[] PointsStrings;
	public bool[] PointsShifts;
	public Dictionary<string, string> Dict;

	public Menu() {
		// The type name is the key for this menu's texts, so every subclass needs an entry in
		// MenuDictionary.
		MenuName = base.GetType().ToString();
		MenuStrings MStrings = Configuration.LangStruct.MenuDictionary[MenuName];
		MenuDescription = MStrings.Description;
		SidePanelTitle = MStrings.SidePanelTitle;
		// A copy, so that a menu that moves its strings leaves the dictionary's as they are.
		PointsStrings = (string[])MStrings.Buttons.Clone();
		PointsCount = PointsStrings.Length;
		PointsWidths = new int[PointsCount];
		for(int i=0; i < PointsCount; i++) {
			PointsWidths[i] = 0;
		}
		Dict = Configuration.LangDictionary;
	}

	public virtual void Build() {
		CreateMenu.Init(this);
	}

	/// <summary>
	/// По нажатию пользователем на кнопку "Назад"
	/// </summary>
	public virtual void BackButtonHandler() {
		// A menu with no parent ignores Back.
		if(Parent != null) {
			CreateMenu.Destroy();
			Parent.Build();
		}
	}
}
