using UnityEngine;

// The scene builders and prefabs the host registers with the engine stand-in.
public static class Scenes
{
    public static void RegisterAll()
    {
        EngineHost.RegisterScene("Title", TitleScene.Build);
        EngineHost.RegisterScene("StageSelect", StageSelectScene.Build);
        EngineHost.RegisterScene("Gacha", GachaScene.Build);
        EngineHost.RegisterScene("Battle", BattleScene.Build);
        Kit.RegisterVoxelModels();
        BattleScene.RegisterPrefabs();
    }
}
