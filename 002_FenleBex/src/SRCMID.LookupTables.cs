/// <summary>
/// SRC - MID拆解
/// </summary>
public static partial class SRCMID
{
	/// <summary>
	/// Table of 256 entries indexed by source-address byte. The ucSRC values run from 0 through 255
	/// in order, so each entry's position equals its ucSRC. Indexing with the address byte
	/// therefore returns the same entry as a linear search on ucSRC. For example, address 11 reads
	/// J1939SourceAddresses[11], whose ucSRC is 11. Any byte fits, because a byte can't exceed 255
	/// and the array holds 256 slots. Inserting or removing an entry would shift every later
	/// position away from its code.
	/// </summary>
	public static SRCMID.EcmSourceEntry[] J1939SourceAddresses = new SRCMID.EcmSourceEntry[]
	{
		new SRCMID.EcmSourceEntry
		{
			// Each ucSRC is written out by hand and is not computed from its position. Any edit
			// must keep the value equal to the index, or indexed reads and searches by ucSRC will
			// return different entries. Several descriptions are empty strings, for example every
			// entry from 161 through 176. A lookup on such an address still succeeds but yields no
			// text. Descriptions also repeat, as at 5 and 6 or 33 and 34, so searching by text
			// does not identify a single address.
			ucSRC = 0,
			szDescription = "电控发动机 1 (本体，燃油，润滑，冷却)\u3000Engine #1 (cylinder, fuel, lube & coolant)"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 1,
			szDescription = "电控发动机 2\u3000Engine #2"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 2,
			szDescription = "转向变速器\u3000Steering transmission"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 3,
			szDescription = "电控发动机 #3\u3000Electronically Controlled Engine #3"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 4,
			szDescription = "电控发动机 #4\u3000Electronically Controlled Engine #4"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 5,
			szDescription = "载重平衡"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 6,
			szDescription = "载重平衡"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 7,
			szDescription = "空压机\u3000Air Start"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 8,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 9,
			szDescription = "VECU\u3000Vehicle Electronic Control Unit"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 10,
			szDescription = "变速器控制器\u3000Transmission Control Unit (configurable address)"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 11,
			szDescription = "制动防抱死系统（ABS）\u3000Brake System – Anti-Lock Braking System (ABS) Controller (commanded address)"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 12,
			szDescription = "制动防抱死系统（ABS）\u3000Brake System - Retarder, Engine (primary intarder) (commanded address)"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 13,
			szDescription = "制动防抱死系统（ABS）\u3000Brake System - Retarder\u3000(secondary retarder)"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 14,
			szDescription = "变速器驱动桥\u3000Transmission drive axle controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 15,
			szDescription = "变速器转向桥\u3000Transmission steering axle drive"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 16,
			szDescription = "变速器 1 备用（可定址）\u3000Transmission #1 alternative (configurable address)"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 17,
			szDescription = "仪表 1（改定位）\u3000Instrument Cluster #1 (commanded address)"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 18,
			szDescription = "高架驱动桥 1\u3000Vertical Drive Module #1"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 19,
			szDescription = "动力回收系统\u3000Power Take Off"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 20,
			szDescription = "助力泵\u3000Assistant Pump"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 21,
			szDescription = "定速控制器\u3000Electronic Cruise Control"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 22,
			szDescription = "仪表\u3000Instrument Cluster #1"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 23,
			szDescription = "电子调速器\u3000Electronic Governor"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 24,
			szDescription = "变速器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 25,
			szDescription = "车载诊断系统\u3000Vehicle Diagnostic System"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 26,
			szDescription = "高架驱动桥 2 轮间差速器锁\u3000Vertical Drive Module #2"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 27,
			szDescription = "开斗代码"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 28,
			szDescription = "铲斗顶板控制系统\u3000LOT System"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 29,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 30,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 31,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 32,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 33,
			szDescription = "巡航控制保存\u3000Cruise Control Preserve"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 34,
			szDescription = "巡航控制保存\u3000Cruise Control Preserve"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 35,
			szDescription = "物料保护系统 1\u3000Material Protection #1"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 36,
			szDescription = "颈等待天线\u3000Beacon antenna"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 37,
			szDescription = "物料保护系统 2\u3000Material Protection #2"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 38,
			szDescription = "动力回收系统\u3000Power Take Off"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 39,
			szDescription = "巡航控制\u3000Cruise Control"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 40,
			szDescription = "目标速度控制\u3000Target speed control"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 41,
			szDescription = "制动控制器 0\u3000Brake Primaryier"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 42,
			szDescription = "制动控制器 1\u3000Brake Secondaryier"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 43,
			szDescription = "悬挂控制\u3000Suspension system controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 44,
			szDescription = "燃影控制\u3000Fuel component warning"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 45,
			szDescription = "高架驱动桥"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 46,
			szDescription = "车身/动力学控制器\u3000Body/chassis system controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 47,
			szDescription = "制动系统主控制器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 48,
			szDescription = "发动机油冷却\u3000Engine Oil Cooler"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 49,
			szDescription = "发动机气缸冷却\u3000Engine Cylinder Coolant"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 50,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 51,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 52,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 53,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 54,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 55,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 56,
			szDescription = "辅助空调压缩机\u3000Auxiliary air conditioning compressor?"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 57,
			szDescription = "虚拟式发动机调速器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 58,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 59,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 60,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 61,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 62,
			szDescription = "变速器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 63,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 64,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 65,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 66,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 67,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 68,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 69,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 70,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 71,
			szDescription = "模块转换\u3000Transform (robot) component to another machine"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 72,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 73,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 74,
			szDescription = "终端接口\u3000Hostess component"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 75,
			szDescription = "智能发电机\u3000Smart Generator"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 76,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 77,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 78,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 79,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 80,
			szDescription = "请设置诊断系统\u3000Device Locator"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 81,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 82,
			szDescription = "智能负载\u3000Smart load"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 83,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 84,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 85,
			szDescription = "处理器控制模块\u3000Processor Control Module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 86,
			szDescription = "液压扭控制\u3000Hydraulic cycle controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 87,
			szDescription = "冷静器控制器\u3000Radiator controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 88,
			szDescription = "全轮倾翻装置\u3000Supplemental inflation restraint system"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 89,
			szDescription = "用于点数\u3000Point motion"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 90,
			szDescription = "动力转向器\u3000Power steering system"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 91,
			szDescription = "主加热器\u3000Service heater"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 92,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 93,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 94,
			szDescription = "车道黏结系统\u3000Track Netting System\u3000Track attachment system"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 95,
			szDescription = "Body Controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 96,
			szDescription = "防滑润滑泵供应\u3000SLC Pump supply"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 97,
			szDescription = "防滑润滑泵\u3000SLC Pump Lube system"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 98,
			szDescription = "油位控制器1\u3000Level Controller #1"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 99,
			szDescription = "油位控制器2\u3000Level Controller #2"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 100,
			szDescription = "液压阻力切换器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 101,
			szDescription = "牵引卡车\u3000Hauling unit pull truck"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 102,
			szDescription = "牵引卡车\u3000Hauling unit pull truck"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 103,
			szDescription = "钻机\u3000Auger"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 104,
			szDescription = "换安全带控制器\u3000Secondary harness disconnect controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 105,
			szDescription = "副班模块\u3000Trainer module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 106,
			szDescription = "主干控制器\u3000Total equipment controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 107,
			szDescription = "桥梁搭载模块\u3000Bridge load module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 108,
			szDescription = "道路/沥青碳头拖挂系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 109,
			szDescription = "命令挂钩道路/沥青碳头拖挂系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 110,
			szDescription = "资源，轨道/铺壁尾挂系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 111,
			szDescription = "紧急定位指示器\u3000Emergency Location Indicator"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 112,
			szDescription = "日志数据传送器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 113,
			szDescription = "机载诊断模块"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 114,
			szDescription = "紧急工具"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 115,
			szDescription = "处理器诊断模块\u3000Processor"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 116,
			szDescription = "显示和对讲模块\u3000DAI Display and Intercom Unit"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 117,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 118,
			szDescription = "油位控制器 1\u3000Level controller #1 (oil/grease)"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 119,
			szDescription = "联合变速器 1\u3000Joint system transmission"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 120,
			szDescription = "车身变速器\u3000Body system transmission"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 121,
			szDescription = "过速控制器\u3000Overspeed controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 122,
			szDescription = "摇臂方向控制器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 123,
			szDescription = "主发电机控制器\u3000Main generator controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 124,
			szDescription = "主发电机控制器\u3000Main generator controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 125,
			szDescription = "润滑油脂"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 126,
			szDescription = "气缸调平器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 127,
			szDescription = "组装程序连接器控制器\u3000Auto Management Link Controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 128,
			szDescription = "车间监控模块\u3000Shop Monitoring Module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 129,
			szDescription = "轨道解脱工具\u3000Track release tool"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 130,
			szDescription = "轨道软管控制器\u3000Track contest controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 131,
			szDescription = "飞行增加控制器\u3000Fly addition controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 132,
			szDescription = "目标速度控制\u3000Target speed control"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 133,
			szDescription = "道路/沥青碳头拖挂系统属性接口\u3000Road AE Pitch block interface Road AE Pitch block property interface"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 134,
			szDescription = "道路/沥青碳头拖挂系统属性接口（上限）"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 135,
			szDescription = "行军/铺壁尾挂系统属性接口的资源"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 136,
			szDescription = "资源，轨道/铺壁尾挂系统属性接口（行级最低信号）"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 137,
			szDescription = "诊断系统\u3000Diagnostic Information System"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 138,
			szDescription = "图像显示系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 139,
			szDescription = "信息显示系统\u3000Information system display"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 140,
			szDescription = "库存和液压控制"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 141,
			szDescription = "角度传感器\u3000Inclinometer"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 142,
			szDescription = "GPS系统\u3000GPS system"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 143,
			szDescription = "资源钩道路/沥青碳头拖挂系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 144,
			szDescription = "温度控制器\u3000temperature controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 145,
			szDescription = "发动机过滤器传感器\u3000engine filter sensor"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 146,
			szDescription = "油液分离罩锁定\u3000fluid separator cover lock"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 147,
			szDescription = "诊断系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 148,
			szDescription = "轨道软管控制器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 149,
			szDescription = "变速器主称重控制器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 150,
			szDescription = "货盘称重控制器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 151,
			szDescription = "系统防护模块\u3000System protection module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 152,
			szDescription = "液压流量控制阀"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 153,
			szDescription = "资源钩道路/沥青碳头拖挂系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 154,
			szDescription = "线性阻力设备\u3000linear resistance equipment"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 155,
			szDescription = "过滤传感器\u3000filter sensor"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 156,
			szDescription = "铲斗铰接控制器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 157,
			szDescription = "发动机阻止控制器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 158,
			szDescription = "电动/轨道/铺壁尾挂系统解管"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 159,
			szDescription = "巡逻动力系统\u3000Acquisition powering system"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 160,
			szDescription = "传感器控制开关"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 161,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 162,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 163,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 164,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 165,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 166,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 167,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 168,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 169,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 170,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 171,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 172,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 173,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 174,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 175,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 176,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 177,
			szDescription = "辅助和数字化信号控制器\u3000Secondary analog/digital signal controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 178,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 179,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 180,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 181,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 182,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 183,
			szDescription = "数据记录应用程序\u3000Data Logging Application"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 184,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 185,
			szDescription = "运营商信息显示\u3000Operator Information Display"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 186,
			szDescription = "远程通信模块\u3000Telematic module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 187,
			szDescription = "线性阻力设备\u3000Linear Resistance Device"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 188,
			szDescription = "传动系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 189,
			szDescription = "翻斗箱/支腿升降"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 190,
			szDescription = "旋交诊断模块\u3000Rotating diagnostic module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 191,
			szDescription = "车载驱动桥\u3000Onboard vertical shaft"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 192,
			szDescription = "车载驱动桥"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 193,
			szDescription = "自动驾驶系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 194,
			szDescription = "联合变速器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 195,
			szDescription = "车身装置系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 196,
			szDescription = "闭塞系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 197,
			szDescription = "Arbitrary address capable 地址可定位"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 198,
			szDescription = "测视系统 1"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 199,
			szDescription = "测试系统 2"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 200,
			szDescription = "油位控制器 2\u3000Level controller #2 (aerial platform)"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 201,
			szDescription = "检视传感器 1\u3000Check proving sensor 1"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 202,
			szDescription = "配置站\u3000Configuration station"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 203,
			szDescription = "偏航发动机"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 204,
			szDescription = "发动机阻尼控制器 2"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 205,
			szDescription = "非灭点驱动模块"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 206,
			szDescription = "电制动增强系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 207,
			szDescription = "车载驱动桥"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 208,
			szDescription = "变速器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 209,
			szDescription = "辅助空调压缩机"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 210,
			szDescription = "备用辅助设备控制器 2（改进）"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 211,
			szDescription = "地址分配显示模块\u3000Addresses Allocation Display Module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 212,
			szDescription = "电制动控制器 1\u3000Electric Brake Control Module 1"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 213,
			szDescription = "冷却风扇控制器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 214,
			szDescription = "Guidance Module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 215,
			szDescription = "道路/沥青碳头拖挂系统属性接口（最低信号）"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 216,
			szDescription = "道路/沥青碳头拖挂系统信号上限）"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 217,
			szDescription = "制动防抱死系统（ABS 系统（ABS）\u3000Brake System - Anti-Lock Braking System (ABS) Controller (commanded address)"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 218,
			szDescription = "幅度控制器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 219,
			szDescription = "制动防抱死系统（ABS）"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 220,
			szDescription = "车载驱动桥"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 221,
			szDescription = "车载驱动"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 222,
			szDescription = "削波功能和电信连接器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 223,
			szDescription = "灭点模块\u3000Derailment Module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 224,
			szDescription = "传动系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 225,
			szDescription = "传动系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 226,
			szDescription = "安全带开启模块\u3000Seat belt disconnect Module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 227,
			szDescription = "冷却风扇驱动控制模块"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 228,
			szDescription = "电动/轨道/锻埋尾挂系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 229,
			szDescription = "生产初级驱动器\u3000Production Primary Drive 负责道路/沥青碳头拖挂系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 230,
			szDescription = "负责道路/沥青碳头拖挂系统的制造初级执行机构"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 231,
			szDescription = "液压风扇控制器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 232,
			szDescription = "请配置诊断设备工具"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 233,
			szDescription = "轨道软管惰轮控制器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 234,
			szDescription = "刹车系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 235,
			szDescription = "高架驱动桥"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 236,
			szDescription = "驱动巡逻模块\u3000Drive patrol Module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 237,
			szDescription = "Propulsion system?"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 238,
			szDescription = "请联系方式配置"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 239,
			szDescription = "巡逻备用直升机系统\u3000Steering System"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 240,
			szDescription = "线性开启模块"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 241,
			szDescription = "库存升降系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 242,
			szDescription = "連依驱动模块驱动器控制器\u3000Traction Module Traction Controller"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 243,
			szDescription = "核动力系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 244,
			szDescription = "Pusher axle diagnostic module"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 245,
			szDescription = "驱动巡逻模块"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 246,
			szDescription = ""
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 247,
			szDescription = "遥指车载驱动桥"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 248,
			szDescription = "电制动器"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 249,
			szDescription = "遥指车载驱动桥"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 250,
			szDescription = "激活倾斜模块"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 251,
			szDescription = "请搜索远程构件配置\u3000Wabco Spares Part Configuration"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 252,
			szDescription = "终端接口\u3000Hostess component"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 253,
			szDescription = "动力/抛售系统/上钩系统"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 254,
			szDescription = "摇臂机构/主絮状物保护系统（备用设备）"
		},
		new SRCMID.EcmSourceEntry
		{
			ucSRC = 255,
			szDescription = "专用网关设备或诊断工具"
		}
	};

