/*
 * Dresses a bus model with the paint and wheel textures stored for the car named by CarName. When
 * a car controller is present, it also sets steering and top speed from the car's upgrade level.
 * It redraws on Awake and again each time the FreashPartyBusSurface notification arrives.
 */
using UnityEngine;
using GameDataEditor;

public class PartyBus : MonoBehaviour {

	public string CarName = "car1";

	//车漆材质
	public Material body;

	//轮胎漆质
	public Material wheel;
	//当前轮胎
	public Transform[] currentWheel;

	//车身地板组
	public GameObject[] borads;

	//车身显示的地板
	public GameObject[] boradHolders;

	//车身的车灯
	public Transform lan;


	//这辆车的车体
	public GameObject nowConnetBody;

	void Awake()
	{
		FreashPartyBusSurface();
		NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
	}

	private float tempbrakeTorque;

	/// <summary>
	/// Strips the driving, physics, camera and effect components so the bus remains only a display
	/// model; DestroyImmediate removes them before the call returns.
	/// </summary>
	public void DestroyOtherScript()
	{
		DestroyImmediate(GetComponent<RCCCarControllerV2>());
		DestroyImmediate(GetComponent<CarMachineCtrl>());
		DestroyImmediate(GetComponent<Rigidbody>());
		DestroyImmediate(GetComponent<BoxCollider>());
		DestroyImmediate(GetComponent<MiniMapPoint>());
		DestroyImmediate(GetComponent<OverrideLanvozaCamera>());
		DestroyImmediate(GetComponent<BusObjects>());
		DestroyImmediate(GetComponent<CarShakeSpark>());
	}



	public void FreashPartyBusSurface()
	{
		GDECarData nowCarData;
		Main.Sington().GetGameDate().TryGetCustom(CarName , out nowCarData);

		if(nowCarData != null)
		{
			body.SetColor("_Color", Color.white);
			Texture tex = Resources.Load<Texture>("CarTex/" + nowCarData.nowpaint.resouce);
			body.SetTexture("_MainTex",tex);

			Debug.Log(CarName + "CarTex/" + nowCarData.nowpaint.resouce);
			
			tex = Resources.Load<Texture>("CarTex/" + nowCarData.nowwheel.resouce);
			if(wheel != null)
			{
				wheel.SetTexture("_MainTex",tex);
			}
			if(GetComponent<RCCCarControllerV2>() != null)
			{
				// Both stats grow linearly with level: a handl of 20, a handlAdd of 5 and level 2
				// give a steer angle of 30.
				GetComponent<RCCCarControllerV2>().steerAngle = nowCarData.handl + nowCarData.nowLevel * nowCarData.handlAdd;
				GetComponent<RCCCarControllerV2>().maxspeed = nowCarData.speed + nowCarData.nowLevel * nowCarData.speedAdd;
			}
		}
	}

}
