/*
 * Loads both plugins, sets the local player's skill level from the first argument, then prints
 * carry weight and skill description before and after the tuning plugin's OnDestroy.
 */
#:project ../src/OverweightTuning.csproj
#:property PublishAot=false
var dependency = new OverweightSkill();
var plugin = new OverweightTuning();
plugin.SendMessage("Awake");
var player = Player.m_localPlayer = new Player();
player.GetSkills().Levels[(Skills.SkillType)476197535] = float.Parse(args[0]);
Show();
plugin.SendMessage("OnDestroy");
Show();

void Show() {
  var texts = new Dictionary<string, string>();
  dependency.SetTranslations("English", texts);
  Console.WriteLine(player.GetMaxCarryWeight());
  Console.WriteLine(texts["overweightskill_description"]);
}
