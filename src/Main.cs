/*
 * Keeps one Main instance that loads the game data tables on Awake and hands out typed records
 * from them, such as user, car and level data. Other classes reach it through Sington(), which
 * finds or creates that instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using GameDataEditor;


public class Main : MonoBehaviour {

	public int nowCoins;

	//当前的关卡
	public int nowLevel = 1;

	public Dictionary<string ,object> GetGameDate()
	{
		
		return GDEDataManager.DataDictionary;
	}

	public List<string> GetKeysBySchema(string schemaName)
	{
		List<string> keys;
		GDEDataManager.GetAllDataKeysBySchema(schemaName, out keys);
		return keys;
	}
	
	public List<T> GetAnyData<T>(string name) where T : IGDEData, new()
	{
		List<T> datas = new List<T>();
		List<string> keys = Sington().GetKeysBySchema(name);
		for(int i = 0; i < keys.Count; i++)
		{
			T data;

			GDEDataManager.DataDictionary.TryGetCustom(keys[i] , out data);
			
			datas.Add(data);
			
		}
		return datas;
	}
	

	//当前关卡的数据
	public GDELevelDataData GetNowLevelData(int levelIndex)
	{
		
		GDELevelDataData data;
		// Records are keyed by name, so level 3 is read from "level3".
		GetGameDate().TryGetCustom("level"+levelIndex, out data);
		return data;
	}
	//当前车辆的数据
	public GDECarData GetNowCarData()
	{
		GDECarData data;
		GetGameDate().TryGetCustom(GetUserData().nowcar, out data);
		return data;
	}

	public GDEUserDataData GetUserData()
	{
		GDEUserDataData data;
		GetGameDate().TryGetCustom("UserData", out data);	
		return data;
	}


	
	void Awake()
	{
		GDEDataManager.Init("gde_data");
	}


	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// Escape does nothing during loading or play. Elsewhere it opens the exit prompt only
			// once, because the spawned object is named ExitGame and is found on later presses.
			if(Application.loadedLevelName == "Loading" || Application.loadedLevelName == "ingame")
			{
				return;
			}
			if(GameObject.Find("ExitGame") == null)
			{
				(Instantiate(Resources.Load("ExitGame")) as GameObject).name = "ExitGame";
			}
			
		} 

	}


	static private Main mainSington;


	public static Main Sington()
	{
		if(mainSington == null)
		{
			mainSington = GameObject.FindObjectOfType<Main>();
			if (mainSington == null)
			{
				// The new object is kept across scene loads. AddComponent runs Awake at once, so
				// the data is loaded before the instance is returned.
				GameObject mainObject = new GameObject();
				mainObject.name = "Main";
				GameObject.DontDestroyOnLoad(mainObject);
				mainSington = mainObject.AddComponent<Main>();

			}
			return mainSington;
		}else
		{
			return mainSington;
		}
	}
	
}