	/// <summary>
	/// Table of 32 failure-mode entries for the J1587 side. Its codes run from 0 through 31 in
	/// order, so each element's index equals its FailureModeCode. That covers every value of a
	/// 5-bit field. Indexing with a raw byte above 31 throws IndexOutOfRangeException, so a caller
	/// reading a wider field must mask or range-check it first. Like every table in this class, the
	/// field is static and not readonly. Assigning a new array, or writing through an element such
	/// as J1587FMIs[3].szDescription, changes what every user sees.
	/// </summary>
	public static SRCMID.FailureMode[] J1587FMIs = new SRCMID.FailureMode[]
	{
		new SRCMID.FailureMode
		{
			// Codes are literal and must stay equal to the position, as in the other tables. This
			// table and J1939FMIs use the same codes 0 through 31 but different wording. The
			// caller has to pick the table that matches the protocol the code came from. The same
			// number, for example 4, gives a different description in each.
			FailureModeCode = 0,
			szDescription = "严重故障"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 1,
			szDescription = "严重数据降低"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 2,
			szDescription = "不正确的或不一致的信号"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 3,
			szDescription = "电压太高"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 4,
			szDescription = "电压太低"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 5,
			szDescription = "当前太低/开路"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 6,
			szDescription = "当前高"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 7,
			szDescription = "不正确的机械响应"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 8,
			szDescription = "异频率、脉冲、宽度调制或周期"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 9,
			szDescription = "异常更新率"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 10,
			szDescription = "不规则的动态"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 11,
			szDescription = "根本原因未知"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 12,
			szDescription = "有故障的设备"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 13,
			szDescription = "超校准极限"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 14,
			szDescription = "特殊指示"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 15,
			szDescription = "数据有效，但>正常操作范围的<最高级别"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 16,
			szDescription = "数据有效，但>正常操作范围的>-最高级别"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 17,
			szDescription = "数据有效，但>正常操作范围的<最低级别"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 18,
			szDescription = "数据有效，但>正常操作范围的>-最低级别"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 19,
			szDescription = "收到通信错误"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 20,
			szDescription = "数据漂移 _ 高"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 21,
			szDescription = "数据漂移 _ 低"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 22,
			szDescription = "数据驱动 _ 高"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 23,
			szDescription = "数据驱动 _ 低"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 24,
			szDescription = "持久性传感器信号"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 25,
			szDescription = "数据错误代码"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 26,
			szDescription = "系统故障数据错误通信错误"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 27,
			szDescription = "严重通信故障"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 28,
			szDescription = "超出了通讯信道要求的最低通讯信号水平"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 29,
			szDescription = "无接收的通信信道"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 30,
			szDescription = "没有从外部触发信号接收"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 31,
			szDescription = "条件存在的失败模式"
		}
	};

