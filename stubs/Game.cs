// Stand-in for the game, not rebuilt: the prefab components that Plugin.cs patches, with the fields
// it reads, and the entity data they write. Each Initialize does the game's part and writes the
// prefab's own values, unscaled, into its data component.
using Colossal.Mathematics;
using Unity.Entities;

// Plugin.cs imports these namespaces and uses none of their types; each empty class lets one exist.
namespace Game.Common { public static class Namespace { } }
namespace Game.Citizens { public static class Namespace { } }
namespace Game.Simulation { public static class Namespace { } }
namespace Game.Economy { public static class Namespace { } }
namespace Game.Events { public static class Namespace { } }

namespace Game.Buildings
{
    public struct Building { }
}

namespace Game.Net
{
    public enum CoverageService { None, HealthCare, FireRescue, PoliceEmergency, Park, PostService, Education, EmergencyShelter, Welfare }
}

namespace Game.Prefabs
{
    public enum TransportType { None, Bus, Train, Tram, Subway }
    [System.Flags] public enum AllowedWaterTypes { None = 0, Groundwater = 1, SurfaceWater = 2 }
    [System.Flags] public enum EnergyTypes { None = 0, Fuel = 1, Electricity = 2 }
    [System.Flags] public enum PolicePurpose { None = 0, Patrol = 1, Emergency = 2 }
    [System.Flags] public enum PublicTransportPurpose { None = 0, TransportLine = 1, Evacuation = 2 }
    public enum CityModifierType { Attractiveness, CrimeAccumulation, OfficeSoftwareDemand }
    public enum ModifierValueMode { Relative, Absolute }

    public struct UpdateFrameData
    {
        public int m_Index;
        public UpdateFrameData(int index) => m_Index = index;
    }

    // Components that the patches only look for.
    public struct ParkData { }
    public struct PostFacilityData { }
    public struct MailBoxData { }
    public struct EmergencyShelterData { }
    public struct WelfareOfficeData { }
    public struct CarData { }

    public class SolarPowered
    {
        public int m_Production;
        public void Initialize(EntityManager entityManager, Entity entity) =>
            entityManager.SetComponentData(entity, new SolarPoweredData { m_Production = m_Production });
    }
    public struct SolarPoweredData { public int m_Production; }

    public class WindPowered
    {
        public float m_MaximumWind;
        public int m_Production;
        public void Initialize(EntityManager entityManager, Entity entity) =>
            entityManager.SetComponentData(entity, new WindPoweredData { m_MaximumWind = m_MaximumWind, m_Production = m_Production });
    }
    public struct WindPoweredData { public float m_MaximumWind; public int m_Production; }

    public class GroundWaterPowered
    {
        public int m_Production, m_MaximumGroundWater;
        public void Initialize(EntityManager entityManager, Entity entity) =>
            entityManager.SetComponentData(entity, new GroundWaterPoweredData { m_Production = m_Production, m_MaximumGroundWater = m_MaximumGroundWater });
    }
    public struct GroundWaterPoweredData { public int m_Production, m_MaximumGroundWater; }

    public class PowerPlant
    {
        public int m_ElectricityProduction;
        public void Initialize(EntityManager entityManager, Entity entity) =>
            entityManager.SetComponentData(entity, new PowerPlantData { m_ElectricityProduction = m_ElectricityProduction });
    }
    public struct PowerPlantData { public int m_ElectricityProduction; }

    public class Battery
    {
        public int m_Capacity, m_PowerOutput;
        public void Initialize(EntityManager entityManager, Entity entity) =>
            entityManager.SetComponentData(entity, new BatteryData { m_Capacity = m_Capacity, m_PowerOutput = m_PowerOutput });
    }
    public struct BatteryData { public int m_Capacity, m_PowerOutput; }

    public class GarbagePowered
    {
        public float m_ProductionPerUnit;
        public int m_Capacity;
        public void Initialize(EntityManager entityManager, Entity entity) =>
            entityManager.SetComponentData(entity, new GarbagePoweredData { m_ProductionPerUnit = m_ProductionPerUnit, m_Capacity = m_Capacity });
    }
    public struct GarbagePoweredData { public float m_ProductionPerUnit; public int m_Capacity; }

    public class WaterPumpingStation
    {
        public int m_Capacity;
        public AllowedWaterTypes m_AllowedWaterTypes;
        public float m_Purification;
        public void Initialize(EntityManager entityManager, Entity entity) =>
            entityManager.SetComponentData(entity, new WaterPumpingStationData { m_Capacity = m_Capacity, m_Types = m_AllowedWaterTypes, m_Purification = m_Purification });
    }
    public struct WaterPumpingStationData { public int m_Capacity; public AllowedWaterTypes m_Types; public float m_Purification; }

