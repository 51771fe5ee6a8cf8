using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Configuration;
using Game.Net;
using Game.Prefabs;
using Unity.Entities;
using Xunit;
using 天际线2综合模组By_Obvitia;

// The plugin's settings and patches are process-wide: it is loaded once, and the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Implements IDisposable so that xUnit calls Dispose after every test and restores the settings
/// that test changed.
/// </summary>
public class PluginTests : IDisposable
{
    /// <summary>
    /// Points into a fresh temporary directory, so a run never reads or overwrites a config file
    /// that is already on the machine.
    /// </summary>
    private static readonly string ConfigPath;
    /// <summary>
    /// Maps each public static field of Plugin that holds a config entry to the boxed value it had
    /// right after loading.
    /// </summary>
    private static readonly Dictionary<FieldInfo, object> Loaded;
    /// <summary>
    /// xUnit creates a new instance for each test, so each test builds its entities in its own
    /// manager, starting from index 0.
    /// </summary>
    private readonly EntityManager entityManager = new EntityManager();

    static PluginTests()
    {
        // The working directory is set to this root before the plugin loads, so the BepInEx/config
        // path below sits under the temporary root.
        string root = Directory.CreateTempSubdirectory().FullName;
        ConfigPath = Path.Combine(root, "BepInEx", "config", "ModForCS2.Obvitia.BepInEx6.cfg");
        Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
        // Saves only two values. The solar multiplier 3 should be kept and the factor 5 should
        // come back clamped, and every other entry starts at its default.
        File.WriteAllText(ConfigPath, "[天际线2综合模组]\n太阳能发电量倍数 = 3\n土壤污染因素 = 5\n");
        Directory.SetCurrentDirectory(root);
        Program.LoadPlugin();
        // Runs only after LoadPlugin, so the snapshot holds what was read from the file, with
        // clamping applied, and not the values declared in code.
        Loaded = typeof(Plugin).GetFields().Where(f => f.GetValue(null) is ConfigEntryBase)
            .ToDictionary(f => f, f => ((ConfigEntryBase)f.GetValue(null)).BoxedValue);
    }

    // Each test starts from the settings as they were loaded.
    public void Dispose()
    {
        // FieldType is the generic config entry type, so its Value property is set through
        // reflection with the boxed value, which must match the entry's own type.
        foreach ((FieldInfo field, object value) in Loaded)
            field.FieldType.GetProperty("Value").SetValue(field.GetValue(null), value);
    }

    /// <summary>
    /// Program.Initialize returns the entity built from the given parts. Only component T is read
    /// back, so a test that also checks UpdateFrameData uses WithUpdateFrame.
    /// </summary>
    private T Initialized<T>(params object[] parts) => entityManager.GetComponentData<T>(Program.Initialize(entityManager, parts));

    /// <summary>
    /// Returns the scaled component together with the UpdateFrameData index that the same
    /// initialization attached. That component has to be present, or GetComponentData throws.
    /// </summary>
    private (T, int) WithUpdateFrame<T>(object prefab)
    {
        Entity entity = Program.Initialize(entityManager, prefab);
        return (entityManager.GetComponentData<T>(entity), entityManager.GetComponentData<UpdateFrameData>(entity).m_Index);
    }

    /// <summary>
    /// Relies only on the static load. The assertions hold because Dispose has already put back any
    /// values that earlier tests changed.
    /// </summary>
    [Fact]
    public void Awake_ReadsSavedValues_ClampsFactors_WritesEveryEntry_AndPatches()
    {
        Assert.Equal(3, Plugin.太阳能发电量倍数.Value);
        Assert.Equal(1f, Plugin.土壤污染因素.Value);
        string[] lines = File.ReadAllLines(ConfigPath);
        // Expects 52 non-comment "key = value" lines, one for each entry. This shows that every
        // entry is written back, not only the two that were saved.
        Assert.Equal(52, lines.Count(l => !l.StartsWith("#") && l.Contains(" = ")));
        Assert.Contains("太阳能发电量倍数 = 3", lines);
        Assert.Contains("[未知修改项]", lines);
        // With the loaded multiplier 3 and no other setup, 100 becomes 300, which shows the patch
        // is active straight after loading.
        Assert.Equal(300, Initialized<SolarPoweredData>(new SolarPowered { m_Production = 100 }).m_Production);
    }