	/// <summary>
	/// J1939 failure-mode table with the same shape as J1587FMIs: 32 entries, codes 0 through 31,
	/// index equal to code. A 5-bit failure-mode value can be used directly as the index. For
	/// example, code 6 reads J1939FMIs[6], whose FailureModeCode is 6. Any value from 32 up throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static SRCMID.FailureMode[] J1939FMIs = new SRCMID.FailureMode[]
	{
		new SRCMID.FailureMode
		{
			// Every entry in this table has a non-empty description, unlike the source-address and
			// MID tables. A lookup by a valid code here always yields text. The order is
			// significant, because the index is the only fast way to the entry.
			FailureModeCode = 0,
			szDescription = "值高于正常操作范围 - 最严重的级别"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 1,
			szDescription = "值低于正常运转范围 - 最严重的级别"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 2,
			szDescription = "数据不正确或错误"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 3,
			szDescription = "电压高于正常或短路到高电压"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 4,
			szDescription = "电压低于正常或短路到低电压"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 5,
			szDescription = "电流低于正常或开路"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 6,
			szDescription = "电流高于正常或接地短路"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 7,
			szDescription = "机械部不能正确响应"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 8,
			szDescription = "非正常频宽或非正常周波"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 9,
			szDescription = "更新率非正常"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 10,
			szDescription = "非正常反应率"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 11,
			szDescription = "引起出错的起因未知"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 12,
			szDescription = "元件损坏"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 13,
			szDescription = "元件未作校验或超出校验范围"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 14,
			szDescription = "特殊指引"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 15,
			szDescription = "数据有效但值高过正常操作范围 - 最不严重的级别"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 16,
			szDescription = "数据有效但值高过正常操作范围 - 中度严重的级别"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 17,
			szDescription = "数据有效但值低过正常操作范围 - 最不严重的级别"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 18,
			szDescription = "数据有效但值低过正常操作范围 - 中度严重的级别"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 19,
			szDescription = "接收到网络数据出错"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 20,
			szDescription = "超出上限的漂移"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 21,
			szDescription = "超出下限的漂移"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 22,
			szDescription = "超出上限的偏离"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 23,
			szDescription = "超出下限的偏离"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 24,
			szDescription = "资料出错使感应故障持续"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 25,
			szDescription = "系统故障后重置时资料不正确"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 26,
			szDescription = "系统故障后重置时未作通讯"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 27,
			szDescription = "严重的通讯信号故障"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 28,
			szDescription = "超出通讯所需最低的信号值"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 29,
			szDescription = "没有收到通讯"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 30,
			szDescription = "没有收到外来的触发信号"
		},
		new SRCMID.FailureMode
		{
			FailureModeCode = 31,
			szDescription = "因条件存在而使用故障模式"
		}
	};

