/*
 * Scales the stats of the game's building, vehicle and city prefabs by user-set multipliers. Awake
 * binds each multiplier to a BepInEx config entry, then has Harmony apply every patch method
 * declared in Plugin. Most patches hook a prefab's Initialize; two hook data getters. Each patch
 * writes the component data with selected fields multiplied. Prefix patches that return false
 * replace the hooked method outright, so any field left out of the new struct stays at its
 * default. Postfix patches let the hooked method run and then overwrite what it wrote. The static
 * config entries are shared by all patches, which read .Value each time they run.
 */
using Unity.Entities;
using Unity.Mathematics;
using Game;
using Game.Common;
using Game.Prefabs;
using Game.Citizens;
using Game.Simulation;
using Game.Economy;
using Game.Events;
using BepInEx;					//使用bepinex
using BepInEx.Unity.Mono;		//使用bepinex6新添加
using BepInEx.Configuration;	//为了是用Config
using HarmonyLib;				//HarmonyX的前身（通过 Harmony 2.10.1 版本更名来的）
using Colossal.Mathematics;
using Building = Game.Buildings.Building;

namespace 天际线2综合模组By_Obvitia
{
    /// <summary>
    /// The GUID in the first argument is what BepInEx uses to tell plugins apart, and it also names
    /// this plugin's config file; changing it makes BepInEx treat it as a different plugin with a
    /// fresh config.
    /// </summary>
    [BepInPlugin("ModForCS2.Obvitia.BepInEx6", "ModByObvitia", "4.2.0")] //如果该dll使用的是Bepinex5版本可能与Bepinex6的dll冲突，故使用新的版本号
    public class Plugin : BaseUnityPlugin //声明自身为插件
    {
        /// <summary>
        /// Holds the instance returned by CreateAndPatchAll in Awake; it is null until Awake runs.
        /// </summary>
        public static Harmony harmony = null; //这是啥没搞懂
        //声明配置
        public static ConfigEntry<string> 修改说明; public static ConfigEntry<int> 太阳能发电量倍数;
        /// <summary>
        /// These entries are null until Awake binds them, and the patch methods read .Value without
        /// a null check, so they depend on Awake having run first. Int entries multiply int fields
        /// with integer arithmetic, while float entries give float results.
        /// </summary>
        public static ConfigEntry<int> 风力发电量倍数; public static ConfigEntry<int> 地热发电量倍数; public static ConfigEntry<int> MaximumGroundWater;
        public static ConfigEntry<int> 火力发电量倍数; public static ConfigEntry<int> 抽水量倍数; public static ConfigEntry<int> 电池储量倍数;
        public static ConfigEntry<int> 电池输出功率倍数; public static ConfigEntry<float> 维护费倍数; public static ConfigEntry<float> 用电量倍数;
        public static ConfigEntry<float> 用水量倍数; public static ConfigEntry<float> 垃圾产量倍数; public static ConfigEntry<int> 排污口排放量倍数;
        public static ConfigEntry<int> 污水净化量倍数; public static ConfigEntry<float> 土壤污染量倍数; public static ConfigEntry<float> 空气污染量倍数;
        public static ConfigEntry<float> 噪音污染量倍数; public static ConfigEntry<float> 土壤污染因素; public static ConfigEntry<float> 空气污染因素;
        public static ConfigEntry<float> 噪音污染因素; public static ConfigEntry<float> 电力进口价格倍数; public static ConfigEntry<float> 电力出口价格倍数;
        public static ConfigEntry<float> 自来水进口价格倍数; public static ConfigEntry<float> 自来水出口价格倍数; public static ConfigEntry<int> 救护车倍数;
        public static ConfigEntry<int> 医疗直升机倍数; public static ConfigEntry<int> 患者容量倍数; public static ConfigEntry<int> 灵车数量倍数;
        public static ConfigEntry<int> 墓地容量倍数; public static ConfigEntry<float> 焚烧效率倍数; public static ConfigEntry<int> 消防车倍数;
        public static ConfigEntry<int> 消防直升机倍数; public static ConfigEntry<int> 避难所容量倍数; public static ConfigEntry<int> 警车倍数;
        public static ConfigEntry<int> 警用直升机倍数; public static ConfigEntry<int> 警察局容量倍数; public static ConfigEntry<int> 垃圾处理厂容量倍数;
        public static ConfigEntry<int> 垃圾处理速度倍数; public static ConfigEntry<int> 垃圾处理车数量倍数; public static ConfigEntry<int> TransportCapacity;
        public static ConfigEntry<int> 垃圾焚烧最大发电量; public static ConfigEntry<int> 垃圾焚烧每单位发电量; public static ConfigEntry<int> 停车场容量倍数;
        public static ConfigEntry<float> 地下停车舒适系数; public static ConfigEntry<int> 学校容量倍数; public static ConfigEntry<float> GraduationModifier;
        public static ConfigEntry<float> 服务范围倍数; public static ConfigEntry<float> 服务容量倍数; public static ConfigEntry<float> BUFF倍率;
        public static ConfigEntry<int> 公交车容量倍数; public static ConfigEntry<int> 总站车辆数量倍数;
        