    [Fact]
    public void PowerOutput_IsScaledByItsOwnSettings()
    {
        // Each building type gets a different multiplier, so a field scaled by the wrong setting
        // would show up as a wrong product.
        Plugin.太阳能发电量倍数.Value = 2; Plugin.风力发电量倍数.Value = 2; Plugin.地热发电量倍数.Value = 3; Plugin.MaximumGroundWater.Value = 4;
        Plugin.火力发电量倍数.Value = 5; Plugin.电池储量倍数.Value = 2; Plugin.电池输出功率倍数.Value = 3;
        Plugin.垃圾焚烧每单位发电量.Value = 2; Plugin.垃圾焚烧最大发电量.Value = 3;
        Assert.Equal(200, Initialized<SolarPoweredData>(new SolarPowered { m_Production = 100 }).m_Production);
        WindPoweredData wind = Initialized<WindPoweredData>(new WindPowered { m_MaximumWind = 12, m_Production = 50 });
        // m_MaximumWind stays at 12 while production 50 × 2 = 100.
        Assert.Equal((12f, 100), (wind.m_MaximumWind, wind.m_Production));
        GroundWaterPoweredData geothermal = Initialized<GroundWaterPoweredData>(new GroundWaterPowered { m_Production = 200, m_MaximumGroundWater = 40 });
        // Production 200 × 3 = 600, and m_MaximumGroundWater 40 × 4 = 160 through its own setting.
        Assert.Equal((600, 160), (geothermal.m_Production, geothermal.m_MaximumGroundWater));
        Assert.Equal(2500, Initialized<PowerPlantData>(new PowerPlant { m_ElectricityProduction = 500 }).m_ElectricityProduction);
        BatteryData battery = Initialized<BatteryData>(new Battery { m_Capacity = 1000, m_PowerOutput = 100 });
        Assert.Equal((2000, 300), (battery.m_Capacity, battery.m_PowerOutput));
        GarbagePoweredData incinerator = Initialized<GarbagePoweredData>(new GarbagePowered { m_ProductionPerUnit = 0.5f, m_Capacity = 300 });
        // Per-unit production 0.5 × 2 = 1, and the capacity 300 × 3 = 900 comes from the
        // maximum-output setting.
        Assert.Equal((1f, 900), (incinerator.m_ProductionPerUnit, incinerator.m_Capacity));
    }

    [Fact]
    public void WaterAndSewage_AreScaled_AndTheRestCopied()
    {
        Plugin.抽水量倍数.Value = 2; Plugin.排污口排放量倍数.Value = 3; Plugin.污水净化量倍数.Value = 2;
        WaterPumpingStationData pump = Initialized<WaterPumpingStationData>(
            new WaterPumpingStation { m_Capacity = 800, m_AllowedWaterTypes = AllowedWaterTypes.SurfaceWater, m_Purification = 0.25f });
        // Capacity 800 × 2 = 1600. The water type goes to m_Types and the purification 0.25 is
        // copied.
        Assert.Equal((1600, AllowedWaterTypes.SurfaceWater, 0.25f), (pump.m_Capacity, pump.m_Types, pump.m_Purification));
        SewageOutletData outlet = Initialized<SewageOutletData>(new SewageOutlet { m_Capacity = 600, m_Purification = 50 });
        // Capacity 600 × 3 = 1800 and purification 50 × 2 = 100.
        Assert.Equal((1800, 100), (outlet.m_Capacity, outlet.m_Purification));
    }

    [Fact]
    public void Consumption_IsScaled_UpkeepTruncated_TelecomUnscaled()
    {
        Plugin.维护费倍数.Value = 0.5f; Plugin.用电量倍数.Value = 2; Plugin.用水量倍数.Value = 3; Plugin.垃圾产量倍数.Value = 0.5f;
        ConsumptionData data = Initialized<ConsumptionData>(new ServiceConsumption
        {
            m_Upkeep = 333, m_ElectricityConsumption = 10, m_WaterConsumption = 20, m_GarbageAccumulation = 6, m_TelecomNeed = 4
        });
        // Upkeep 333 × 0.5 = 166.5 is expected as 166, so it is truncated. The telecom need of 4
        // has no multiplier and stays 4.
        Assert.Equal((166, 20f, 60f, 3f, 4f),
            (data.m_Upkeep, data.m_ElectricityConsumption, data.m_WaterConsumption, data.m_GarbageAccumulation, data.m_TelecomNeed));
    }

