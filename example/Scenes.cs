using UnityEngine;

/// <summary>
/// The scenes the code loads, in build order. Engine scenes are not written: each is built in code
/// with only the objects its scripts touch. "LevelsSelection" and "VehicleSelection" are scenes of
/// the larger game that this code doesn't hold, so they are registered empty.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineHost.AddScene("mainmenu", MainMenuScene.Create);
        EngineHost.AddScene("cutscene", CutsceneScene.Create);
        EngineHost.AddScene("gameplay", GameplayScene.Create);
        EngineHost.AddScene("LevelsSelection", () => { });
        EngineHost.AddScene("VehicleSelection", () => { });
    }
}
