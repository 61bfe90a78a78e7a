using System.IO;
using GSSInApps;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game, builds its scene under an inactive root as a scene file would hold
// it, wires the fields, then wakes the root and runs the frames as Unity would.
public abstract class SceneTest
{
    protected GameObject scene;

    protected SceneTest()
    {
        UnityHost.Reset();
        GSSInAppPurchases.approve = false;
        GSSInAppPurchases.owned.Clear();
        scene = new GameObject("scene");
        scene.SetActive(false);
    }

    protected GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.SetParent((parent ?? scene).transform);
        return g;
    }

    protected static void Run(int frames, float deltaTime)
    {
        for (int i = 0; i < frames; i++)
        {
            UnityHost.Frame(deltaTime);
        }
    }

    protected static string Logged(System.Action action)
    {
        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        return log.ToString();
    }
}