    [Fact]
    public void Pollution_AmountsScaled_FactorsReplacedEachOnItsOwn()
    {
        Plugin.土壤污染量倍数.Value = 2; Plugin.空气污染量倍数.Value = 0.5f; Plugin.噪音污染量倍数.Value = 0;
        PollutionData amounts = Initialized<PollutionData>(
            new Pollution { m_GroundPollution = 30, m_AirPollution = 80, m_NoisePollution = 40, m_ScaleWithRenters = true });
        // 30 × 2 = 60, 80 × 0.5 = 40 and 40 × 0 = 0. m_ScaleWithRenters stays true because the
        // other two multipliers aren't zero.
        Assert.Equal((60f, 40f, 0f, true), (amounts.m_GroundPollution, amounts.m_AirPollution, amounts.m_NoisePollution, amounts.m_ScaleWithRenters));
        Plugin.土壤污染因素.Value = 0.5f; Plugin.空气污染因素.Value = 0.234f; Plugin.噪音污染因素.Value = -1f;
        PollutionModifierData factors = Initialized<PollutionModifierData>(
            new PollutionModifier { m_GroundPollutionMultiplier = -0.5f, m_AirPollutionMultiplier = -0.3f, m_NoisePollutionMultiplier = 0.1f });
        // The ground factor −0.5 and the noise factor 0.1 are replaced by their settings, 0.5 and
        // −1. The air factor keeps the prefab's −0.3 although its setting is 0.234, so each factor
        // is decided separately.
        Assert.Equal((0.5f, -0.3f, -1f), (factors.m_GroundPollutionMultiplier, factors.m_AirPollutionMultiplier, factors.m_NoisePollutionMultiplier));
    }

    [Fact]
    public void ScaleWithRenters_IsClearedOnlyWhenAllThreeMultipliersAreZero()
    {
        Plugin.土壤污染量倍数.Value = 0; Plugin.空气污染量倍数.Value = 0; Plugin.噪音污染量倍数.Value = 0;
        // With all three amount multipliers at 0 the flag is cleared, and setting just one back to
        // 1 keeps it.
        Assert.False(Initialized<PollutionData>(new Pollution { m_ScaleWithRenters = true }).m_ScaleWithRenters);
        Plugin.噪音污染量倍数.Value = 1;
        Assert.True(Initialized<PollutionData>(new Pollution { m_ScaleWithRenters = true }).m_ScaleWithRenters);
    }

    [Fact]
    public void TradePrices_AreScaled_AndEveryOtherFieldCopied()
    {
        Plugin.电力进口价格倍数.Value = 0.5f; Plugin.电力出口价格倍数.Value = 2; Plugin.自来水进口价格倍数.Value = 3; Plugin.自来水出口价格倍数.Value = 4;
        OutsideTradeParameterData data = Initialized<OutsideTradeParameterData>(new OutsideTradeParameterPrefab
        {
            m_ElectricityImportPrice = 2, m_ElectricityExportPrice = 1, m_WaterImportPrice = 0.5f, m_WaterExportPrice = 0.25f,
            m_WaterExportPollutionTolerance = 0.1f, m_SewageExportPrice = 0.3f,
            m_AirDistanceMultiplier = 1, m_RoadDistanceMultiplier = 2, m_TrainDistanceMultiplier = 3, m_ShipDistanceMultiplier = 4,
            m_AirWeightMultiplier = 5, m_RoadWeightMultiplier = 6, m_TrainWeightMultiplier = 7, m_ShipWeightMultiplier = 8
        });
        // 2 × 0.5 = 1, 1 × 2 = 2, 0.5 × 3 = 1.5 and 0.25 × 4 = 1.
        Assert.Equal((1f, 2f, 1.5f, 1f), (data.m_ElectricityImportPrice, data.m_ElectricityExportPrice, data.m_WaterImportPrice, data.m_WaterExportPrice));
        // The sewage price, the pollution tolerance and all eight distance and weight multipliers
        // are copied unchanged.
        Assert.Equal((0.1f, 0.3f, 1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f), (data.m_WaterExportPollutionTolerance, data.m_SewageExportPrice,
            data.m_AirDistanceMultiplier, data.m_RoadDistanceMultiplier, data.m_TrainDistanceMultiplier, data.m_ShipDistanceMultiplier,
            data.m_AirWeightMultiplier, data.m_RoadWeightMultiplier, data.m_TrainWeightMultiplier, data.m_ShipWeightMultiplier));
    }