	/// <summary>
	/// Table of 256 entries indexed by MID byte. The ucMID values run from 0 through 255 in order,
	/// so MIDTable[b] is the entry whose ucMID is b for any byte b. Each entry carries three
	/// separate text columns that are filled independently. Entries from 161 through 247 are mostly
	/// blank. In that range the header is set only at 189, 194 and 199, the type only at 168, and
	/// the response only at 177, 181, 189, 227, 230, 242 and 243. Code that shows these columns
	/// should expect empty strings for many MIDs.
	/// </summary>
	public static SRCMID.MessageIdEntry[] MIDTable = new SRCMID.MessageIdEntry[]
	{
		new SRCMID.MessageIdEntry
		{
			// As with the other tables, ucMID is a hand-written literal that must match the
			// position. Some rows repeat the same three strings, for example 101 and 102, and 128
			// and 129. Searching by text can therefore match more than one MID. The first match
			// found by a forward search would be the lower MID.
			ucMID = 0,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "运输",
			MessageResponse = "摆渡车"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 1,
			HeaderDescription = "船上计算机 #1",
			MessageType = "发动机计算机",
			MessageResponse = "Braking Computer"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 2,
			HeaderDescription = "船上计算机 #2",
			MessageType = "转向变速器（增量型闭环控制系统）",
			MessageResponse = "转速/变速箱控制单元（RPM/TCU）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 3,
			HeaderDescription = "辅助变速器",
			MessageType = "备用传动系统",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 4,
			HeaderDescription = "仪表/驾驶室 #1",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "高可靠性监视器"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 5,
			HeaderDescription = "辅助变速器",
			MessageType = "备用传动系统",
			MessageResponse = "Room Climate Control System"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 6,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "Electronic Transmission",
			MessageResponse = "Transmission Retarder Transmission"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 7,
			HeaderDescription = "辅助传输系统（可定址）",
			MessageType = "盘式制动器",
			MessageResponse = "盘式制动器（可定址）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 8,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "备用高架驱动桥",
			MessageResponse = "备用高架驱动桥"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 9,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "Winch system controller",
			MessageResponse = "Differential Lock Controller"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 10,
			HeaderDescription = "辅助传输系统（可定址）",
			MessageType = "辅助传输系统",
			MessageResponse = "辅助传输系统（可定址）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 11,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "仪表/驾驶室",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 12,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "高架驱动桥",
			MessageResponse = "高级指挥系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 13,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "盘式制动器",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 14,
			HeaderDescription = "辅助传输系统（可定址）",
			MessageType = "辅助传输系统",
			MessageResponse = "Cab Climate Control System"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 15,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "助力泵",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 16,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "备用传动系统1",
			MessageResponse = "转速/变速箱控制单元（RPM/TCU）2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 17,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "仪表/驾驶室",
			MessageResponse = "备用传动系统2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 18,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "动力转向控制器",
			MessageResponse = "Central Monitoring System"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 19,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "备用传动系统",
			MessageResponse = "高可靠性监视器"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 20,
			HeaderDescription = "电子调速器",
			MessageType = "备用传动系统",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 21,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "仪表/驾驶室",
			MessageResponse = "备用井架2（可定位）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 22,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "备用传动系统",
			MessageResponse = "Cab Climate Control System"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 23,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "动力转向器",
			MessageResponse = "动力转向器2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 24,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "巡航控制（可定址）",
			MessageResponse = "动力转向器2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 25,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "高架驱动桥",
			MessageResponse = "备用通风和空调系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 26,
			HeaderDescription = "高架驱动桥 1 轮间差速器锁",
			MessageType = "后轮转向",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 27,
			HeaderDescription = "辅助传输系统（可定址）",
			MessageType = "驭绳驾驶",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 28,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "后轮转向",
			MessageResponse = "高级指挥系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 29,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "仪表/驾驶室",
			MessageResponse = "备用井架2（可定位）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 30,
			HeaderDescription = "动态巡航控制司机",
			MessageType = "Pressure Oil Quarry Controller",
			MessageResponse = "转速/变速箱控制单元（RPM/TCU）2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 31,
			HeaderDescription = "原始设备制造商（OEM）配装选项",
			MessageType = "盘式制动器",
			MessageResponse = "原始设备制造商（OEM）空调系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 32,
			HeaderDescription = "电子调速器",
			MessageType = "O/B 闸门",
			MessageResponse = "O/B Locker Winch"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 33,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "动力转向器",
			MessageResponse = "动力转向器"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 34,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "动力转向器",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 35,
			HeaderDescription = "防碰撞系统",
			MessageType = "动力转向器",
			MessageResponse = "备用通风和空调系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 36,
			HeaderDescription = "指示传输系统（Indicator Transmission System）",
			MessageType = "摆渡车",
			MessageResponse = "Braking Computer"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 37,
			HeaderDescription = "巡航系统",
			MessageType = "动力转向器",
			MessageResponse = "高级指挥系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 38,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "备用通风和空调系统",
			MessageResponse = "Braking Computer"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 39,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "原始设备制造商（OEM）空调系统",
			MessageResponse = "原始设备制造商（OEM）空调系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 40,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "备用传动系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 41,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "摆渡车",
			MessageResponse = "备用井架2（可定位）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 42,
			HeaderDescription = "仪表/驾驶室 #1",
			MessageType = "备用传动系统",
			MessageResponse = "盘式制动器"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 43,
			HeaderDescription = "车上电子设备系统 2",
			MessageType = "高架驱动桥",
			MessageResponse = "转速/变速箱控制单元（RPM/TCU）2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 44,
			HeaderDescription = "辅助传输系统（可定址）",
			MessageType = "备用高架驱动桥",
			MessageResponse = "备用井架2（可定位）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 45,
			HeaderDescription = "原始设备制造商（OEM）空调系统",
			MessageType = "辅助传输系统",
			MessageResponse = "辅助传输系统（可定址）（可定址）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 46,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "辅助远程信息传输系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 47,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "备用传动系统",
			MessageResponse = "转速/变速箱控制单元（RPM/TCU）2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 48,
			HeaderDescription = "辅助变速器",
			MessageType = "Cab-Guance",
			MessageResponse = "备用井架2（可定位）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 49,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "仪表/驾驶室",
			MessageResponse = "备用井架2（可定位）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 50,
			HeaderDescription = "行驶系统",
			MessageType = "高架驱动桥",
			MessageResponse = "高级指挥系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 51,
			HeaderDescription = "仪表盘/驾驶舱",
			MessageType = "仪表/驾驶室",
			MessageResponse = "Cab Climate Control System"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 52,
			HeaderDescription = "电镀/线性高架驱动（Platting / Linear actand velocitation）",
			MessageType = "司机身位模块",
			MessageResponse = "Braking Computer"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 53,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "摆渡车",
			MessageResponse = "备用通风和空调系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 54,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "辅助传输系统",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 55,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "备用传动系统",
			MessageResponse = "高级指挥系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 56,
			HeaderDescription = "行驶系统",
			MessageType = "摆渡车",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 57,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "摆渡车",
			MessageResponse = "Cab Climate Control System"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 58,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "摆渡车",
			MessageResponse = "高可靠性监视器"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 59,
			HeaderDescription = "辅助远程信息传输系统",
			MessageType = "驭绳驾驶",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 60,
			HeaderDescription = "仪表/驾驶室 #1",
			MessageType = "高架驱动桥",
			MessageResponse = "Cab Climate Control System"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 61,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "辅助传输系统",
			MessageResponse = "盘式制动器"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 62,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "辅助传输系统",
			MessageResponse = "仪表/驾驶室 #1"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 63,
			HeaderDescription = "仪表/驾驶室 #1",
			MessageType = "辅助传输系统",
			MessageResponse = "备用井架2（可定位）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 64,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "Braking Computer"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 65,
			HeaderDescription = "车上电子设备系统 1（和可定址）",
			MessageType = "辅助传输系统",
			MessageResponse = "摆渡车"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 66,
			HeaderDescription = "车上电子设备系统 2",
			MessageType = "发动机计算机",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 67,
			HeaderDescription = "防抱死制动系统（ABS）",
			MessageType = "摆渡车",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 68,
			HeaderDescription = "辅助变速器",
			MessageType = "O/B 闸门",
			MessageResponse = "辅助变速器"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 69,
			HeaderDescription = "辅助远程信息传输系统",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "O/B 闸门"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 70,
			HeaderDescription = "车载气象站 1",
			MessageType = "辅助传输系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 71,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "摆渡车",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 72,
			HeaderDescription = "原始设备制造商（OEM）空调系统",
			MessageType = "备用传动系统",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 73,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "仪表/驾驶室",
			MessageResponse = "动力转向器"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 74,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "司机身位模块",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 75,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "动力转向器2",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 76,
			HeaderDescription = "高架驱动桥 1（遥指）",
			MessageType = "Cab-Guance",
			MessageResponse = "车载驱动桥"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 77,
			HeaderDescription = "司机接口系统（Operator Interface Software）",
			MessageType = "备用传动系统2",
			MessageResponse = "仪表/驾驶室 #1（可定址）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 78,
			HeaderDescription = "保留员工专用",
			MessageType = "Electronic Transmission",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 79,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "备用传动系统2",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 80,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "备用传动系统",
			MessageResponse = "仪表/驾驶室 #1"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 81,
			HeaderDescription = "辅助远程信息传输系统",
			MessageType = "Pressure Oil Quarry Controller",
			MessageResponse = "卫星通信系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 82,
			HeaderDescription = "辅助变速器",
			MessageType = "备用传动系统",
			MessageResponse = "高级指挥系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 83,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "仪表/驾驶室",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 84,
			HeaderDescription = "原始设备制造商（OEM）空调系统",
			MessageType = "转速/变速箱控制单元（RPM/TCU）2",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 85,
			HeaderDescription = "Route Guide System - vehicle characteristics",
			MessageType = "司机身位模块",
			MessageResponse = "转速/变速箱控制单元（RPM/TCU）2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 86,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "传动系统",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 87,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "备用传动系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 88,
			HeaderDescription = "辅助远程信息传输系统",
			MessageType = "盘式制动器",
			MessageResponse = "发动机计算机"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 89,
			HeaderDescription = "辅助重量传感系统（Auxiliary Weight Sensing System）",
			MessageType = "司机身位模块",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 90,
			HeaderDescription = "辅助变速器",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "Cab Climate Control System"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 91,
			HeaderDescription = "车上电子设备系统 1（和可定址）",
			MessageType = "辅助传输系统",
			MessageResponse = "转速/变速箱控制单元（RPM/TCU）2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 92,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "辅助传输系统",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 93,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "主要系统 1",
			MessageResponse = "司机身位模块"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 94,
			HeaderDescription = "仪表/驾驶室 #2",
			MessageType = "传动系统",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 95,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "传动系统",
			MessageResponse = "司机身位模块"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 96,
			HeaderDescription = "高架驱动桥 2",
			MessageType = "传动系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 97,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "高架驱动桥",
			MessageResponse = "备用通风和空调系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 98,
			HeaderDescription = "归测试人员专用",
			MessageType = "盘式制动器",
			MessageResponse = "发动机计算机"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 99,
			HeaderDescription = "保留员工专用",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 100,
			HeaderDescription = "仪表/驾驶室 #1",
			MessageType = "Cab Climate Control System",
			MessageResponse = "高级指挥系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 101,
			HeaderDescription = "停车刹车系统",
			MessageType = "停车刹车系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 102,
			HeaderDescription = "停车刹车系统",
			MessageType = "停车刹车系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 103,
			HeaderDescription = "防碰撞系统",
			MessageType = "防碰撞系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 104,
			HeaderDescription = "重量传感系统（Weight Sensing System）",
			MessageType = "摆渡车",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 105,
			HeaderDescription = "Load Stabilization System #2",
			MessageType = "盘式制动器",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 106,
			HeaderDescription = "仪表/驾驶室 #1",
			MessageType = "摆渡车",
			MessageResponse = "转速/变速箱控制单元（RPM/TCU）2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 107,
			HeaderDescription = "辅助或数字信号控制器",
			MessageType = "辅助或数字信号控制器",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 108,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "摆渡车",
			MessageResponse = "转速/变速箱控制单元（RPM/TCU）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 109,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "摆渡车",
			MessageResponse = "转速/变速箱控制单元（RPM/TCU）（可定址）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 110,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "辅助运输",
			MessageResponse = "辅助运输"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 111,
			HeaderDescription = "车辆健康管理系统 1",
			MessageType = "辅助或数字信号控制器",
			MessageResponse = "辅助或数字信号控制器"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 112,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "辅助或数字信号控制器",
			MessageResponse = "仪表/驾驶室 #1（可定址）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 113,
			HeaderDescription = "辅助远程信息传输系统",
			MessageType = "摆渡车",
			MessageResponse = "动力转向器2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 114,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "盘式制动器",
			MessageResponse = "仪表/驾驶室 #1"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 115,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "低压系统的变速器",
			MessageResponse = "低压系统的变速器"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 116,
			HeaderDescription = "主要系统 1",
			MessageType = "高架驱动桥",
			MessageResponse = "摆渡车"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 117,
			HeaderDescription = "归测试人员专用",
			MessageType = "辅助传输系统",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 118,
			HeaderDescription = "辅助重量传感系统（Auxiliary Weight Sensing System）",
			MessageType = "辅助制动系统",
			MessageResponse = "高级指挥系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 119,
			HeaderDescription = "归测试人员专用",
			MessageType = "主要系统 2",
			MessageResponse = "高级指挥系统（可定址）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 120,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "制动系统",
			MessageResponse = "自动制动系统（就地式）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 121,
			HeaderDescription = "变速器升档联锁",
			MessageType = "联锁变速器",
			MessageResponse = "Establishment"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 122,
			HeaderDescription = "主要系统 2",
			MessageType = "Interpreter",
			MessageResponse = "接收器"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 123,
			HeaderDescription = "辅助高速公路车辆传感系统",
			MessageType = "Interpreter",
			MessageResponse = "接收器（可定址）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 124,
			HeaderDescription = "车辆调度和监视系统（Route Guide System）",
			MessageType = "Interpreter",
			MessageResponse = "接收器（可定址）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 125,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "盘式制动器",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 126,
			HeaderDescription = "高架驱动桥 1",
			MessageType = "仪表/驾驶室",
			MessageResponse = "地面显示单元"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 127,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "Gyroscope Indicator（可定址）",
			MessageResponse = "Gyroscope Indicator（可定址）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 128,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "仪表/驾驶室",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 129,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "仪表/驾驶室",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 130,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "卫星通信系统",
			MessageResponse = "卫星通信系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 131,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 132,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "摆渡车",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 133,
			HeaderDescription = "辅助远程信息系统，有关压载装置",
			MessageType = "辅助远程信息系统，有关压载装置",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 134,
			HeaderDescription = "辅助变速器",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 135,
			HeaderDescription = "辅助变速器",
			MessageType = "摆渡车",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 136,
			HeaderDescription = "防碰撞系统",
			MessageType = "摆渡车",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 137,
			HeaderDescription = "归测试人员专用",
			MessageType = "主要系统 1（可定址）",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 138,
			HeaderDescription = "归测试人员专用",
			MessageType = "辅助变速器",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 139,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "高架驱动桥",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 140,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "盘式制动器",
			MessageResponse = "发动机计算机"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 141,
			HeaderDescription = "辅助远程信息传输系统",
			MessageType = "炮塔驾驶司机",
			MessageResponse = "辅助制动系统 2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 142,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "辅助制动系统",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 143,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "辅助变速器",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 144,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 145,
			HeaderDescription = "辅助高速公路车辆传感系统",
			MessageType = "辅助变速器",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 146,
			HeaderDescription = "辅助重量传感系统（Auxiliary Weight Sensing System）",
			MessageType = "归测试人员专用（可定址）",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 147,
			HeaderDescription = "高速公路司机对接系统",
			MessageType = "高速公路司机对接系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 148,
			HeaderDescription = "防碰撞系统",
			MessageType = "防碰撞系统",
			MessageResponse = "高级指挥系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 149,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "辅助变速器",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 150,
			HeaderDescription = "高速公路驾驶员显示",
			MessageType = "高速公路驾驶员显示",
			MessageResponse = "发动机计算机"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 151,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "辅助变速器",
			MessageResponse = "辅助制动系统 2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 152,
			HeaderDescription = "司机视觉辅助系统",
			MessageType = "辅助变速器",
			MessageResponse = "辅助远程信息传输系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 153,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "辅助变速器",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 154,
			HeaderDescription = "辅助高速公路车辆传感系统",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "辅助高速公路车辆传感系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 155,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "司机身位模块",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 156,
			HeaderDescription = "辅助装置控制序列器（Auxiliary Device Controller Sequencer）",
			MessageType = "辅助变速器",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 157,
			HeaderDescription = "辅助变速器",
			MessageType = "司机身位模块",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 158,
			HeaderDescription = "防碰撞系统",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "仪表/驾驶室 #1"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 159,
			HeaderDescription = "HD 车上电子设备系统",
			MessageType = "辅助交流电流传感系统",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 160,
			HeaderDescription = "仪表/驾驶室 #1",
			MessageType = "辅助传输系统",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 161,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 162,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 163,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 164,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 165,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 166,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 167,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 168,
			HeaderDescription = "",
			MessageType = "传动系统",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 169,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 170,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 171,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 172,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 173,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 174,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 175,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 176,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 177,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 178,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 179,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 180,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 181,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 182,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 183,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 184,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 185,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 186,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 187,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 188,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 189,
			HeaderDescription = "辅助远程信息传输系统",
			MessageType = "",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 190,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 191,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 192,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 193,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 194,
			HeaderDescription = "辅助制动系统",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 195,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 196,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 197,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 198,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 199,
			HeaderDescription = "发动机计算机",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 200,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 201,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 202,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 203,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 204,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 205,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 206,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 207,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 208,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 209,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 210,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 211,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 212,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 213,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 214,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 215,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 216,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 217,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 218,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 219,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 220,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 221,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 222,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 223,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 224,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 225,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 226,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 227,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = "高速公路司机对接系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 228,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 229,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 230,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = "辅助制动系统 2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 231,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 232,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 233,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 234,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 235,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 236,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 237,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 238,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 239,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 240,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 241,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 242,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = "辅助制动系统 2"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 243,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = "辅助制动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 244,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 245,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 246,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 247,
			HeaderDescription = "",
			MessageType = "",
			MessageResponse = ""
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 248,
			HeaderDescription = "启动和信任系统",
			MessageType = "刹车系统",
			MessageResponse = "Anti-Lock Braking System (ABS)（可定址）"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 249,
			HeaderDescription = "发动机系统",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "炮塔驾驶司机"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 250,
			HeaderDescription = "远程信息系统",
			MessageType = "远程驾车系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 251,
			HeaderDescription = "辅助传输系统",
			MessageType = "辅助传输系统",
			MessageResponse = "传动系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 252,
			HeaderDescription = "辅助远程信息传输系统",
			MessageType = "辅助远程信息传输系统",
			MessageResponse = "仪表/驾驶室"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 253,
			HeaderDescription = "盘式制动器",
			MessageType = "盘式制动器",
			MessageResponse = "高级指挥系统"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 254,
			HeaderDescription = "辅助远程信息传输系统",
			MessageType = "辅助交流电流传感系统",
			MessageResponse = "Milemaker"
		},
		new SRCMID.MessageIdEntry
		{
			ucMID = 255,
			HeaderDescription = "原始设备制造商（OEM）空调系统",
			MessageType = "辅助交流电流传感系统",
			MessageResponse = "辅助交流电流传感系统"
		}
	};

