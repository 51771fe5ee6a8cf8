// Stand-in for the HarmonyX API that Plugin.cs calls (HarmonyX itself is not served): it finds the
// attributed patch methods and hands the patching on to Lib.Harmony.
extern alias LibHarmony;
using System;
using System.Reflection;
using LibHarmony::HarmonyLib;
using LibHarmonyInstance = LibHarmony::HarmonyLib.Harmony;

namespace HarmonyLib
{
    public class Harmony
    {
        private readonly LibHarmonyInstance harmony;

        private Harmony(string id) => harmony = new LibHarmonyInstance(id);

        /// <summary>
        /// Applies each static method of <paramref name="type"/> that carries HarmonyPatch as a
        /// prefix or postfix of the method that the attribute names.
        /// </summary>
        public static Harmony CreateAndPatchAll(Type type, string harmonyInstanceId = null)
        {
            var instance = new Harmony(harmonyInstanceId ?? "harmony-auto-" + Guid.NewGuid());
            foreach (MethodInfo patch in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var target = patch.GetCustomAttribute<HarmonyPatch>();
                if (target == null)
                    continue;
                MethodInfo original = AccessTools.Method(target.DeclaringType, target.MethodName);
                HarmonyMethod method = new HarmonyMethod(patch);
                if (patch.IsDefined(typeof(HarmonyPrefix)))
                    instance.harmony.Patch(original, prefix: method);
                else if (patch.IsDefined(typeof(HarmonyPostfix)))
                    instance.harmony.Patch(original, postfix: method);
            }
            return instance;
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class HarmonyPatch : Attribute
    {
        public HarmonyPatch(Type declaringType, string methodName)
        {
            DeclaringType = declaringType;
            MethodName = methodName;
        }

        public Type DeclaringType { get; }
        public string MethodName { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class HarmonyPrefix : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class HarmonyPostfix : Attribute { }
}