    [Fact]
    public void ServiceBuildings_AreScaled_EachWithItsUpdateFrame()
    {
        Plugin.救护车倍数.Value = 2; Plugin.医疗直升机倍数.Value = 3; Plugin.患者容量倍数.Value = 4;
        Plugin.灵车数量倍数.Value = 2; Plugin.墓地容量倍数.Value = 3; Plugin.焚烧效率倍数.Value = 1.5f;
        Plugin.消防车倍数.Value = 2; Plugin.消防直升机倍数.Value = 3; Plugin.避难所容量倍数.Value = 4;
        Plugin.警车倍数.Value = 2; Plugin.警用直升机倍数.Value = 3; Plugin.警察局容量倍数.Value = 4;
        Plugin.垃圾处理厂容量倍数.Value = 2; Plugin.垃圾处理车数量倍数.Value = 3; Plugin.TransportCapacity.Value = 4; Plugin.垃圾处理速度倍数.Value = 5;
        Plugin.地下停车舒适系数.Value = 0.5f; Plugin.停车场容量倍数.Value = 2; Plugin.学校容量倍数.Value = 2; Plugin.GraduationModifier.Value = 3;

        (HospitalData hospital, int hospitalFrame) = WithUpdateFrame<HospitalData>(new Hospital
        {
            m_AmbulanceCapacity = 10, m_MedicalHelicopterCapacity = 2, m_PatientCapacity = 100, m_TreatmentBonus = 30, m_HealthRange = 50, m_TreatInjuries = true
        });
        // 10 × 2 = 20, 2 × 3 = 6 and 100 × 4 = 400. The bonus and range are copied,
        // m_TreatDiseases keeps its default false, and the update frame index is 1.
        Assert.Equal((20, 6, 400, 30, 50f, false, true, 1), (hospital.m_AmbulanceCapacity, hospital.m_MedicalHelicopterCapacity, hospital.m_PatientCapacity,
            hospital.m_TreatmentBonus, hospital.m_HealthRange, hospital.m_TreatDiseases, hospital.m_TreatInjuries, hospitalFrame));

        (DeathcareFacilityData cemetery, int cemeteryFrame) = WithUpdateFrame<DeathcareFacilityData>(
            new DeathcareFacility { m_HearseCapacity = 5, m_StorageCapacity = 2000, m_LongTermStorage = true, m_ProcessingRate = 4 });
        // 5 × 2 = 10 and 2000 × 3 = 6000. The processing rate 4 × 1.5 = 6, and the frame is 2.
        Assert.Equal((10, 6000, true, 6f, 2), (cemetery.m_HearseCapacity, cemetery.m_StorageCapacity, cemetery.m_LongTermStorage, cemetery.m_ProcessingRate, cemeteryFrame));

        (FireStationData fire, int fireFrame) = WithUpdateFrame<FireStationData>(
            new FireStation { m_FireEngineCapacity = 5, m_FireHelicopterCapacity = 1, m_DisasterResponseCapacity = 20, m_VehicleEfficiency = 0.75f });
        // 5 × 2 = 10, 1 × 3 = 3 and 20 × 4 = 80. The vehicle efficiency is copied and the frame is
        // 7.
        Assert.Equal((10, 3, 80, 0.75f, 7), (fire.m_FireEngineCapacity, fire.m_FireHelicopterCapacity, fire.m_DisasterResponseCapacity, fire.m_VehicleEfficiency, fireFrame));

        (PoliceStationData police, int policeFrame) = WithUpdateFrame<PoliceStationData>(
            new PoliceStation { m_PatrolCarCapacity = 10, m_PoliceHelicopterCapacity = 1, m_JailCapacity = 30, m_Purposes = PolicePurpose.Emergency });
        // The capacities follow the fire station pattern. m_Purposes arrives in m_PurposeMask, and
        // the frame is 8.
        Assert.Equal((20, 3, 120, PolicePurpose.Emergency, 8), (police.m_PatrolCarCapacity, police.m_PoliceHelicopterCapacity, police.m_JailCapacity, police.m_PurposeMask, policeFrame));

        (GarbageFacilityData garbage, int garbageFrame) = WithUpdateFrame<GarbageFacilityData>(new GarbageFacility
        {
            m_GarbageCapacity = 5000, m_VehicleCapacity = 10, m_TransportCapacity = 2, m_ProcessingSpeed = 100, m_IndustrialWasteOnly = true
        });
        // 5000 × 2, 10 × 3 = 30, 2 × 4 = 8 and 100 × 5 = 500. The industrial flag is copied,
        // long-term storage stays false, and the frame is 5.
        Assert.Equal((10000, 30, 8, 500, true, false, 5), (garbage.m_GarbageCapacity, garbage.m_VehicleCapacity, garbage.m_TransportCapacity,
            garbage.m_ProcessingSpeed, garbage.m_IndustrialWasteOnly, garbage.m_LongTermStorage, garbageFrame));

        (ParkingFacilityData parking, int parkingFrame) = WithUpdateFrame<ParkingFacilityData>(new ParkingFacility { m_ComfortFactor = 0.5f, m_GarageMarkerCapacity = 200 });
        // The comfort factor 0.5 × 0.5 = 0.25 and the capacity 200 × 2 = 400. The frame is 12.
        Assert.Equal((0.25f, 400, 12), (parking.m_ComfortFactor, parking.m_GarageMarkerCapacity, parkingFrame));

        (SchoolData school, int schoolFrame) = WithUpdateFrame<SchoolData>(new School { m_Level = 2, m_StudentCapacity = 1000, m_GraduationModifier = 0.5f });
        // m_Level becomes the byte m_EducationLevel, 1000 × 2 = 2000 and 0.5 × 3 = 1.5. The frame
        // is 6.
        Assert.Equal(((byte)2, 2000, 1.5f, 6), (school.m_EducationLevel, school.m_StudentCapacity, school.m_GraduationModifier, schoolFrame));
    }