	/// <summary>
	/// One row of J1939SourceAddresses, pairing an address byte with its text. Because this is a
	/// struct, reading an element into a local variable copies it. Changing that copy leaves the
	/// table untouched. Writing directly through the array element, as in
	/// J1939SourceAddresses[i].szDescription = s, changes the stored row. A default-constructed
	/// entry has a null description. Every entry the initializer builds sets the description
	/// explicitly, so none of those is null.
	/// </summary>
	public struct EcmSourceEntry
	{
		/// <summary>
		/// Address byte, 0 through 255. In J1939SourceAddresses it equals the entry's index, which
		/// is what lets callers index by the raw byte.
		/// </summary>
		public byte ucSRC;

		/// <summary>
		/// Text for the address. It is often a Chinese label, then U+3000 (the full-width
		/// ideographic space), then an English label. Some entries hold only one language, some
		/// contain no U+3000 at all, and entry 94 contains two. Splitting on U+3000 can therefore
		/// give one, two or three parts. Several entries are empty strings, so display code should
		/// handle empty text.
		/// </summary>
		public string szDescription;
	}

	/// <summary>
	/// One row of J1587FMIs or J1939FMIs; both tables share this layout. As a struct it is copied
	/// on read into a local variable, so edits to the copy do not reach the table. Default values
	/// are code 0 and a null description. That default can't be told apart from a real code-0 row
	/// by code alone.
	/// </summary>
	public struct FailureMode
	{
		/// <summary>
		/// Failure-mode code; both tables use only 0 through 31, equal to the row's index. The byte
		/// type allows values up to 255, but no table row exists above 31.
		/// </summary>
		public byte FailureModeCode;

