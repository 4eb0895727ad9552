using UnityEngine;

/// <summary>
/// The cutscene: cutsceneController with the scenes of levels 1, 4 and 10, the objectives typed by
/// CutSceneHandler, and the camera that walks through the LS, US, message and CDes triggers.
/// </summary>
public static class CutsceneScene
{
    public static void Create()
    {
        cutsceneController cutscenes = Build.Add<cutsceneController>("cutsceneController");
        cutscenes.scenes = Build.Many(3, i => Build.Go("scene" + new[] { 1, 4, 10 }[i], cutscenes.transform, false));

        Transform canvas = Build.Go("Canvas").transform;
        Build.Btn("skip", canvas, b => cutscenes.skip());

        CutSceneHandler handler = Build.Add<CutSceneHandler>("CutSceneHandler");
        handler.objectives = new[] { "Follow the trail", "Ride to the town", "Find the sheriff" };
        TextTyper typer = Build.Sound("objective", canvas).gameObject.AddComponent<TextTyper>();
        typer.textComp = typer.gameObject.AddComponent<UnityEngine.UI.Text>();
        typer.typeClip = Build.Clip("type");
        handler.showtextTyping = typer;
        Build.Btn("skipObjectives", canvas, b => handler.skip());

        // The camera walks through the triggers; CDes destroys its parent, the rig.
        GameObject rig = Build.Go("cameraRig");
        cutSceneCamera1 camera = Build.Add<cutSceneCamera1>("cutsceneCamera", rig.transform);
        camera.gameObject.AddComponent<BoxCollider>();
        camera.p = Build.Go("afterCamera", null, false);

        Build.Trigger("LS", "LS");
        Build.Trigger("US", "US");
        GameObject message = Build.Trigger("message", "message");
        message.AddComponent<MessageBox>().messageToTrigger = "Someone is watching";
        message.AddComponent<AudioSource>().clip = Build.Clip("message");
        message.GetComponent<AudioSource>().playOnAwake = false;
        Build.Trigger("CDes", "CDes");

        // CDes calls GameController.instance.ShowFadeInOutPanel(). The controller is disabled so
        // its Start (the gameplay setup) never runs here; Awake still sets instance.
        GameController game = Build.Add<GameController>("GameController");
        game.enabled = false;
        game.fadeInOutPanel = Build.Go("fadeInOutPanel", null, false);
    }
}