    [Fact]
    public void Coverage_RangeAndCapacityScaled_ServiceFromEntity()
    {
        Plugin.服务范围倍数.Value = 1.5f; Plugin.服务容量倍数.Value = 2;
        // The SchoolData part marks the entity as a school, so the coverage service is Education.
        // Range 500 × 1.5 = 750, capacity 1000 × 2 = 2000, and the magnitude is copied.
        CoverageData data = Initialized<CoverageData>(new SchoolData(), new ServiceCoverage { m_Range = 500, m_Capacity = 1000, m_Magnitude = 0.5f });
        Assert.Equal((CoverageService.Education, 750f, 2000f, 0.5f), (data.m_Service, data.m_Range, data.m_Capacity, data.m_Magnitude));
    }

    [Fact]
    public void Coverage_ServiceIsTheFirstMatchInOrder_ElseTheDefault()
    {
        // With both HospitalData and SchoolData present, HealthCare wins. Without any matching
        // component, the service keeps the enum default.
        Assert.Equal(CoverageService.HealthCare, Initialized<CoverageData>(new HospitalData(), new SchoolData(), new ServiceCoverage()).m_Service);
        Assert.Equal(CoverageService.PostService, Initialized<CoverageData>(new MailBoxData(), new ServiceCoverage()).m_Service);
        Assert.Equal(default, Initialized<CoverageData>(new ServiceCoverage()).m_Service);
    }

