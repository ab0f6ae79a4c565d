using System.Linq;
using LuaInterface;
using UnityEngine;
using Xunit;

// Characters and Spine: emotions, afterimages, shake.
public class CharacterTests
{
    static LuaState NewState()
    {
        EngineHost.Reset();
        var l = new LuaState();
        LuaBinder.Bind(l);
        l.Start();
        return l;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    [Fact]
    public void LuaShowsAnEmotionAboveTheCharacter()
    {
        using (var l = NewState())
        {
            var go = new GameObject("Emotion");
            Child(go, "emotion_base").AddComponent<SpriteRenderer>();
            var face = Child(go, "emotion");
            face.AddComponent<SpriteRenderer>();
            face.transform.localPosition = new Vector3(1, 1, 0);
            l["emotion"] = go.AddComponent<PlayEmotion>();
            go.SetActive(false);
            l["base"] = new Texture2D(64, 32);
            l["face"] = new Texture2D(16, 16);
            l["offset"] = new Vector2(0, 5);

            l.DoString("emotion:SetBase(base, 0.5) emotion:SetEmotion(face, offset, 2)");

            Assert.True(go.activeSelf);
            Assert.Equal(2f, go.transform.localPosition.y);
            Assert.Equal(0.5f, go.transform.Find("emotion_base").localPosition.y);
            Sprite sprite = face.GetComponent<SpriteRenderer>().sprite;
            Assert.Same(l["face"], sprite.texture);
            Assert.Equal(new Vector3(1, 6, 0), face.transform.localPosition);
        }
    }

    [Fact]
    public void AfterimagesSpawnAtTheTargetAndFade()
    {
        EngineHost.Reset();
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        var target = new GameObject("Hero");
        target.transform.position = new Vector3(2, 0, 5);
        var body = target.AddComponent<MeshRenderer>();
        body.bounds = new Bounds(new Vector3(2, 1, 5), new Vector3(2, 2, 0));
        body.sharedMaterial = new Material { mainTexture = new Texture2D(8, 8) };
        var trail = new GameObject("Trail").AddComponent<GhostController>();
        trail.Target = target;
        trail.SourceCamera = camera;
        trail.renderMaterial = new Material();
        trail.interval = 0.5f;
        trail.maxGhost = 2;

        EngineHost.RunUntil(() => Object.FindObjectsOfType<Ghost>().Length == 1, 60);
        Ghost first = Object.FindObjectOfType<Ghost>();
        Assert.Equal("GhostParent", first.transform.parent.name);
        // The quad starts at the bottom-left of the target's bounds, at the target's depth.
        Assert.Equal(new Vector3(1, 0, 5), first.transform.position);
        Assert.NotNull(first.rt);

        EngineHost.RunFrames(20);
        Assert.InRange(first.alpha, 0.5f, 0.9f);
        Assert.Equal(first.alpha, first.GetComponent<MeshRenderer>().material.color.a);

        // Once two ghosts are out, the oldest is reused for the next one and starts bright again.
        EngineHost.RunUntil(() => Object.FindObjectsOfType<Ghost>().Length == 2, 60);
        Ghost second = Object.FindObjectsOfType<Ghost>().Single(g => g != first);
        Assert.NotSame(first.GetComponent<MeshRenderer>().material, second.GetComponent<MeshRenderer>().material);
        float faded = first.alpha;
        EngineHost.RunUntil(() => first.alpha > faded, 60);
        Assert.Equal(2, Object.FindObjectsOfType<Ghost>().Length);
    }

    [Fact]
    public void ShakeMovesATransformAndPutsItBack()
    {
        EngineHost.Reset();
        var parent = new GameObject("Player");
        var model = Child(parent, "Model");
        model.transform.localPosition = new Vector3(1, 2, 3);
        ShakeManager shake = MonoNewSingleton<ShakeManager>.Instance;

        shake.SetShake(model.transform, 0, 0.5f, 4, 0.5f, Vector3.right, (int)ShakeManager.ShakeType.fix);
        EngineHost.RunFrames(10);
        Assert.True(shake.isShaking);
        Transform node = model.transform.parent;
        Assert.Equal("shakeNode", node.name);
        Assert.NotEqual(0f, node.localPosition.x);
        Assert.Equal(0f, node.localPosition.y);
        Assert.Equal(new Vector3(1, 2, 3), model.transform.localPosition);

        EngineHost.RunFrames(30);
        Assert.False(shake.isShaking);
        Assert.Same(parent.transform, model.transform.parent);
        Assert.Equal(new Vector3(1, 2, 3), model.transform.localPosition);
        Assert.Null(GameObject.Find("shakeNode"));

        // After clear, shakes are refused.
        shake.clear();
        shake.SetShake(model.transform, 0, 0.5f, 4, 0.5f, Vector3.right, (int)ShakeManager.ShakeType.fix);
        Assert.False(shake.isShaking);
    }
}
