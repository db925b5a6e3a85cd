using UnityEngine;

// The title scene: its controller, the camera on the castle, the logo, the start button and the transition.
public static class TitleScene
{
    public static void Build()
    {
        TitleController controller = Kit.Add<TitleController>(Kit.Make("TitleController"));

        // The controller puts the title castle at the origin; the camera looks at it.
        GameObject cameraObject = Kit.Make("TitleCamera");
        cameraObject.transform.position = new Vector3(0f, 5f, -14f);
        cameraObject.transform.LookAt(new Vector3(0f, 3f, 0f));
        Kit.Add<Camera>(cameraObject);

        GameObject canvas = Kit.MakeUI("Canvas");
        Kit.MakeImage("TitleLogo", canvas);
        Kit.MakeButton("StartButton", canvas, controller.OnClickStartButton, "START");
        Kit.MakeTransition(canvas);
    }
}