    [Fact]
    public void CityEffects_AtOneStayTheGames_ElseAreRebuiltScaled()
    {
        var landmark = new CityEffects
        {
            m_Effects = new[]
            {
                new CityEffectInfo { m_Type = CityModifierType.Attractiveness, m_Mode = ModifierValueMode.Absolute, m_Delta = 10 },
                new CityEffectInfo { m_Type = CityModifierType.CrimeAccumulation, m_Delta = -0.5f }
            }
        };
        var old = new CityModifierData(CityModifierType.OfficeSoftwareDemand, ModifierValueMode.Relative, new Colossal.Mathematics.Bounds1(0, 1));
        // Each call uses a new entity whose buffer already holds the unrelated entry old, so the
        // test can see whether the buffer is kept or cleared.
        DynamicBuffer<CityModifierData> Initialize(float multiplier)
        {
            Plugin.BUFF倍率.Value = multiplier;
            Entity entity = entityManager.CreateEntity();
            entityManager.GetBuffer<CityModifierData>(entity).Add(old);
            landmark.Initialize(entityManager, entity);
            return entityManager.GetBuffer<CityModifierData>(entity);
        }
        // At multiplier 1 the old entry stays and the two effects are appended unscaled as ranges
        // from 0 to their delta.
        Assert.Equal(new[] { (0f, 1f), (0f, 10f), (0f, -0.5f) }, Initialize(1).Select(m => (m.m_Range.min, m.m_Range.max)));
        DynamicBuffer<CityModifierData> rebuilt = Initialize(2);
        // At 2 the old entry is gone and the deltas are doubled: 10 → 20 and −0.5 → −1.
        Assert.Equal(new[] { (0f, 20f), (0f, -1f) }, rebuilt.Select(m => (m.m_Range.min, m.m_Range.max)));
        // Type and mode are taken from the effect, so Absolute survives the rebuild.
        Assert.Equal((CityModifierType.Attractiveness, ModifierValueMode.Absolute), (rebuilt[0].m_Type, rebuilt[0].m_Mode));
    }

    [Fact]
    public void PublicTransport_BusCapacityAndDepotVehicles_AreScaled()
    {
        Plugin.公交车容量倍数.Value = 3; Plugin.总站车辆数量倍数.Value = 2;
        Entity bus = Program.Initialize(entityManager, new CarData(), new PublicTransport
        {
            m_TransportType = TransportType.Bus, m_PassengerCapacity = 40, m_Purposes = PublicTransportPurpose.TransportLine, m_MaintenanceRange = 5
        });
        PublicTransportVehicleData vehicle = entityManager.GetComponentData<PublicTransportVehicleData>(bus);
        // Capacity 40 × 3 = 120, and the maintenance range 5 is expected as 5000. With CarData
        // present, the update frame is 1.
        Assert.Equal((TransportType.Bus, 120, PublicTransportPurpose.TransportLine, 5000f, 1),
            (vehicle.m_TransportType, vehicle.m_PassengerCapacity, vehicle.m_PurposeMask, vehicle.m_MaintenanceRange, entityManager.GetComponentData<UpdateFrameData>(bus).m_Index));
        (TransportDepotData depot, int depotFrame) = WithUpdateFrame<TransportDepotData>(new TransportDepot
        {
            m_TransportType = TransportType.Bus, m_DispatchCenter = true, m_EnergyTypes = EnergyTypes.Fuel, m_VehicleCapacity = 10, m_ProductionDuration = 1, m_MaintenanceDuration = 2
        });
        // Vehicles 10 × 2 = 20, the durations are copied, and the depot frame is 2.
        Assert.Equal((TransportType.Bus, true, EnergyTypes.Fuel, 20, 1f, 2f, 2), (depot.m_TransportType, depot.m_DispatchCenter, depot.m_EnergyTypes,
            depot.m_VehicleCapacity, depot.m_ProductionDuration, depot.m_MaintenanceDuration, depotFrame));
    }

    [Fact]
    public void PublicTransport_UpdateFrameOnlyWithCar_DepotAtOneIsTheGames()
    {
        Plugin.总站车辆数量倍数.Value = 1;
        Entity tram = Program.Initialize(entityManager, new PublicTransport { m_TransportType = TransportType.Tram, m_PassengerCapacity = 100 });
        // Without CarData, no update frame is attached.
        Assert.False(entityManager.HasComponent<UpdateFrameData>(tram));
        Entity depot = Program.Initialize(entityManager, new TransportDepot { m_TransportType = TransportType.Train, m_VehicleCapacity = 10 });
        // At multiplier 1 the depot's capacity of 10 is unchanged and no UpdateFrameData is added.
        Assert.Equal(10, entityManager.GetComponentData<TransportDepotData>(depot).m_VehicleCapacity);
        Assert.False(entityManager.HasComponent<UpdateFrameData>(depot));
    }
}