    public class SewageOutlet
    {
        public int m_Capacity, m_Purification;
        public void Initialize(EntityManager entityManager, Entity entity) =>
            entityManager.SetComponentData(entity, new SewageOutletData { m_Capacity = m_Capacity, m_Purification = m_Purification });
    }
    public struct SewageOutletData { public int m_Capacity, m_Purification; }

    public class ServiceConsumption
    {
        public int m_Upkeep;
        public float m_ElectricityConsumption, m_WaterConsumption, m_GarbageAccumulation, m_TelecomNeed;
        public ConsumptionData GetConsumptionData() => new ConsumptionData
        {
            m_Upkeep = m_Upkeep,
            m_ElectricityConsumption = m_ElectricityConsumption,
            m_WaterConsumption = m_WaterConsumption,
            m_GarbageAccumulation = m_GarbageAccumulation,
            m_TelecomNeed = m_TelecomNeed
        };
        public void Initialize(EntityManager entityManager, Entity entity) => entityManager.SetComponentData(entity, GetConsumptionData());
    }
    public struct ConsumptionData { public int m_Upkeep; public float m_ElectricityConsumption, m_WaterConsumption, m_GarbageAccumulation, m_TelecomNeed; }

    public class Pollution
    {
        public float m_GroundPollution, m_AirPollution, m_NoisePollution;
        public bool m_ScaleWithRenters;
        public PollutionData GetPollutionData() => new PollutionData
        {
            m_GroundPollution = m_GroundPollution,
            m_AirPollution = m_AirPollution,
            m_NoisePollution = m_NoisePollution,
            m_ScaleWithRenters = m_ScaleWithRenters
        };
        public void Initialize(EntityManager entityManager, Entity entity) => entityManager.SetComponentData(entity, GetPollutionData());
    }
    public struct PollutionData { public float m_GroundPollution, m_AirPollution, m_NoisePollution; public bool m_ScaleWithRenters; }

    public class PollutionModifier
    {
        public float m_GroundPollutionMultiplier, m_AirPollutionMultiplier, m_NoisePollutionMultiplier;
        public void Initialize(EntityManager entityManager, Entity entity) => entityManager.SetComponentData(entity, new PollutionModifierData
        {
            m_GroundPollutionMultiplier = m_GroundPollutionMultiplier,
            m_AirPollutionMultiplier = m_AirPollutionMultiplier,
            m_NoisePollutionMultiplier = m_NoisePollutionMultiplier
        });
    }
    public struct PollutionModifierData { public float m_GroundPollutionMultiplier, m_AirPollutionMultiplier, m_NoisePollutionMultiplier; }

    public class OutsideTradeParameterPrefab
    {
        public float m_ElectricityImportPrice, m_ElectricityExportPrice, m_WaterImportPrice, m_WaterExportPrice;
        public float m_WaterExportPollutionTolerance, m_SewageExportPrice;
        public float m_AirDistanceMultiplier, m_RoadDistanceMultiplier, m_TrainDistanceMultiplier, m_ShipDistanceMultiplier;
        public float m_AirWeightMultiplier, m_RoadWeightMultiplier, m_TrainWeightMultiplier, m_ShipWeightMultiplier;
        public void Initialize(EntityManager entityManager, Entity entity) => entityManager.SetComponentData(entity, new OutsideTradeParameterData
        {
            m_ElectricityImportPrice = m_ElectricityImportPrice,
            m_ElectricityExportPrice = m_ElectricityExportPrice,
            m_WaterImportPrice = m_WaterImportPrice,
            m_WaterExportPrice = m_WaterExportPrice,
            m_WaterExportPollutionTolerance = m_WaterExportPollutionTolerance,
            m_SewageExportPrice = m_SewageExportPrice,
            m_AirDistanceMultiplier = m_AirDistanceMultiplier,
            m_RoadDistanceMultiplier = m_RoadDistanceMultiplier,
            m_TrainDistanceMultiplier = m_TrainDistanceMultiplier,
            m_ShipDistanceMultiplier = m_ShipDistanceMultiplier,
            m_AirWeightMultiplier = m_AirWeightMultiplier,
            m_RoadWeightMultiplier = m_RoadWeightMultiplier,
            m_TrainWeightMultiplier = m_TrainWeightMultiplier,
            m_ShipWeightMultiplier = m_ShipWeightMultiplier
        });
    }
    public struct OutsideTradeParameterData
    {
        public float m_ElectricityImportPrice, m_ElectricityExportPrice, m_WaterImportPrice, m_WaterExportPrice;
        public float m_WaterExportPollutionTolerance, m_SewageExportPrice;
        public float m_AirDistanceMultiplier, m_RoadDistanceMultiplier, m_TrainDistanceMultiplier, m_ShipDistanceMultiplier;
        public float m_AirWeightMultiplier, m_RoadWeightMultiplier, m_TrainWeightMultiplier, m_ShipWeightMultiplier;
    }