		/// <summary>
		/// Description for the code; every row in both failure-mode tables sets it to non-empty
		/// text. Wording differs between the two tables for the same code.
		/// </summary>
		public string szDescription;
	}

	/// <summary>
	/// One row of MIDTable, holding a MID byte and three independent text columns. It is a value
	/// type, so a row read into a local variable is a copy. The three strings are stored separately
	/// and may be empty on their own: a row can have a response but no header, as at 177. Code that
	/// builds a single label from the row has to cope with any combination of blank columns.
	/// </summary>
	public struct MessageIdEntry
	{
		/// <summary>
		/// MID byte, 0 through 255; in MIDTable it equals the row's index, so the raw byte selects
		/// the row directly.
		/// </summary>
		public byte ucMID;

		/// <summary>
		/// First text column of the row; in MIDTable it is empty for most MIDs from 161 through
		/// 247. Identical header text appears under many different MIDs, so it does not identify a
		/// row on its own.
		/// </summary>
		public string HeaderDescription;

		/// <summary>
		/// Second text column; in the 161 through 247 range of MIDTable only MID 168 fills it.
		/// Values here repeat across many rows, so grouping or searching on it returns several
		/// MIDs.
		/// </summary>
		public string MessageType;

		/// <summary>
		/// Third text column. It is the one most often set among the otherwise blank rows 161
		/// through 247, at 177, 181, 189, 227, 230, 242 and 243. Like the other columns, it holds
		/// an empty string rather than null when unset in MIDTable.
		/// </summary>
		public string MessageResponse;
	}
}
