using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 5: the tween test, turning and moving Sphere1; R reloads it.</summary>
    static void TweensScene()
    {
        GameObject sphere = Kit.Go("Sphere1");
        sphere.AddComponent<MeshRenderer>();
        Kit.Go("Tween Test").AddComponent<TestingRigidbodyCS>();
        Kit.Go("Scene Reset").AddComponent<RCCResetScene>();
    }
}