    public class Hospital
    {
        public int m_AmbulanceCapacity, m_MedicalHelicopterCapacity, m_PatientCapacity, m_TreatmentBonus;
        public float m_HealthRange;
        public bool m_TreatDiseases, m_TreatInjuries;
        public void Initialize(EntityManager entityManager, Entity entity) => entityManager.SetComponentData(entity, new HospitalData
        {
            m_AmbulanceCapacity = m_AmbulanceCapacity,
            m_MedicalHelicopterCapacity = m_MedicalHelicopterCapacity,
            m_PatientCapacity = m_PatientCapacity,
            m_TreatmentBonus = m_TreatmentBonus,
            m_HealthRange = m_HealthRange,
            m_TreatDiseases = m_TreatDiseases,
            m_TreatInjuries = m_TreatInjuries
        });
    }
    public struct HospitalData
    {
        public int m_AmbulanceCapacity, m_MedicalHelicopterCapacity, m_PatientCapacity, m_TreatmentBonus;
        public float m_HealthRange;
        public bool m_TreatDiseases, m_TreatInjuries;
    }

    public class DeathcareFacility
    {
        public int m_HearseCapacity, m_StorageCapacity;
        public bool m_LongTermStorage;
        public float m_ProcessingRate;
        public void Initialize(EntityManager entityManager, Entity entity) => entityManager.SetComponentData(entity, new DeathcareFacilityData
        {
            m_HearseCapacity = m_HearseCapacity,
            m_StorageCapacity = m_StorageCapacity,
            m_LongTermStorage = m_LongTermStorage,
            m_ProcessingRate = m_ProcessingRate
        });
    }
    public struct DeathcareFacilityData { public int m_HearseCapacity, m_StorageCapacity; public bool m_LongTermStorage; public float m_ProcessingRate; }

    public class FireStation
    {
        public int m_FireEngineCapacity, m_FireHelicopterCapacity, m_DisasterResponseCapacity;
        public float m_VehicleEfficiency;
        public void Initialize(EntityManager entityManager, Entity entity) => entityManager.SetComponentData(entity, new FireStationData
        {
            m_FireEngineCapacity = m_FireEngineCapacity,
            m_FireHelicopterCapacity = m_FireHelicopterCapacity,
            m_DisasterResponseCapacity = m_DisasterResponseCapacity,
            m_VehicleEfficiency = m_VehicleEfficiency
        });
    }
    public struct FireStationData { public int m_FireEngineCapacity, m_FireHelicopterCapacity, m_DisasterResponseCapacity; public float m_VehicleEfficiency; }

    public class PoliceStation
    {
        public int m_PatrolCarCapacity, m_PoliceHelicopterCapacity, m_JailCapacity;
        public PolicePurpose m_Purposes;
        public void Initialize(EntityManager entityManager, Entity entity) => entityManager.SetComponentData(entity, new PoliceStationData
        {
            m_PatrolCarCapacity = m_PatrolCarCapacity,
            m_PoliceHelicopterCapacity = m_PoliceHelicopterCapacity,
            m_JailCapacity = m_JailCapacity,
            m_PurposeMask = m_Purposes
        });
    }
    public struct PoliceStationData { public int m_PatrolCarCapacity, m_PoliceHelicopterCapacity, m_JailCapacity; public PolicePurpose m_PurposeMask; }

    public class GarbageFacility
    {
        public int m_GarbageCapacity, m_VehicleCapacity, m_TransportCapacity, m_ProcessingSpeed;
        public bool m_IndustrialWasteOnly, m_LongTermStorage;
        public void Initialize(EntityManager entityManager, Entity entity) => entityManager.SetComponentData(entity, new GarbageFacilityData
        {
            m_GarbageCapacity = m_GarbageCapacity,
            m_VehicleCapacity = m_VehicleCapacity,
            m_TransportCapacity = m_TransportCapacity,
            m_ProcessingSpeed = m_ProcessingSpeed,
            m_IndustrialWasteOnly = m_IndustrialWasteOnly,
            m_LongTermStorage = m_LongTermStorage
        });
    }
    public struct GarbageFacilityData
    {
        public int m_GarbageCapacity, m_VehicleCapacity, m_TransportCapacity, m_ProcessingSpeed;
        public bool m_IndustrialWasteOnly, m_LongTermStorage;
    }

