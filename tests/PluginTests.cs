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

public class PluginTests : IDisposable
{
    private static readonly string ConfigPath;
    private static readonly Dictionary<FieldInfo, object> Loaded;
    private readonly EntityManager entityManager = new EntityManager();

    static PluginTests()
    {
        string root = Directory.CreateTempSubdirectory().FullName;
        ConfigPath = Path.Combine(root, "BepInEx", "config", "ModForCS2.Obvitia.BepInEx6.cfg");
        Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
        File.WriteAllText(ConfigPath, "[天际线2综合模组]\n太阳能发电量倍数 = 3\n土壤污染因素 = 5\n");
        Directory.SetCurrentDirectory(root);
        Program.LoadPlugin();
        Loaded = typeof(Plugin).GetFields().Where(f => f.GetValue(null) is ConfigEntryBase)
            .ToDictionary(f => f, f => ((ConfigEntryBase)f.GetValue(null)).BoxedValue);
    }

    // Each test starts from the settings as they were loaded.
    public void Dispose()
    {
        foreach ((FieldInfo field, object value) in Loaded)
            field.FieldType.GetProperty("Value").SetValue(field.GetValue(null), value);
    }

    private T Initialized<T>(params object[] parts) => entityManager.GetComponentData<T>(Program.Initialize(entityManager, parts));

    [Fact]
    public void Awake_ReadsSavedValues_ClampsFactors_WritesEveryEntry_AndPatches()
    {
        Assert.Equal(3, Plugin.太阳能发电量倍数.Value);
        Assert.Equal(1f, Plugin.土壤污染因素.Value);
        string[] lines = File.ReadAllLines(ConfigPath);
        Assert.Equal(52, lines.Count(l => !l.StartsWith("#") && l.Contains(" = ")));
        Assert.Contains("太阳能发电量倍数 = 3", lines);
        Assert.Contains("[未知修改项]", lines);
        Assert.Equal(300, Initialized<SolarPoweredData>(new SolarPowered { m_Production = 100 }).m_Production);
    }
}
