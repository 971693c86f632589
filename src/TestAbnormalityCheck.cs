/*
 * Gathers Inspector controls for checking and changing a game's abnormality state. It holds a list
 * of abnormality entries to display, save and check info, print and message box toggles, and
 * flag-and-value pairs under Chinese headers for item consumption, recipe and tech unlocks, rates
 * and speeds, drone and core values, star values, chosen machines and account info, plus clearing
 * an abnormality. The class has no methods: each bool only marks a request for other code, and the
 * fields after it hold that request's values.
 */
using System;
using UnityEngine;

public class TestAbnormalityCheck : MonoBehaviour
{
	public static TestAbnormalityCheck instance;

	public TestAbnormalityCheck.AbnormalityDisplay[] displayDatas;

	[Header("存档创建时间")]
	public string createTime;

	[Header("检测版本")]
	public int checkVersion;

	public string gameAbnormalState;

	[Header("打印当前星系结构点数&细胞点数&戴森球总发电量")]
	public bool printDysonPower;

	[Header("开启打印老版本异常信息")]
	public bool openPrintOldGameInfo;

	[Header("显示MessageBox")]
	public bool showMessageBox;

	public string title;

	public string text;

	public string btn1;

	public string btn2;

	[Header("*增加物品消耗量")]
	public bool addConsumption;

	public int itemId;

	public int consumption;

	[Header("*直接解锁公式")]
	public bool unlockRecipe;

	public int recipeId;

	[Header("*直接解锁科技")]
	public bool unlockTech;

	public int techId;

	[Header("*修改ItemProto")]
	public bool modItemProto;

	[Header("*修改矿物消耗率")]
	public bool modCostRate;

	public float costRate;

	[Header("*修改矿物采集速率")]
	public bool modMiningSpeed;

	public float miningSpeed;

	[Header("*修改玩家行走速度")]
	public bool modWalkSpeed;

	public float walkSpeed;

	[Header("*修改无人机速度")]
	public bool modDroneSpeed;

	public float droneSpeed;

	[Header("*修改无人机数量")]
	public bool modDroneCount;

	public int droneCount;

	[Header("*修改无人机建设数")]
	public bool modDroneTaskCount;

	public int droneTaskCount;

	[Header("*修改核心最大能量")]
	public bool modCoreEnergy;

	public double coreEnergy;

	[Header("*修改当前恒星质量与光度")]
	public bool modStarValue;

	public float starMass;

	public float starLumino;

	public bool getCurValue;

	/// <summary>
	/// This group has no bool. The items/itemCounts and products/productCounts pairs are separate
	/// arrays, and nothing here keeps their lengths equal.
	/// </summary>
	[Header("*修改当前制造设备已选公式")]
	public int curAssemblerId;

	public int curAssemblerRecipeId;

	public int[] items;

	public int[] itemCounts;

	public int[] products;

	public int[] productCounts;

	[Header("*修改当前发电设备参数")]
	public bool modPowerGenVal;

	public int curPowerGenId;

	public long genEnnergyPerTick;

	public long useFuelPerTick;

	[Header("*修改当前挖矿设备参数")]
	public bool modMinerVal;

	public int curMinerId;

	public int minerSpeed;

	[Header("*修改当前储液罐参数")]
	public bool modTankVal;

	public int curTankId;

	public int tankItem;

	public int tankCap;

	[Header("*修改存档账号信息")]
	public bool modAccountInfo;

	/// <summary>
	/// The clear-abnormality header sits on index, so the Inspector shows it above that field;
	/// clearAbnormality after it is the toggle.
	/// </summary>
	[Header("*清除异常")]
	public int index;

	public bool clearAbnormality;

	/// <summary>
	/// One displayed abnormality entry, with headers for its data index, check time and a
	/// print-detail toggle.
	/// </summary>
	[Serializable]
	public struct AbnormalityDisplay
	{
		public string name;

		public int protoId;

		[Header("数据index")]
		public int index;

		[Header("检测时间")]
		public long abnormalityTime;

		[Header("打印异常详情")]
		public bool printDetail;
	}
}
