// Does the host's part, as the mod loader and the game would.
#:project src/PoorlyTranslatedGungeon.csproj
#:property PublishAot=false

new PoorlyTranslatedGungeon.Plugin().Awake();
new GameManager().Awake();
UnityEngine.MonoBehaviour.NextFrame();
foreach (var table in StringTableManager.Tables)
{
    Console.WriteLine(table?.text);
}
