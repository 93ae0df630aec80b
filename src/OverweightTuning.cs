/*
 * Adds to the local player's max carry weight so that each level of the dependency's weight skill
 * grants a configured amount instead of 2, and rewrites that skill's description to show the
 * amount. Awake checks the dependency's version, binds the setting and installs two postfixes,
 * which both read the setting through Rate. OnDestroy removes the postfixes.
 */
using BepInEx;
using BepInEx.Bootstrap;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;
using System.Collections.Generic;

[BepInPlugin(Id, "Overweight Tuning", "1.0.0")]
[BepInDependency(Original, BepInDependency.DependencyFlags.HardDependency)]
public sealed class OverweightTuning : BaseUnityPlugin {
  private const string Id = "local.OverweightTuning";
  private const string Original = "fr.cylero.overweightskill";
  private const Skills.SkillType Skill = (Skills.SkillType)476197535;

  private static ConfigEntry<float> rate;
  private Harmony patches;

  private void Awake() {
    var owner = Chainloader.PluginInfos[Original];
    // Returning here skips binding the setting and patching, which is why OnDestroy checks patches
    // for null.
    if (!owner.Instance || owner.Metadata.Version.ToString(3) != "1.0.5") {
      Logger.LogWarning("Overweight Tuning needs active OverweightSkill 1.0.5. Leaving bonuses unchanged.");
      return;
    }

    rate = Config.Bind("Progression", "Weight per level", 2f,
      "Total carry capacity per Overweight level. Replaces the original 2. Use a nonnegative number and restart Valheim.");

    patches = new Harmony(Id);
    var plugin = typeof(OverweightTuning);
    patches.Patch(AccessTools.Method(owner.Instance.GetType(), "SetTranslations"),
      postfix: new HarmonyMethod(plugin, nameof(Describe)));
    patches.Patch(AccessTools.Method(typeof(Player), nameof(Player.GetMaxCarryWeight)),
      postfix: new HarmonyMethod(plugin, nameof(Adjust)) { after = new[] { Original } });

    Logger.LogInfo("Capacity per Overweight level = " + Rate);
  }

  private static float Rate { get { return ValidRate(rate.Value); } }

  private static float ValidRate(float value) {
    // NaN fails both comparisons, so it also falls back to 2.
    return value >= 0f && value <= 1.7014118e+36f ? value : 2f;
  }

  private static float Difference(float level, float amount) {
    // Example: level 50 with a rate of 3 adds 50 × (3 − 2) = 50.
    return Mathf.Clamp(level, 0f, 100f) * (amount - 2f);
  }

  private static void Adjust(Player __instance, ref float __result) {
    if (__instance != Player.m_localPlayer || Rate == 2f) return;
    var skills = __instance.GetSkills();
    if (skills) __result += Difference(skills.GetSkillLevel(Skill), Rate);
  }

  private static void Describe(Dictionary<string, string> __1) {
    string text;
    if (__1.TryGetValue("overweightskill_description", out text)) {
      // Only a standalone 2 with a space on each side is replaced.
      __1["overweightskill_description"] = text.Replace(" 2 ", " " + Rate + " ");
    }
  }

  private void OnDestroy() {
    if (patches != null) patches.UnpatchAll(Id);
  }
}