        // 初始化相关
		// Awake方法：游戏序言加载时启动的代码
		private void Awake()
        {
			// 日志提示
			Logger.LogError("欢迎使用Obvitia的都市天际线2综合模组");
            //配置声明
            修改说明 = Config.Bind<string>("天际线2综合模组", "更新地址", "https://bbs.example/thread-0000000-1-1.html", "文件内所称“浮点数”指的就是区别于整数、可以带小数点的数（诸如-0.5、0、0.5、1.5、2.0都可以视作浮点数）");
            // Config.Bind adds the key with the given default when it is absent from the config
            // file, and otherwise returns the value already stored there, so edits to the file win
            // over these defaults. A multiplier of 1 keeps the prefab's value and 0 zeroes the
            // field.
            太阳能发电量倍数 = Config.Bind<int>("天际线2综合模组", "太阳能发电量倍数", 1, "太阳能的发电量倍数，默认1倍，填整数");
            风力发电量倍数 = Config.Bind<int>("天际线2综合模组", "风力发电量倍数", 1, "风力的发电量倍数，默认1倍，填整数");
            地热发电量倍数 = Config.Bind<int>("天际线2综合模组", "地热发电量倍数", 1, "地热的发电量倍数，默认1倍，填整数");
            // Kept in its own section; it scales the m_MaximumGroundWater field written by
            // GroundWaterPowered_Patch, separately from geothermal production.
            MaximumGroundWater = Config.Bind<int>("未知修改项", "MaximumGroundWater", 1, "最大地下水，经测试没发现是改什么的，和地热发电量在一起，慎改，默认1倍，填整数");
            火力发电量倍数 = Config.Bind<int>("天际线2综合模组", "火力发电量倍数", 1, "火力发电设施的发电量倍数，默认1倍，填整数");
            抽水量倍数 = Config.Bind<int>("天际线2综合模组", "抽水量倍数", 1, "抽水机的抽水量倍数，默认1倍，填整数");
            电池储量倍数 = Config.Bind<int>("天际线2综合模组", "电池储量倍数", 1, "电池储量倍数，默认1倍，填整数");
            电池输出功率倍数 = Config.Bind<int>("天际线2综合模组", "电池输出功率倍数", 1, "电池输出功率倍数，默认1倍，填整数");
            // In ServiceConsumption_Patch the scaled upkeep is cast back to int, while
            // electricity, water and garbage stay float.
            维护费倍数 = Config.Bind<float>("天际线2综合模组", "维护费倍数", 1f, "设施维护费倍数，默认1倍，填浮点数");
            用电量倍数 = Config.Bind<float>("天际线2综合模组", "用电量倍数", 1f, "设施用电量倍数，默认1倍，填浮点数");
            用水量倍数 = Config.Bind<float>("天际线2综合模组", "用水量倍数", 1f, "设施用水量倍数，默认1倍，填浮点数");
            垃圾产量倍数 = Config.Bind<float>("天际线2综合模组", "垃圾产量倍数", 1f, "设施垃圾产量倍数，默认1倍，填浮点数");
            // Both sewage entries feed SewageOutlet_Patch: this one scales m_Capacity, and the
            // next scales m_Purification.
            排污口排放量倍数 = Config.Bind<int>("天际线2综合模组", "排污口排放量倍数", 1, "排污口最大污水排放量倍数，默认1，填整数");
            污水净化量倍数 = Config.Bind<int>("天际线2综合模组", "污水净化量倍数", 1, "污水处理厂净化污水量倍数，默认1倍，填整数");
            // Setting all three pollution amount multipliers to exactly 0 also turns off
            // m_ScaleWithRenters in Pollution_Patch; zeroing only one or two does not.
            土壤污染量倍数 = Config.Bind<float>("天际线2综合模组", "土壤污染量倍数", 1f, "设施土壤污染量倍数，默认1倍，填浮点数，填0就是无污染");
            空气污染量倍数 = Config.Bind<float>("天际线2综合模组", "空气污染量倍数", 1f, "设施空气污染量倍数，默认1倍，填浮点数，填0就是无污染");
            噪音污染量倍数 = Config.Bind<float>("天际线2综合模组", "噪音污染量倍数", 1f, "设施噪音污染量倍数，默认1倍，填浮点数，填0就是无污染");
            // AcceptableValueRange has BepInEx keep the value between -1 and 1. The default 0.234
            // is what PollutionModifier_Patch compares against to keep the prefab's own
            // multiplier, so that exact value cannot be chosen as a replacement.
            土壤污染因素 = Config.Bind<float>("天际线2综合模组", "土壤污染因素", 0.234f, new ConfigDescription("增加或减少土壤污染的因素，此数值将替换游戏原数值，限制范围-1至1，填浮点数，填0.234就是采用原版数值不替换", new AcceptableValueRange<float>(-1f,1f)));
            空气污染因素 = Config.Bind<float>("天际线2综合模组", "空气污染因素", 0.234f, new ConfigDescription("增加或减少空气污染的因素，此数值将替换游戏原数值，限制范围-1至1，填浮点数，填0.234就是采用原版数值不替换", new AcceptableValueRange<float>(-1f,1f)));
            噪音污染因素 = Config.Bind<float>("天际线2综合模组", "噪音污染因素", 0.234f, new ConfigDescription("增加或减少噪音污染的因素，此数值将替换游戏原数值，限制范围-1至1，填浮点数，填0.234就是采用原版数值不替换", new AcceptableValueRange<float>(-1f,1f)));
            // These four price entries are the only trade values scaled in
            // OutsideTradeParameterPrefab_Patch; sewage price and the distance and weight
            // multipliers are copied as they are.
            电力进口价格倍数 = Config.Bind<float>("天际线2综合模组", "电力进口价格倍数", 1f, "电力进口价格倍数，默认1倍，填浮点数");
            电力出口价格倍数 = Config.Bind<float>("天际线2综合模组", "电力出口价格倍数", 1f, "电力出口价格倍数，默认1倍，填浮点数");
            自来水进口价格倍数 = Config.Bind<float>("天际线2综合模组", "自来水进口价格倍数", 1f, "自来水进口价格倍数，默认1倍，填浮点数");
            自来水出口价格倍数 = Config.Bind<float>("天际线2综合模组", "自来水出口价格倍数", 1f, "自来水出口价格倍数，默认1倍，填浮点数");
            救护车倍数 = Config.Bind<int>("天际线2综合模组", "救护车倍数", 1, "救护车数量倍数，默认1倍，填整数");
            医疗直升机倍数 = Config.Bind<int>("天际线2综合模组", "医疗直升机倍数", 1, "医疗直升机数量倍数，默认1倍，填整数");
            患者容量倍数 = Config.Bind<int>("天际线2综合模组", "患者容量倍数", 1, "患者容量倍数，默认1倍，填整数");
            灵车数量倍数 = Config.Bind<int>("天际线2综合模组", "灵车数量倍数", 1, "墓地、火葬场灵车数量倍数，默认1倍，填整数");
            墓地容量倍数 = Config.Bind<int>("天际线2综合模组", "墓地容量倍数", 1, "墓地、火葬场容量倍数，默认1倍，填整数");
            焚烧效率倍数 = Config.Bind<float>("天际线2综合模组", "焚烧效率倍数", 1f, "火葬场焚烧效率倍数，默认1倍，填浮点数");
            消防车倍数 = Config.Bind<int>("天际线2综合模组", "消防车倍数", 1, "消防车数量倍数，默认1倍，填整数");
            消防直升机倍数 = Config.Bind<int>("天际线2综合模组", "消防直升机倍数", 1, "消防直升机数量倍数，默认1倍，填整数");
            避难所容量倍数 = Config.Bind<int>("天际线2综合模组", "避难所容量倍数", 1, "避难所容量倍数，默认1倍，填整数");
            警车倍数 = Config.Bind<int>("天际线2综合模组", "警车倍数", 1, "警车数量倍数，默认1倍，填整数");
            警用直升机倍数 = Config.Bind<int>("天际线2综合模组", "警用直升机倍数", 1, "警用直升机数量倍数，默认1倍，填整数");
            警察局容量倍数 = Config.Bind<int>("天际线2综合模组", "警察局容量倍数", 1, "警察局、监狱容量倍数，默认1倍，填整数");
            垃圾处理厂容量倍数 = Config.Bind<int>("天际线2综合模组", "垃圾处理厂容量倍数", 1, "垃圾处理厂容量倍数，默认1倍，填整数");
            垃圾处理速度倍数 = Config.Bind<int>("天际线2综合模组", "垃圾处理速度倍数", 1, "垃圾处理速度倍数，默认1倍，填整数");
            垃圾处理车数量倍数 = Config.Bind<int>("天际线2综合模组", "垃圾处理车数量倍数", 1, "垃圾处理车数量倍数，默认1倍，填整数");
            // Scales GarbageFacilityData.m_TransportCapacity independently of vehicle count and
            // storage.
            TransportCapacity = Config.Bind<int>("未知修改项", "TransportCapacity", 1, "运输容量，经测试没发现是改什么的，和垃圾处理在一起，慎改，默认1倍，填整数");
            垃圾焚烧最大发电量 = Config.Bind<int>("天际线2综合模组", "垃圾焚烧最大发电量", 1, "垃圾焚烧厂的最大发电量，默认1倍，填整数");
            垃圾焚烧每单位发电量 = Config.Bind<int>("天际线2综合模组", "垃圾焚烧每单位发电量", 1, "垃圾焚烧厂焚烧每单位垃圾产生的发电量，默认1倍，填整数");
            停车场容量倍数 = Config.Bind<int>("天际线2综合模组", "地下停车场容量倍数", 1, "地下停车场容量倍数，默认1倍，填整数");
            地下停车舒适系数 = Config.Bind<float>("天际线2综合模组", "地下停车场舒适系数", 1f, "地下停车场舒适系数，默认1倍，填浮点数");
            学校容量倍数 = Config.Bind<int>("天际线2综合模组", "学校容量倍数", 1, "学校容量倍数，默认1倍，填整数");
            // Multiplies the float SchoolData.m_GraduationModifier in School_Patch.
            GraduationModifier = Config.Bind<float>("未知修改项", "GraduationModifier", 1f, "毕业修改，经测试没发现是改什么的，和学校容量在一起，慎改，默认1倍，填浮点数");
            // Range and capacity apply to every CoverageData written by ServiceCoverage_Patch,
            // whichever service the entity ends up matched to.
            服务范围倍数 = Config.Bind<float>("天际线2综合模组", "服务范围倍数", 1f, "服务设施范围倍数，需要和服务容量倍数配合使用，默认1倍，填浮点数");
            服务容量倍数 = Config.Bind<float>("天际线2综合模组", "服务容量倍数", 1f, "服务设施容量倍数，需要和服务范围倍数配合使用，默认1倍，填浮点数");
            // Scales m_PassengerCapacity for every PublicTransport prefab, since
            // PublicTransport_Patch does not filter by transport type.
            公交车容量倍数 = Config.Bind<int>("天际线2综合模组", "公共交通载客量倍数", 1, "公共交通载客量倍数，未经测试，应该会影响公交车载客量，默认1倍，填整数");
            // At exactly 1 TransportDepot_Patch lets the game's Initialize run untouched; any
            // other value makes the patch replace it.
            总站车辆数量倍数 = Config.Bind<int>("天际线2综合模组", "总站车辆数量倍数", 1, "总站车辆数量倍数，未经测试，应该会影响火车总站、公交总站、地铁总站车辆数量，默认1倍，填整数");
            // At exactly 1 CityEffects_Patch does nothing; any other value rebuilds each city
            // modifier buffer with scaled deltas.
            BUFF倍率 = Config.Bind<float>("天际线2综合模组", "BUFF倍率", 1f, "影响几乎所有百分比BUFF的倍率，实验性项目，慎改，默认1倍，填浮点数");
            //声明harmony，用法类似老版（2.10.1及以下）的harmony patch
            harmony = Harmony.CreateAndPatchAll(typeof(Plugin), null); //typeof(Plugin)代表应用的是本dll文件（这个文件的所有harmony补丁）
            // The bindings above come before patching so every entry the patches read is already
            // set once the hooks are live.
            Logger.LogError("补丁成功！！"); //控制台提示
        }
        //太阳能发电量倍数（本质就是修改游戏里的太阳能发电量属性，补丁同理，写法同理，下述补丁结构相同）
        [HarmonyPrefix, HarmonyPatch(typeof(SolarPowered), "Initialize")] //Harmony声明部分
        public static bool SolarPowered_Patch(SolarPowered __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件太阳能产电设施
        {
            // SetComponentData replaces the whole SolarPoweredData on the entity, and the entity
            // must already have that component type. For example, a production of 1000 with a
            // multiplier of 3 is written as 3000.
            entityManager.SetComponentData(entity, new SolarPoweredData //entity是命名空间Unity.Entities里的东西（那个命名空间非游戏组件），具体我没明白，我猜是应该是组件指代
            {
                m_Production = __instance.m_Production * 太阳能发电量倍数.Value //配置声明里的太阳能倍数
            });
            // Returning false makes Harmony skip the hooked Initialize, so this write is the only
            // one made. A multiplier of 0 leaves the panel producing nothing.
            return false; //阻止执行原版方法
        }
        [HarmonyPrefix, HarmonyPatch(typeof(WindPowered), "Initialize")] //Harmony声明部分，下述补丁结构相同
        public static bool WindPowered_Patch(WindPowered __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件风能产电设施
        {
            // m_MaximumWind is copied unchanged; only production is scaled.
            entityManager.SetComponentData(entity, new WindPoweredData
            {
                m_MaximumWind = __instance.m_MaximumWind,
                m_Production = __instance.m_Production * 风力发电量倍数.Value
            });
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(GroundWaterPowered), "Initialize")] //Harmony声明部分，下述补丁结构相同
        public static bool GroundWaterPowered_Patch(GroundWaterPowered __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件地热产电设施
        {
            // Production and maximum ground water are each multiplied by their own entry; at the
            // defaults of 1 the written data equals the prefab's fields.
            entityManager.SetComponentData(entity, new GroundWaterPoweredData
            {
                m_Production = __instance.m_Production * 地热发电量倍数.Value,
                m_MaximumGroundWater = __instance.m_MaximumGroundWater * MaximumGroundWater.Value
            });
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(PowerPlant), "Initialize")] //Harmony声明部分，下述补丁结构相同
        public static bool PowerPlant_Patch(PowerPlant __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件火力产电设施
        {
            // Only m_ElectricityProduction is set in the new struct; for example, 200 with a
            // multiplier of 5 becomes 1000.
            entityManager.SetComponentData(entity, new PowerPlantData
            {
                m_ElectricityProduction = __instance.m_ElectricityProduction * 火力发电量倍数.Value
            });
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(Battery), "Initialize")] //Harmony声明部分，下述补丁结构相同
        public static bool Battery_Patch(Battery __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件电池
        {
            // Storage and output power have separate multipliers, so capacity can grow without
            // raising discharge power.
            entityManager.SetComponentData(entity, new BatteryData
            {
                m_Capacity = __instance.m_Capacity * 电池储量倍数.Value,
                m_PowerOutput = __instance.m_PowerOutput * 电池输出功率倍数.Value
            });
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(WaterPumpingStation), "Initialize")] //Harmony声明部分，下述补丁结构相同
        public static bool WaterPumpingStation_Patch(WaterPumpingStation __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件抽水站
        {
            // Purification is copied as is, and m_Types takes its value from the prefab's
            // m_AllowedWaterTypes.
            entityManager.SetComponentData(entity, new WaterPumpingStationData
            {
                m_Capacity = __instance.m_Capacity * 抽水量倍数.Value,
                m_Types = __instance.m_AllowedWaterTypes,
                m_Purification = __instance.m_Purification
            });
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(ServiceConsumption), "GetConsumptionData")] //Harmony声明部分，下述补丁结构相同
        public static bool ServiceConsumption_Patch(ServiceConsumption __instance, ref ConsumptionData __result) //游戏内的组件消耗（维护费、电、水、垃圾、讯号等）
        {
            // Because this hooks a getter, __result becomes the method's return value and the
            // false return skips the game's body. Upkeep is computed in float and cast to int,
            // which truncates toward zero: 1001 * 0.5 = 500.5 becomes 500. Telecom need passes
            // through unscaled.
            __result = new ConsumptionData
            {
                m_Upkeep = (int)(__instance.m_Upkeep * 维护费倍数.Value),
                m_ElectricityConsumption = __instance.m_ElectricityConsumption * 用电量倍数.Value,
                m_WaterConsumption = __instance.m_WaterConsumption * 用水量倍数.Value,
                m_GarbageAccumulation = __instance.m_GarbageAccumulation * 垃圾产量倍数.Value,
                m_TelecomNeed = __instance.m_TelecomNeed
            };
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(SewageOutlet), "Initialize")] //Harmony声明部分，下述补丁结构相同
        public static bool SewageOutlet_Patch(SewageOutlet __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件排污口
        {
            // Capacity comes from the outlet entry and purification from the purification entry,
            // so the two can be tuned apart.
            entityManager.SetComponentData(entity, new SewageOutletData
            {
                m_Capacity = __instance.m_Capacity * 排污口排放量倍数.Value,
                m_Purification = __instance.m_Purification * 污水净化量倍数.Value
            });
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(Pollution), "GetPollutionData")] //Harmony声明部分，下述补丁结构相同
        public static bool Pollution_Patch(Pollution __instance, ref PollutionData __result) //游戏内的组件污染
        {
            // Starts from the prefab's flag; it is forced to false below only when every amount
            // multiplier is zero.
            bool scaleWithRenters = __instance.m_ScaleWithRenters;
            // Floats are compared with == 0, so only an exact zero counts; 0.001 in any one entry
            // keeps the prefab's flag.
            if (土壤污染量倍数.Value == 0 && 空气污染量倍数.Value == 0 && 噪音污染量倍数.Value == 0) //无污染时的新增补丁
            {
                scaleWithRenters = false; //有无污染时，让污染类型属性为false（实测有用）
            }
            // Example: ground 10, air 4 and noise 2 with multipliers 0.5, 1 and 0 give 5, 4 and 0.
            // The flag stays as the prefab had it because the air multiplier is not zero.
            __result = new PollutionData
            {
                m_GroundPollution = __instance.m_GroundPollution * 土壤污染量倍数.Value,
                m_AirPollution = __instance.m_AirPollution * 空气污染量倍数.Value,
                m_NoisePollution = __instance.m_NoisePollution * 噪音污染量倍数.Value,
                m_ScaleWithRenters = scaleWithRenters
            };
            return false;
        }
        [HarmonyPostfix, HarmonyPatch(typeof(PollutionModifier), "Initialize")] //Harmony声明部分，下述补丁结构相同
        public static void PollutionModifier_Patch(PollutionModifier __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件污染因素
        {
            // As a postfix, this runs after the game's Initialize, and the write below replaces
            // its PollutionModifierData, falling back to the prefab's fields.
            float groundMultiplier = __instance.m_GroundPollutionMultiplier;
            float airMultiplier = __instance.m_AirPollutionMultiplier;
            float noiseMultiplier = __instance.m_NoisePollutionMultiplier;
            // The exact float test works because the entry's default is the same 0.234f literal.
            // Any other stored value, such as -0.5, replaces the prefab's ground multiplier.
            if (土壤污染因素.Value != 0.234f)
            {
                groundMultiplier = 土壤污染因素.Value;
            }
            if (空气污染因素.Value != 0.234f)
            {
                airMultiplier = 空气污染因素.Value;
            }
            if (噪音污染因素.Value != 0.234f)
            {
                noiseMultiplier = 噪音污染因素.Value;
            }
            // Each axis is decided on its own, so one factor can be replaced while the other two
            // keep the prefab's values.
            entityManager.SetComponentData(entity, new PollutionModifierData
            {
                m_GroundPollutionMultiplier = groundMultiplier,
                m_AirPollutionMultiplier = airMultiplier,
                m_NoisePollutionMultiplier = noiseMultiplier
            });
        }
        [HarmonyPostfix, HarmonyPatch(typeof(OutsideTradeParameterPrefab), "Initialize")]
        public static void OutsideTradeParameterPrefab_Patch(OutsideTradeParameterPrefab __instance, ref EntityManager entityManager, ref Entity entity)
        {
            // This postfix overwrites the data the game's Initialize wrote. All fields other than
            // the four prices are copied straight from the prefab.
            entityManager.SetComponentData(entity, new OutsideTradeParameterData { 
                m_ElectricityImportPrice = __instance.m_ElectricityImportPrice * 电力进口价格倍数.Value, //电力进口价格
                m_ElectricityExportPrice = __instance.m_ElectricityExportPrice * 电力出口价格倍数.Value, //电力出口价格
                m_WaterImportPrice = __instance.m_WaterImportPrice * 自来水进口价格倍数.Value, //自来水进口价格
                m_WaterExportPrice = __instance.m_WaterExportPrice * 自来水出口价格倍数.Value, //自来水出口价格
                m_WaterExportPollutionTolerance = __instance.m_WaterExportPollutionTolerance,
                m_SewageExportPrice = __instance.m_SewageExportPrice,
                m_AirDistanceMultiplier = __instance.m_AirDistanceMultiplier, 
                m_RoadDistanceMultiplier = __instance.m_RoadDistanceMultiplier, 
                m_TrainDistanceMultiplier = __instance.m_TrainDistanceMultiplier, 
                m_ShipDistanceMultiplier = __instance.m_ShipDistanceMultiplier, 
                m_AirWeightMultiplier = __instance.m_AirWeightMultiplier, 
                m_RoadWeightMultiplier = __instance.m_RoadWeightMultiplier, 
                m_TrainWeightMultiplier = __instance.m_TrainWeightMultiplier, 
                m_ShipWeightMultiplier = __instance.m_ShipWeightMultiplier });
        }
        [HarmonyPrefix, HarmonyPatch(typeof(Hospital), "Initialize")]
        public static bool Hospital_Patch(Hospital __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件医院
        {
            // Ambulance, helicopter and patient capacities are scaled; the treatment bonus, health
            // range and the disease and injury flags are copied.
            entityManager.SetComponentData(entity, new HospitalData
            {
                m_AmbulanceCapacity = __instance.m_AmbulanceCapacity * 救护车倍数.Value,
                m_MedicalHelicopterCapacity = __instance.m_MedicalHelicopterCapacity * 医疗直升机倍数.Value,
                m_PatientCapacity = __instance.m_PatientCapacity * 患者容量倍数.Value,
                m_TreatmentBonus = __instance.m_TreatmentBonus,
                m_HealthRange = __instance.m_HealthRange,
                m_TreatDiseases = __instance.m_TreatDiseases,
                m_TreatInjuries = __instance.m_TreatInjuries
            });
            // Each facility patch writes a fixed value of its own here: 1 for hospitals, 2
            // deathcare, 7 fire, 8 police, 5 garbage, 12 parking and 6 schools. As with
            // SetComponentData elsewhere, the entity must already have this component.
            entityManager.SetComponentData(entity, new UpdateFrameData(1)); //医院没有此组件，所以原版补丁里的和建立组件链接的部分都不起作用，由此手动增加这个部分
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(DeathcareFacility), "Initialize")]
        public static bool DeathcareFacility_Patch(DeathcareFacility __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件火葬/墓地
        {
            // The two counts use int entries, while m_ProcessingRate is multiplied by a float
            // entry.
            entityManager.SetComponentData(entity, new DeathcareFacilityData
            {
                //火葬场灵车倍数
                m_HearseCapacity = __instance.m_HearseCapacity * 灵车数量倍数.Value,
                //墓地容量倍数
                m_StorageCapacity = __instance.m_StorageCapacity * 墓地容量倍数.Value,
                m_LongTermStorage = __instance.m_LongTermStorage,//墓地长期容量
                //焚烧效率倍数
                m_ProcessingRate = __instance.m_ProcessingRate * 焚烧效率倍数.Value
            });
            entityManager.SetComponentData(entity, new UpdateFrameData(2));//设施没有了SignatureBuildingData这个指定update的组件，所以原版补丁里的和建立组件链接的部分都不起作用，由此手动增加这个部分
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(FireStation), "Initialize")]
        public static bool FireStation_Patch(FireStation __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件消防站
        {
            // m_VehicleEfficiency is passed through unchanged.
            entityManager.SetComponentData(entity, new FireStationData
            {
                //消防车数量倍数
                m_FireEngineCapacity = __instance.m_FireEngineCapacity * 消防车倍数.Value,
                //消防直升机数量倍数
                m_FireHelicopterCapacity = __instance.m_FireHelicopterCapacity * 消防直升机倍数.Value,
                //避难所容量倍数
                m_DisasterResponseCapacity = __instance.m_DisasterResponseCapacity * 避难所容量倍数.Value,
                m_VehicleEfficiency = __instance.m_VehicleEfficiency
            });
            entityManager.SetComponentData(entity, new UpdateFrameData(7));//设施没有了SignatureBuildingData这个指定update的组件，所以原版补丁里的和建立组件链接的部分都不起作用，由此手动增加这个部分
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(PoliceStation), "Initialize")]
        public static bool PoliceStation_Patch(PoliceStation __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件警察局
        {
            // The prefab's m_Purposes is written into m_PurposeMask without change.
            entityManager.SetComponentData(entity, new PoliceStationData
            {
                //警车数量倍数
                m_PatrolCarCapacity = __instance.m_PatrolCarCapacity * 警车倍数.Value,
                //警用直升机数量倍数
                m_PoliceHelicopterCapacity = __instance.m_PoliceHelicopterCapacity * 警用直升机倍数.Value,
                //警察局容量倍数
                m_JailCapacity = __instance.m_JailCapacity * 警察局容量倍数.Value,
                m_PurposeMask = __instance.m_Purposes
            });
            entityManager.SetComponentData(entity, new UpdateFrameData(8));//设施没有了SignatureBuildingData这个指定update的组件，所以原版补丁里的和建立组件链接的部分都不起作用，由此手动增加这个部分
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(GarbageFacility), "Initialize")]
        public static bool GarbageFacility_Patch(GarbageFacility __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件垃圾处理厂
        {
            // Four values are scaled, each by its own entry, while the two flags are copied.
            entityManager.SetComponentData(entity, new GarbageFacilityData
            {
                //垃圾处理厂容量倍数
                m_GarbageCapacity = __instance.m_GarbageCapacity * 垃圾处理厂容量倍数.Value,
                //垃圾处理车数量倍数
                m_VehicleCapacity = __instance.m_VehicleCapacity * 垃圾处理车数量倍数.Value,
                m_TransportCapacity = __instance.m_TransportCapacity * TransportCapacity.Value,//不知道运输容量是什么，所以写的单独倍数
                m_ProcessingSpeed = __instance.m_ProcessingSpeed * 垃圾处理速度倍数.Value,
                m_IndustrialWasteOnly = __instance.m_IndustrialWasteOnly,//不知道是工业垃圾的啥，所以写的这样
                m_LongTermStorage = __instance.m_LongTermStorage//不知道是啥
            });
            entityManager.SetComponentData(entity, new UpdateFrameData(5));//设施没有了SignatureBuildingData这个指定update的组件，所以原版补丁里的和建立组件链接的部分都不起作用，由此手动增加这个部分
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(GarbagePowered), "Initialize")]
        public static bool GarbagePowered_Patch(GarbagePowered __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件垃圾焚烧
        {
            // Unlike the facility patches, no UpdateFrameData is written here. For example,
            // multipliers of 2 and 3 turn 10 per unit and a capacity of 100 into 20 and 300.
            entityManager.SetComponentData(entity, new GarbagePoweredData
            {
                //垃圾焚烧单位容量倍数
                m_ProductionPerUnit = __instance.m_ProductionPerUnit * 垃圾焚烧每单位发电量.Value,
                //垃圾焚烧容量倍数
                m_Capacity = __instance.m_Capacity * 垃圾焚烧最大发电量.Value
            });
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(ParkingFacility), "Initialize")]
        public static bool ParkingFacility_Patch(ParkingFacility __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件地下停车场容量倍数
        {
            // The float comfort factor and the int garage capacity are scaled by separate entries.
            entityManager.SetComponentData(entity, new ParkingFacilityData
            {
                //地下停车场容量倍数
                m_ComfortFactor = __instance.m_ComfortFactor * 地下停车舒适系数.Value,
                m_GarageMarkerCapacity = __instance.m_GarageMarkerCapacity * 停车场容量倍数.Value
            });
            entityManager.SetComponentData(entity, new UpdateFrameData(12));//设施没有了SignatureBuildingData这个指定update的组件，所以原版补丁里的和建立组件链接的部分都不起作用，由此手动增加这个部分
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(School), "Initialize")]
        public static bool School_Patch(School __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件学校
        {
            // m_Level is narrowed to byte by an explicit cast.
            entityManager.SetComponentData(entity, new SchoolData
            {
                m_EducationLevel = (byte)__instance.m_Level,
                m_StudentCapacity = __instance.m_StudentCapacity * 学校容量倍数.Value,//学校容量倍数
                m_GraduationModifier = __instance.m_GraduationModifier * GraduationModifier.Value//毕业修改，不需要可改
            }); 
            entityManager.SetComponentData(entity, new UpdateFrameData(6));//设施没有了SignatureBuildingData这个指定update的组件，所以原版补丁里的和建立组件链接的部分都不起作用，由此手动增加这个部分
            return false;
        }
        [HarmonyPrefix, HarmonyPatch(typeof(ServiceCoverage), "Initialize")]
        public static bool ServiceCoverage_Patch(ServiceCoverage __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件设施覆盖的范围和容量（这个补丁把所有设施覆盖类型的补丁都拿来了）
        {
            // Starts from default, so any field not set below stays zero, including m_Service when
            // no branch matches.
            CoverageData cd = default;
            cd.m_Range = __instance.m_Range * 服务范围倍数.Value;
            cd.m_Capacity = __instance.m_Capacity * 服务容量倍数.Value;
            cd.m_Magnitude = __instance.m_Magnitude;
            // The service comes from the first component found in this order, so an entity with
            // both HospitalData and SchoolData gets HealthCare. HasComponent only sees components
            // already on the entity when this runs.
            if (entityManager.HasComponent<HospitalData>(entity))
            {
                cd.m_Service = Game.Net.CoverageService.HealthCare;
            }
            else if (entityManager.HasComponent<FireStationData>(entity))
            {
                cd.m_Service = Game.Net.CoverageService.FireRescue;
            }
            else if (entityManager.HasComponent<PoliceStationData>(entity))
            {
                cd.m_Service = Game.Net.CoverageService.PoliceEmergency;
            }
            else if (entityManager.HasComponent<ParkData>(entity))
            {
                cd.m_Service = Game.Net.CoverageService.Park;
            }
            else if (entityManager.HasComponent<PostFacilityData>(entity) || entityManager.HasComponent<MailBoxData>(entity))
            {
                // Either a post facility or a mailbox component selects the postal service.
                cd.m_Service = Game.Net.CoverageService.PostService;
            }
            else if (entityManager.HasComponent<SchoolData>(entity))
            {
                cd.m_Service = Game.Net.CoverageService.Education;
            }
            else if (entityManager.HasComponent<EmergencyShelterData>(entity))
            {
                cd.m_Service = Game.Net.CoverageService.EmergencyShelter;
            }
            else if (entityManager.HasComponent<WelfareOfficeData>(entity))
            {
                cd.m_Service = Game.Net.CoverageService.Welfare;
            }
            // Written once the service is chosen. For example, a range of 500 with 服务范围倍数 at 2
            // becomes 1000, and capacity scales the same way with its own entry.
            entityManager.SetComponentData(entity, cd);
            return false;
        }
        [HarmonyPostfix, HarmonyPatch(typeof(CityEffects), "Initialize")]
        public static void CityEffects_Patch(CityEffects __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件城市效果
        {
            // Exact float test against 1; at 1 the buffer built by the game's Initialize is left
            // as it is.
            if (BUFF倍率.Value != 1)
            {
                // A null effect array leaves the buffer untouched even when the multiplier differs
                // from 1.
                if (__instance.m_Effects != null)
                {
                    // With isReadOnly false, GetBuffer returns a writable view of the entity's
                    // existing CityModifierData buffer, which the entity must already have.
                    DynamicBuffer<CityModifierData> cityModifierData = entityManager.GetBuffer<CityModifierData>(entity, isReadOnly: false);
                    // Cleared first so the scaled entries replace, rather than follow, those the
                    // game's Initialize added.
                    cityModifierData.Clear();
                    for (int i = 0; i < __instance.m_Effects.Length; i++)
                    {
                        CityEffectInfo cityEffectInfo = __instance.m_Effects[i];
                        // Each effect becomes one modifier with bounds from 0 to delta times the
                        // multiplier, with type and mode copied. For example, delta 10 and a
                        // multiplier of 2.5 give (0, 25).
                        cityModifierData.Add(new CityModifierData(cityEffectInfo.m_Type, cityEffectInfo.m_Mode, new Bounds1(0, cityEffectInfo.m_Delta * BUFF倍率.Value)));
                    }
                }
            }  
        }
        [HarmonyPostfix, HarmonyPatch(typeof(PublicTransport), "Initialize")]
        public static void PublicTransport_Patch(PublicTransport __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件公交车
        {
            // Only passenger capacity is scaled here; m_MaintenanceRange is multiplied by 1000
            // before it is stored.
            entityManager.SetComponentData(entity, new PublicTransportVehicleData(__instance.m_TransportType, __instance.m_PassengerCapacity * 公交车容量倍数.Value,
                __instance.m_Purposes, __instance.m_MaintenanceRange * 1000));
            //载客量倍数
            if (entityManager.HasComponent<CarData>(entity))
            {
                // The update frame is written only for entities that also carry CarData; other
                // transport vehicles keep what the game's Initialize set.
                entityManager.SetComponentData(entity, new UpdateFrameData(1));
            }
        }
        [HarmonyPrefix, HarmonyPatch(typeof(TransportDepot), "Initialize")]
        public static bool TransportDepot_Patch(TransportDepot __instance, ref EntityManager entityManager, ref Entity entity) //游戏内的组件总站
        {
            // Exact int test: at 1 the prefix returns true and the game's Initialize runs
            // unchanged, so this patch only takes over when the count is changed.
            if(总站车辆数量倍数.Value != 1)
            {
                //总站车辆数量倍数
                TransportDepotData transportDepotData = default;
                // Every field other than vehicle capacity is copied from the prefab; for example,
                // 10 vehicles with a multiplier of 3 become 30.
                transportDepotData.m_TransportType = __instance.m_TransportType;
                transportDepotData.m_DispatchCenter = __instance.m_DispatchCenter;
                transportDepotData.m_EnergyTypes = __instance.m_EnergyTypes;
                transportDepotData.m_VehicleCapacity = __instance.m_VehicleCapacity * 总站车辆数量倍数.Value;
                transportDepotData.m_ProductionDuration = __instance.m_ProductionDuration;
                transportDepotData.m_MaintenanceDuration = __instance.m_MaintenanceDuration;
                entityManager.SetComponentData(entity, transportDepotData);
                // Written after the depot data, as in the facility patches.
                entityManager.SetComponentData(entity, new UpdateFrameData(2));
                // False skips the game's Initialize, since the depot data has already been written
                // here.
                return false;
            }
            return true;
        }
    }
}
