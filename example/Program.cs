// The start: it does the loader's part (creates the plugin and calls its Awake, as BepInEx and
// Unity would) and the game's part (initialises one prefab of each kind that the plugin patches),
// then prints what landed on each entity.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Game.Prefabs;
using Unity.Entities;
using 天际线2综合模组By_Obvitia;

/// <summary>
/// Main works in a fixed order. It loads the plugin once, then turns each City row into one entity,
/// applies that row's parts and prints the result.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each row is one entity: a label for the printout and its parts in the order Initialize
    /// applies them. Struct parts such as ParkData and CarData go onto the entity as they are.
    /// Class parts are prefab components whose own Initialize writes the data.
    /// </summary>
    private static readonly (string Name, object[] Parts)[] City =
    {
        ("Solar plant", new object[] { new SolarPowered { m_Production = 100 } }),
        ("Wind turbine", new object[] { new WindPowered { m_MaximumWind = 12, m_Production = 50 } }),
        ("Geothermal plant", new object[] { new GroundWaterPowered { m_Production = 200, m_MaximumGroundWater = 40 } }),
        ("Coal plant", new object[]
        {
            new PowerPlant { m_ElectricityProduction = 500 },
            new ServiceConsumption { m_Upkeep = 333, m_ElectricityConsumption = 10, m_WaterConsumption = 20, m_GarbageAccumulation = 5, m_TelecomNeed = 1 },
            new Pollution { m_GroundPollution = 30, m_AirPollution = 80, m_NoisePollution = 40, m_ScaleWithRenters = true }
        }),
        ("Battery", new object[] { new Battery { m_Capacity = 1000, m_PowerOutput = 100 } }),
        ("Incinerator", new object[]
        {
            new GarbageFacility { m_GarbageCapacity = 5000, m_VehicleCapacity = 10, m_TransportCapacity = 2, m_ProcessingSpeed = 100, m_LongTermStorage = true },
            new GarbagePowered { m_ProductionPerUnit = 0.5f, m_Capacity = 300 }
        }),
        ("Water pump", new object[] { new WaterPumpingStation { m_Capacity = 800, m_AllowedWaterTypes = AllowedWaterTypes.Groundwater, m_Purification = 0.2f } }),
        ("Sewage outlet", new object[] { new SewageOutlet { m_Capacity = 600, m_Purification = 50 } }),
        ("Filter upgrade", new object[] { new PollutionModifier { m_GroundPollutionMultiplier = -0.5f, m_AirPollutionMultiplier = -0.3f, m_NoisePollutionMultiplier = 0.1f } }),
        ("Outside trade", new object[]
        {
            new OutsideTradeParameterPrefab
            {
                // The eight multipliers hold the distinct values 1 to 8, so in the printout each
                // can be matched to its own field.
                m_ElectricityImportPrice = 2, m_ElectricityExportPrice = 1, m_WaterImportPrice = 0.5f, m_WaterExportPrice = 0.25f,
                m_WaterExportPollutionTolerance = 0.1f, m_SewageExportPrice = 0.3f,
                m_AirDistanceMultiplier = 1, m_RoadDistanceMultiplier = 2, m_TrainDistanceMultiplier = 3, m_ShipDistanceMultiplier = 4,
                m_AirWeightMultiplier = 5, m_RoadWeightMultiplier = 6, m_TrainWeightMultiplier = 7, m_ShipWeightMultiplier = 8
            }
        }),
        ("Hospital", new object[]
        {
            new Hospital { m_AmbulanceCapacity = 10, m_MedicalHelicopterCapacity = 2, m_PatientCapacity = 100, m_TreatmentBonus = 30, m_HealthRange = 50, m_TreatDiseases = true, m_TreatInjuries = true },
            new ServiceCoverage { m_Range = 500, m_Capacity = 1000, m_Magnitude = 1 }
        }),
        ("Cemetery", new object[] { new DeathcareFacility { m_HearseCapacity = 5, m_StorageCapacity = 2000, m_LongTermStorage = true, m_ProcessingRate = 4 } }),
        ("Fire station", new object[] { new FireStation { m_FireEngineCapacity = 5, m_FireHelicopterCapacity = 1, m_DisasterResponseCapacity = 20, m_VehicleEfficiency = 1 } }),
        ("Police station", new object[] { new PoliceStation { m_PatrolCarCapacity = 10, m_PoliceHelicopterCapacity = 1, m_JailCapacity = 30, m_Purposes = PolicePurpose.Patrol | PolicePurpose.Emergency } }),
        ("Parking garage", new object[] { new ParkingFacility { m_ComfortFactor = 0.5f, m_GarageMarkerCapacity = 200 } }),
        ("School", new object[]
        {
            new School { m_Level = 2, m_StudentCapacity = 1000, m_GraduationModifier = 0.1f },
            new ServiceCoverage { m_Range = 800, m_Capacity = 1000, m_Magnitude = 1 }
        }),
        ("Park", new object[] { new ParkData(), new ServiceCoverage { m_Range = 300, m_Capacity = 500, m_Magnitude = 1 } }),
        ("Landmark", new object[]
        {
            new CityEffects
            {
                // Game.cs turns each effect into a CityModifierData whose range runs from 0 to the
                // delta. For example, the crime entry becomes 0 to -0.2 in Relative mode.
                m_Effects = new[]
                {
                    new CityEffectInfo { m_Type = CityModifierType.Attractiveness, m_Mode = ModifierValueMode.Absolute, m_Delta = 10 },
                    new CityEffectInfo { m_Type = CityModifierType.CrimeAccumulation, m_Mode = ModifierValueMode.Relative, m_Delta = -0.2f }
                }
            }
        }),
        ("Bus", new object[]
        {
            new CarData(),
            new PublicTransport { m_TransportType = TransportType.Bus, m_PassengerCapacity = 40, m_Purposes = PublicTransportPurpose.TransportLine, m_MaintenanceRange = 5 }
        }),
        ("Bus depot", new object[]
        {
            new TransportDepot { m_TransportType = TransportType.Bus, m_DispatchCenter = true, m_EnergyTypes = EnergyTypes.Fuel, m_VehicleCapacity = 10, m_ProductionDuration = 1, m_MaintenanceDuration = 2 }
        }),
    };

    public static void Main()
    {
        // This must come before any Initialize call, or the prefab values would be written without
        // whatever Awake sets up.
        LoadPlugin();
        var entityManager = new EntityManager();
        foreach ((string name, object[] parts) in City)
        {
            // Each row gets a fresh entity, so the parts of one building never land on another.
            Entity entity = Initialize(entityManager, parts);
            Console.WriteLine($"{name} ({entity})");
            // Reads back what the entity holds after all its parts ran, so it shows the written
            // data rather than the prefab fields.
            foreach (object component in entityManager.GetComponents(entity))
                Console.WriteLine("  " + Describe(component));
        }
    }

    /// <summary>Does the loader's part: creates the plugin and calls its Awake.</summary>
    public static Plugin LoadPlugin()
    {
        var plugin = new Plugin();
        // Awake is a non-public instance method, so it is found by reflection with these flags and
        // invoked with no arguments. If the lookup found nothing, Invoke would be called on null
        // and throw.
        typeof(Plugin).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);
        return plugin;
    }

    /// <summary>
    /// Does the game's part for one entity: adds each data component that is given and
    /// initialises each prefab component, in order.
    /// </summary>
    public static Entity Initialize(EntityManager entityManager, params object[] parts)
    {
        Entity entity = entityManager.CreateEntity();
        foreach (object part in parts)
        {
            // Value types are data and are set as given; anything else is treated as a prefab
            // component and its Initialize is called. Through dynamic, the SetComponentData
            // overload is picked by the part's runtime type. A class without a matching Initialize
            // fails only when reached, with a runtime binder exception.
            if (part.GetType().IsValueType)
                entityManager.SetComponentData(entity, (dynamic)part);
            else
                ((dynamic)part).Initialize(entityManager, entity);
        }
        return entity;
    }

    private static string Describe(object component)
    {
        // Any IEnumerable is listed as a buffer, such as the landmark's modifiers, under the name
        // of the component type's first generic argument. Each element is described by this same
        // method, so a line reads like CityModifierData[]: … ; ….
        if (component is IEnumerable buffer)
            return $"{component.GetType().GetGenericArguments()[0].Name}[]: " + string.Join("; ", buffer.Cast<object>().Select(Describe));
        // Reads the public fields through their own ToString. A flags enum therefore prints by
        // name, so the police station's purposes show as Patrol, Emergency.
        var fields = component.GetType().GetFields().Select(f => $"{f.Name} = {f.GetValue(component)}");
        // The doubled braces are literal braces, so an unchanged solar plant prints
        // SolarPoweredData { m_Production = 100 }.
        return $"{component.GetType().Name} {{ {string.Join(", ", fields)} }}";
    }
}
