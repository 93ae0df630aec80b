// Stand-ins, as none of these can run here: BepInEx 5, the Unity engine, the game and the plugin it depends on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine {
  public class Object {
    public static implicit operator bool(Object value) { return (object)value != null; }
  }

  public class MonoBehaviour : Object {
    /// <summary>
    /// Only finds non-public methods on this object and throws when none exists; Unity searches
    /// every component of the GameObject, public methods too, and logs an error instead.
    /// </summary>
    public void SendMessage(string methodName) {
      GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
    }
  }

  public static class Mathf {
    public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
  }
}

namespace BepInEx {
  public class BepInPlugin : Attribute {
    public string GUID;
    public Version Version;
    public BepInPlugin(string guid, string name, string version) { GUID = guid; Version = new Version(version); }
  }

  public class BepInDependency : Attribute {
    public enum DependencyFlags { HardDependency }
    public BepInDependency(string guid, DependencyFlags flags) { }
  }

  public class PluginInfo {
    public BepInPlugin Metadata;
    public BaseUnityPlugin Instance;
  }

  public class BaseUnityPlugin : UnityEngine.MonoBehaviour {
    protected Logging.ManualLogSource Logger = new();
    public Configuration.ConfigFile Config;

    protected BaseUnityPlugin() {
      var metadata = GetType().GetCustomAttribute<BepInPlugin>();
      Bootstrap.Chainloader.PluginInfos[metadata.GUID] = new PluginInfo { Metadata = metadata, Instance = this };
      Config = new Configuration.ConfigFile(metadata.GUID + ".cfg");
    }
  }
}

namespace BepInEx.Logging {
  public class ManualLogSource {
    public void LogInfo(object data) { Console.WriteLine(data); }
    public void LogWarning(object data) { Console.WriteLine(data); }
  }
}

namespace BepInEx.Bootstrap {
  public static class Chainloader {
    public static Dictionary<string, PluginInfo> PluginInfos = new();
  }
}

namespace BepInEx.Configuration {
  public class ConfigEntry<T> {
    public T Value;
  }

  public class ConfigFile {
    private readonly string path;

    public ConfigFile(string path) { this.path = path; }

    /// <summary>
    /// Ignores section and description and never writes the file; BepInEx also creates the file and
    /// saves entries to it.
    /// </summary>
    public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description) {
      var entry = new ConfigEntry<T> { Value = defaultValue };
      foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : new string[0]) {
        var parts = line.Split('=', 2);
        if (parts.Length == 2 && parts[0].Trim() == key) {
          entry.Value = (T)Convert.ChangeType(parts[1].Trim(), typeof(T), CultureInfo.InvariantCulture);
        }
      }
      return entry;
    }
  }
}

public class Skills : UnityEngine.MonoBehaviour {
  public enum SkillType { None }
  public Dictionary<SkillType, float> Levels = new();

  public float GetSkillLevel(SkillType type) {
    return Levels.GetValueOrDefault(type);
  }
}

public class Player : UnityEngine.MonoBehaviour {
  public static Player m_localPlayer;
  private readonly Skills skills = new();

  public Skills GetSkills() { return skills; }
  public float GetMaxCarryWeight() { return 300f; }
}

[BepInEx.BepInPlugin("fr.cylero.overweightskill", "OverweightSkill", "1.0.5")]
public class OverweightSkill : BepInEx.BaseUnityPlugin {
  public void SetTranslations(string language, Dictionary<string, string> translations) {
    translations["overweightskill_description"] = "Each level adds 2 to your carry weight.";
  }
}
