/*
 * Writes a config setting, creates the stub dependency with a given version, starts the tuning
 * plugin and checks that only the local player's carry weight and the skill description follow the
 * setting, and that OnDestroy restores the weight of 300.
 */
#:project ../src/OverweightTuning.csproj
#:package xunit.v3@3.2.2
#:property PublishAot=false
using Xunit;

public class Jobs {
  /// <summary>
  /// A NaN rate and a dependency version of 1.0.4 both leave capacity at 300 and the description
  /// showing 2, the values the stubs give without tuning.
  /// </summary>
  [Theory]
  [InlineData("3.5", "1.0.5", 450f, "3.5")]
  [InlineData("NaN", "1.0.5", 300f, "2")]
  [InlineData("3.5", "1.0.4", 300f, "2")]
  public void CapacityAndDescriptionFollowTheSetting(string rate, string version, float capacity, string shown) {
    File.WriteAllText("local.OverweightTuning.cfg", "[Progression]\nWeight per level = " + rate + "\n");
    var dependency = new OverweightSkill();
    BepInEx.Bootstrap.Chainloader.PluginInfos["fr.cylero.overweightskill"].Metadata.Version = new Version(version);
    var plugin = new OverweightTuning();
    plugin.SendMessage("Awake");
    var local = Player.m_localPlayer = new Player();
    var other = new Player();
    local.GetSkills().Levels[(Skills.SkillType)476197535] = 150;
    other.GetSkills().Levels[(Skills.SkillType)476197535] = 150;
    var texts = new Dictionary<string, string>();
    dependency.SetTranslations("English", texts);
    Assert.Equal(capacity, local.GetMaxCarryWeight());
    Assert.Equal(300f, other.GetMaxCarryWeight());
    Assert.Contains(" " + shown + " ", texts["overweightskill_description"]);
    plugin.SendMessage("OnDestroy");
    Assert.Equal(300f, local.GetMaxCarryWeight());
  }
}