    public class ParkingFacility
    {
        public float m_ComfortFactor;
        public int m_GarageMarkerCapacity;
        public void Initialize(EntityManager entityManager, Entity entity) =>
            entityManager.SetComponentData(entity, new ParkingFacilityData { m_ComfortFactor = m_ComfortFactor, m_GarageMarkerCapacity = m_GarageMarkerCapacity });
    }
    public struct ParkingFacilityData { public float m_ComfortFactor; public int m_GarageMarkerCapacity; }

    public class School
    {
        public int m_Level, m_StudentCapacity;
        public float m_GraduationModifier;
        public void Initialize(EntityManager entityManager, Entity entity) => entityManager.SetComponentData(entity, new SchoolData
        {
            m_EducationLevel = (byte)m_Level,
            m_StudentCapacity = m_StudentCapacity,
            m_GraduationModifier = m_GraduationModifier
        });
    }
    public struct SchoolData { public byte m_EducationLevel; public int m_StudentCapacity; public float m_GraduationModifier; }

    public class ServiceCoverage
    {
        public float m_Range, m_Capacity, m_Magnitude;
        public void Initialize(EntityManager entityManager, Entity entity) =>
            entityManager.SetComponentData(entity, new CoverageData { m_Range = m_Range, m_Capacity = m_Capacity, m_Magnitude = m_Magnitude });
    }
    public struct CoverageData { public Game.Net.CoverageService m_Service; public float m_Range, m_Capacity, m_Magnitude; }

    public class CityEffects
    {
        public CityEffectInfo[] m_Effects;
        public void Initialize(EntityManager entityManager, Entity entity)
        {
            DynamicBuffer<CityModifierData> modifiers = entityManager.GetBuffer<CityModifierData>(entity, isReadOnly: false);
            foreach (CityEffectInfo effect in m_Effects ?? new CityEffectInfo[0])
                modifiers.Add(new CityModifierData(effect.m_Type, effect.m_Mode, new Bounds1(0, effect.m_Delta)));
        }
    }
    public class CityEffectInfo
    {
        public CityModifierType m_Type;
        public ModifierValueMode m_Mode;
        public float m_Delta;
    }
    public struct CityModifierData
    {
        public CityModifierType m_Type;
        public ModifierValueMode m_Mode;
        public Bounds1 m_Range;
        public CityModifierData(CityModifierType type, ModifierValueMode mode, Bounds1 range)
        {
            m_Type = type;
            m_Mode = mode;
            m_Range = range;
        }
    }

    public class PublicTransport
    {
        public TransportType m_TransportType;
        public int m_PassengerCapacity;
        public PublicTransportPurpose m_Purposes;
        public float m_MaintenanceRange;
        public void Initialize(EntityManager entityManager, Entity entity) =>
            entityManager.SetComponentData(entity, new PublicTransportVehicleData(m_TransportType, m_PassengerCapacity, m_Purposes, m_MaintenanceRange));
    }
    public struct PublicTransportVehicleData
    {
        public TransportType m_TransportType;
        public int m_PassengerCapacity;
        public PublicTransportPurpose m_PurposeMask;
        public float m_MaintenanceRange;
        public PublicTransportVehicleData(TransportType transportType, int passengerCapacity, PublicTransportPurpose purposeMask, float maintenanceRange)
        {
            m_TransportType = transportType;
            m_PassengerCapacity = passengerCapacity;
            m_PurposeMask = purposeMask;
            m_MaintenanceRange = maintenanceRange;
        }
    }

    public class TransportDepot
    {
        public TransportType m_TransportType;
        public bool m_DispatchCenter;
        public EnergyTypes m_EnergyTypes;
        public int m_VehicleCapacity;
        public float m_ProductionDuration, m_MaintenanceDuration;
        public void Initialize(EntityManager entityManager, Entity entity) => entityManager.SetComponentData(entity, new TransportDepotData
        {
            m_TransportType = m_TransportType,
            m_DispatchCenter = m_DispatchCenter,
            m_EnergyTypes = m_EnergyTypes,
            m_VehicleCapacity = m_VehicleCapacity,
            m_ProductionDuration = m_ProductionDuration,
            m_MaintenanceDuration = m_MaintenanceDuration
        });
    }
    public struct TransportDepotData
    {
        public TransportType m_TransportType;
        public bool m_DispatchCenter;
        public EnergyTypes m_EnergyTypes;
        public int m_VehicleCapacity;
        public float m_ProductionDuration, m_MaintenanceDuration;
    }
}
