/*
 * Defines a fixed set of analytics event descriptors. CustomModel pairs a module name and an event
 * name with a step. CustomEventID holds shared static instances of them for the game to pass
 * along. The fields are public and mutable, so a change to a static instance is seen by every
 * later reader of it. Several entries share an event name and differ only in module.
 */
using System;
using SimpleJson;
using System.Timers;

[Serializable]
public class CustomModel
{
	public string module;
	public string mevent;
	public int step;
	public CustomModel(string module, string mevent, int step = 0)
	{
		this.module = module;
		this.mevent = mevent;
		this.step = step;
	}
}
	

/// <summary>
/// 自定义事件ID
/// </summary>
public class CustomEventID
{
	public static CustomModel StopLevel_Index_Time_Coin = new CustomModel("关卡解锁", "停留数据", 0);
	public static CustomModel EndLevel_Index_Time_Coin = new CustomModel("关卡通过", "通关数据", 0);
	public static CustomModel EverydayEnd_Length = new CustomModel("每日通过率", "通关关卡数量", 0);
	public static CustomModel ENTER_GAME = new CustomModel("20000", "关卡星级", 0);
	public static CustomModel PASS_GAME = new CustomModel("20001", "关卡星级", 0);
	public static CustomModel FIRST_PASS_GAME = new CustomModel("20005", "关卡星级", 0);
	public static CustomModel FAILED_GAME = new CustomModel("20002", "关卡星级", 0);
	public static CustomModel PAUSE_GAME = new CustomModel("20003", "关卡星级", 0);
	public static CustomModel USETOOL_GAME = new CustomModel("20004", "道具ID", 0);
	public static CustomModel DAYLY_SIGN = new CustomModel("每日签到", "日期及连续天数", 0);
}
