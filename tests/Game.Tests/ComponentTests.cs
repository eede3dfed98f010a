using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The engine-hosted components of the first commit, each made as a scene makes it (TestHost.Host) and run by
/// frames of the engine stand-in.
/// </summary>
public class ComponentTests
{
    /// <summary>
    /// Each frame hands dt to EngineLoop.Frame. With the default 0.25 s, four frames make one
    /// second of game time, so Frames(3) reaches 0.75 s.
    /// </summary>
    static void Frames(int count, float dt = 0.25f)
    {
        for (int i = 0; i < count; i++) EngineLoop.Frame(dt);
    }

    /// <summary>
    /// Compares by the distance between the vectors, with a 1e-3 tolerance, because vectors built
    /// from rotations pick up float error. The message shows both vectors when it fails.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3f, "expected " + expected + ", got " + actual);
    }

    /// <summary>
    /// The pivot sits at the centre and the rect covers the whole texture, so the sprite measures
    /// width by height. The 200 by 100 sprite below supplies the 2:1 aspect the cropper test
    /// expects.
    /// </summary>
    static Sprite NewSprite(string name, int width = 4, int height = 4)
    {
        Sprite s = Sprite.Create(new Texture2D(width, height), new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }

    #region Destroying
    [Fact]
    public void DestroyOnTime_RemovesItsObjectAfterTheDelayFromStart()
    {
        TestHost.Reset();
        var c = TestHost.Host<DestroyOnTime>(d => d.m_Time = 0.5f);
        Frames(2); // Start at 0.25: due at 0.75
        Assert.True(c.gameObject != null);
        // The third frame brings time to 0.75 s, the due time, so the object is gone after it. If
        // the 0.5 s delay were counted from time 0, the object would already have gone at 0.5 s
        // and the check above would fail.
        Frames(1);
        Assert.True(c.gameObject == null);
    }

    [Fact]
    public void DestroyOnNoChild_RemovesItsObjectOnceTheLastChildIsGone()
    {
        TestHost.Reset();
        var c = TestHost.Host<DestroyOnNoChild>();
        var child = new GameObject("child");
        child.transform.SetParent(c.transform);
        // Three frames with the child still attached show that the component keeps its object
        // while any child remains.
        Frames(3);
        Assert.True(c != null);
        Object.Destroy(child);
        // Two frames run after the child is destroyed. They leave room for the child's removal and
        // then for the component's reaction to having no child.
        Frames(2);
        Assert.True(child == null && c.gameObject == null);
    }

    [Fact]
    public void DestroyCallback_DestroysAtTheEndOfTheFrameOrAtOnce()
    {
        TestHost.Reset();
        var later = TestHost.Host<DestroyCallback>();
        var now = TestHost.Host<DestroyCallback>();
        // DestroyThis defers the destruction, so the object survives until the frame ends.
        // DestroyThisImmediate removes the object before the next line runs.
        later.DestroyThis();
        now.DestroyThisImmediate();
        Assert.True(later.gameObject != null);
        // Comparing with null uses the engine's overloaded equality, which holds for a destroyed
        // object even though the reference is still held.
        Assert.True(now == null);
        Frames(1);
        Assert.True(later == null);
    }
    #endregion

    #region Pinned transforms
    [Fact]
    public void FixedRotation_KeepsTheWorldRotationWhileTheParentTurns()
    {
        TestHost.Reset();
        var parent = new GameObject("parent").transform;
        // The object is hosted under parent, so turning the parent would turn it too unless the
        // component counters that.
        var c = TestHost.Host<FixedRotation>(f => f.m_Rotation = new Vector3(0, 0, 30), parent);
        parent.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
        Frames(1);
        // Both rotations are compared by where they send the x axis, so two quaternions of
        // opposite sign that describe the same rotation still match.
        Near(Quaternion.Euler(new Vector3(0, 0, 30)) * new Vector3(1, 0, 0), c.transform.rotation * new Vector3(1, 0, 0));
        // With per-frame updates off, the last applied local rotation of 30 − 90 = −60° stays put.
        // Under an identity parent that −60° becomes the world rotation checked below.
        c.m_UpdateEveryFrame = false;
        parent.rotation = Quaternion.identity;
        Frames(1);
        Near(Quaternion.Euler(new Vector3(0, 0, -60)) * new Vector3(1, 0, 0), c.transform.rotation * new Vector3(1, 0, 0));
    }

    [Fact]
    public void FixedPosition_KeepsTheWorldPositionWhileTheParentMoves()
    {
        TestHost.Reset();
        var parent = new GameObject("parent").transform;
        var c = TestHost.Host<FixedPosition>(f => f.m_WorldPosition = new Vector3(1, 2, 3), parent);
        parent.position = new Vector3(10, 10, 0);
        Frames(1);
        Near(new Vector3(1, 2, 3), c.transform.position);
    }

    [Fact]
    public void FixedPosY_PinsOnlyTheWorldHeight()
    {
        TestHost.Reset();
        var parent = new GameObject("parent").transform;
        var c = TestHost.Host<FixedPosY>(f => f.m_PosY = 5, parent);
        // Only the height is pinned: x and z follow the parent's 7 and 2, while the parent's 100
        // is replaced by 5.
        parent.position = new Vector3(7, 100, 2);
        Frames(1);
        Near(new Vector3(7, 5, 2), c.transform.position);
    }

    [Fact]
    public void FixedCameraAspect_SetsTheCameraAspect()
    {
        TestHost.Reset();
        // The third argument adds a Camera beside the component. One frame must be enough for the
        // component to set that camera's aspect to 0.5.
        var c = TestHost.Host<FixedCameraAspect>(f => f.m_Aspect = 0.5f, null, typeof(Camera));
        Frames(1);
        Assert.Equal(0.5f, c.GetComponent<Camera>().aspect);
    }

    [Theory]
    [InlineData(90f, 80f)] // the ball's edge past the radius 100: pulled back to 100 - 20
    [InlineData(70f, 70f)] // inside: left alone
    public void FixedBallInCircle_ClampsTheOffsetToTheRadiusLessTheBall(float offset, float expected)
    {
        TestHost.Reset();
        var c = TestHost.Host<FixedBallInCircle>(f => { f.m_Center = new Vector3(10, 0, 0); f.m_Radius = 100; f.m_BallRadius = 20; });
        // x equals the centre's 10, so the offset lies along y alone. At 90 the ball's edge
        // reaches 90 + 20 = 110, past the radius of 100, so the ball is pulled back to 100 − 20 =
        // 80. At 70 the edge reaches 90, which is inside.
        c.transform.localPosition = new Vector3(10, offset, 0);
        Frames(1);
        Near(new Vector3(10, expected, 0), c.transform.localPosition);
    }

    [Fact]
    public void MatchRectTransform_CopiesTheTargetsOffsetsOnlyWhenItChanged()
    {
        TestHost.Reset();
        var target = new GameObject("target", typeof(RectTransform)).GetComponent<RectTransform>();
        var c = TestHost.Host<MatchRectTransform>(m => m.m_Target = target, null, typeof(RectTransform));
        var rt = c.GetComponent<RectTransform>();
        target.offsetMin = new Vector2(-10, -20);
        target.offsetMax = new Vector2(30, 40);
        Frames(1);
        Assert.Equal(new Vector2(-10, -20), rt.offsetMin);
        Assert.Equal(new Vector2(30, 40), rt.offsetMax);
        // Clearing hasChanged and then editing rt by hand checks that the next frame leaves rt
        // alone. This shows the copy runs only when the target's flag is set, not on every frame.
        target.hasChanged = false;
        rt.offsetMin = new Vector2(0, 0);
        Frames(1);
        Assert.Equal(new Vector2(0, 0), rt.offsetMin);
    }

    [Theory]
    [InlineData(true, false, 100f, 50f)] // width follows height from the Image's sprite
    [InlineData(false, true, 80f, 40f)]  // height follows width from the RawImage's texture
    public void ImageSizeCropper_KeepsTheTextureAspectOnOneAxis(bool horizontal, bool raw, float width, float height)
    {
        TestHost.Reset();
        var c = TestHost.Host<ImageSizeCropper>(i => i.m_Horizontal = horizontal, null, raw ? typeof(RawImage) : typeof(Image));
        // RawImage gets its aspect from its texture and Image from its sprite. Both sources are
        // 200 by 100, so the two cases share the 2:1 aspect.
        if (raw) c.GetComponent<RawImage>().texture = new Texture2D(200, 100);
        else c.GetComponent<Image>().sprite = NewSprite("s", 200, 100);
        var rt = c.GetComponent<RectTransform>();
        // The size starts at 80 by 50. In the horizontal case the height of 50 is kept and the
        // width becomes 50 × 2 = 100. In the vertical case the width of 80 is kept and the height
        // becomes 80 / 2 = 40.
        rt.sizeDelta = new Vector2(80, 50);
        Frames(1);
        Assert.Equal(width, rt.rect.width);
        Assert.Equal(height, rt.rect.height);
    }
    #endregion

    #region UI
    [Fact]
    public void Gradient_ColoursTheMeshFromBottomToTop()
    {
        TestHost.Reset();
        var g = TestHost.Host<Gradient>();
        var v = new UIVertex();
        var vh = new VertexHelper();
        foreach (float y in new[] { 50f, 0f, -50f }) vh.AddVert(new UIVertex { position = new Vector3(0, y, 0) });
        g.ModifyMesh(vh);
        // Vertex 0, at y 50, is the highest and comes out white. Vertex 1, at y 0, sits half way
        // up the −50 to 50 range and gets 127, half of 255.
        vh.PopulateUIVertex(ref v, 0); // top
        Assert.Equal("RGBA(255, 255, 255, 255)", v.color.ToString());
        vh.PopulateUIVertex(ref v, 1);
        Assert.Equal("RGBA(127, 127, 127, 255)", v.color.ToString());

        g.enabled = false; // an inactive effect leaves the colours
        // Vertex 1 is overwritten with a default vertex first, so that any colour the disabled
        // effect wrote would show up in the check.
        vh.SetUIVertex(new UIVertex(), 1);
        g.ModifyMesh(vh);
        vh.PopulateUIVertex(ref v, 1);
        Assert.Equal("RGBA(0, 0, 0, 0)", v.color.ToString());
    }

    [Theory]
    [InlineData(1280, 960, 0f, 1)]    // 4:3 is below 1.77: match width, tell the settings 0.1 s later
    [InlineData(1920, 1080, 0.5f, 0)] // 16:9: left as the scene set it
    public void FixedResolutionAspect_MatchesWidthOnNarrowScreens(int width, int height, float match, int calls)
    {
        TestHost.Reset();
        Screen.width = width;
        Screen.height = height;
        int called = 0;
        GameSettings.Inst.OnHandStatusChanged = () => called++;
        try
        {
            // The setup action presets the match to 0.5. The 16:9 case therefore proves that the
            // component leaves the value as it found it. The 4:3 case proves that 0 is set during
            // hosting, before any frame has run.
            var c = TestHost.Host<FixedResolutionAspect>(f => f.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.5f, null, typeof(CanvasScaler));
            Assert.Equal(match, c.GetComponent<CanvasScaler>().matchWidthOrHeight);
            // Two frames of 0.05 s each are run. After the first (0.05 s) the callback must not
            // have run yet. After the second (0.1 s) it has run once for 4:3 (1.33) and never for
            // 16:9 (1920 / 1080 = 1.78).
            Frames(1, 0.05f);
            Assert.Equal(0, called);
            Frames(1, 0.05f);
            Assert.Equal(calls, called);
        }
        finally
        {
            // GameSettings.Inst is static, so the callback is cleared here to keep later tests
            // from counting into this closure.
            GameSettings.Inst.OnHandStatusChanged = null;
        }
    }

    [Fact]
    public void EventTriggerListener_SharesOneListenerAndForwardsEachPointerEvent()
    {
        TestHost.Reset();
        var go = new GameObject("button");
        var seen = new List<string>();
        EventTriggerListener listener = EventTriggerListener.Get(go);
        // Get returns the same listener for the same object, so calling Get again does not add
        // another listener.
        Assert.Same(listener, EventTriggerListener.Get(go));
        listener.onClick = () => seen.Add("click");
        listener.OnClickEvent = new UnityEngine.Events.UnityEvent();
        listener.OnClickEvent.AddListener(() => seen.Add("event"));
        listener.onDown = () => seen.Add("down");
        listener.onUp = () => seen.Add("up");
        listener.onEnter = () => seen.Add("enter");
        listener.onExit = () => seen.Add("exit");
        var data = new UnityEngine.EventSystems.PointerEventData();
        listener.OnPointerEnter(data);
        listener.OnPointerDown(data);
        listener.OnPointerUp(data);
        listener.OnPointerClick(data);
        listener.OnPointerExit(data);
        // A click fires onClick before OnClickEvent. Each other pointer call triggers only its own
        // handler, in the order the calls are made.
        Assert.Equal(new[] { "enter", "down", "up", "click", "event", "exit" }, seen);
    }

    [Fact]
    public void InputPointer_FollowsTheLeftMouseButton()
    {
        TestHost.Reset();
        Input.mousePosition = new Vector3(3, 4, 0);
        Input.SetMouseButton(0, true);
        Assert.Equal(new Vector2(3, 4), InputPointer.position);
        // down holds only in the frame the button goes down. After one frame pressing stays true
        // and down clears, while up turns true as soon as the button is released, with no frame
        // needed.
        Assert.True(InputPointer.down && InputPointer.pressing && !InputPointer.up);
        Frames(1);
        Assert.True(!InputPointer.down && InputPointer.pressing);
        Input.SetMouseButton(0, false);
        Assert.True(InputPointer.up && !InputPointer.pressing);
    }

    [Fact]
    public void InputPointer_FollowsTheFirstTouchOnAMobilePlatform()
    {
        TestHost.Reset();
        Application.isMobilePlatform = true;
        Input.SetMouseButton(0, true);
        // On a mobile platform only the first touch counts. The held mouse button is ignored, and
        // so is the second touch, even though that touch has ended.
        Input.touches = new[] { new Touch { position = new Vector2(7, 8), phase = TouchPhase.Began }, new Touch { position = new Vector2(1, 1), phase = TouchPhase.Ended } };
        Assert.Equal(new Vector2(7, 8), InputPointer.position);
        Assert.True(InputPointer.down && InputPointer.pressing && !InputPointer.up);
        Frames(1);
        Assert.True(!InputPointer.down && InputPointer.pressing);
        Input.touches = new[] { new Touch { position = new Vector2(7, 9), phase = TouchPhase.Ended } };
        // When the first touch ends, up is reported and pressing and down clear. Once no touch is
        // left, the pointer falls back to the mouse button that is still held.
        Assert.True(InputPointer.up && !InputPointer.pressing && !InputPointer.down);
        Input.touches = new Touch[0]; // no touch: the mouse again
        Assert.True(InputPointer.pressing);
    }
    #endregion

    #region Resources
    [Fact]
    public void DynamicResources_ServesTheBundleFirstAndFillsThePrefabMapAsItLoads()
    {
        TestHost.Reset();
        Sprite initial = NewSprite("initial"), icon = NewSprite("icon");
        var prefab = new GameObject("Button");
        prefab.AddComponent<BoxFlyEvent>();
        AssetBundle bundle = AssetBundle.Create(new Dictionary<string, Object>
        {
            { "Assets/UI/icon.png", icon },
            { "Assets/UI/Button.prefab", prefab },
            { "Assets/Tables/Notes.json", new TextAsset("from bundle") },
        });
        // The three names take different forms. The sprite's name is relative and keeps its
        // extension, the text asset's is relative without one, and the prefab's is the full bundle
        // key. All three must resolve to the bundle entries above.
        var sprite = new DynamicSprite { m_Name = "UI/icon.png", m_Initial = initial };
        var button = new DynamicPrefab { m_Name = "Assets/UI/Button.prefab" };
        var notes = new DynamicTextAsset { m_Name = "Tables/Notes" };
        // Before Initialize, the sprite gives its m_Initial fallback and the text asset counts as
        // null.
        Assert.Same(initial, sprite.sprite);
        Assert.True(DynamicTextAsset.IsNull(notes));
        try
        {
            // The hosted component serves only to run the coroutine. Started this way, the
            // coroutine runs at once up to its first yield, which is already enough for the sprite
            // and the text asset. The prefab only arrives after frames run.
            TestHost.Host<BoxFlyEvent>().StartCoroutine(DynamicResources.Initialize(bundle));
            Assert.Same(icon, sprite.sprite);
            Assert.Equal("from bundle", notes.text);
            Assert.Null(button.gameObject); // the prefab's request is not done yet
            Frames(2);
            Assert.Same(prefab, button.gameObject);
            Assert.NotNull(button.As<BoxFlyEvent>());
        }
        finally
        {
            DynamicResources.UnInitialize();
        }
        // UnInitialize empties the prefab map, and afterwards the sprite falls back to m_Initial
        // again.
        Assert.Empty(DynamicResources.m_PrefabDis);
        Assert.Same(initial, sprite.sprite);
    }

    [Fact]
    public void DynamicResources_FallsBackWhenTheBundleMisses()
    {
        TestHost.Reset();
        Sprite initial = NewSprite("initial");
        var prefab = new GameObject("initial prefab");
        // Here Initialize is advanced by hand with a single MoveNext, without any host component.
        // The bundle holds none of the names looked up below, so every lookup must fall back.
        DynamicResources.Initialize(AssetBundle.Create(new Dictionary<string, Object> { { "assets/other.txt", new TextAsset("x") } })).MoveNext();
        try
        {
            // SkinTable can only be found through Resources. Load finds it by default and returns
            // null when its second argument turns that fallback off.
            Assert.NotNull(DynamicResources.Load<TextAsset>("Tables/SkinTable"));   // Resources
            Assert.Null(DynamicResources.Load<TextAsset>("Tables/SkinTable", false)); // no Resources asked
            Assert.NotNull(DynamicResources.Load("Tables/SkinTable", typeof(TextAsset)));
            // An unknown name gives null instead of throwing, whereas reading the text of a
            // DynamicTextAsset that has no asset throws.
            Assert.Null(DynamicResources.Load("Tables/None"));
            Assert.Same(initial, new DynamicSprite { m_Name = "icon", m_Initial = initial }.sprite);
            Assert.Same(prefab, new DynamicPrefab { m_Name = "x.prefab", m_Initial = prefab }.gameObject);
            Assert.Null(new DynamicPrefab { m_Name = "x.prefab" }.As<BoxFlyEvent>());
            // IsNull reports true for SkinTable, even though Load above finds it through
            // Resources.
            Assert.True(DynamicTextAsset.IsNull(new DynamicTextAsset { m_Name = "Tables/SkinTable" }));
            Assert.Throws<NullReferenceException>(() => new DynamicTextAsset { m_Name = "none" }.text);
        }
        finally
        {
            DynamicResources.UnInitialize();
        }
    }

    [Fact]
    public void DynamicFont_ReplacesTheTwoNamedFontsOnly()
    {
        TestHost.Reset();
        Font bold = new Font("Bold"), narrow = new Font("Narrow"), other = new Font("Other");
        TestHost.Host<DynamicFont>(f => { f.m_Replace_Bold = bold; f.m_Replace_Narrow = narrow; });
        var text = new GameObject("text").AddComponent<Text>();
        foreach (var (font, expected) in new[] { ("Replace_Bold", bold), ("Replace_Narrow", narrow), ("Other", other) })
        {
            // Only fonts named Replace_Bold and Replace_Narrow are swapped for the assigned
            // replacements. A font with any other name is kept as the very same object.
            text.font = font == "Other" ? other : new Font(font);
            DynamicFont.Inst.ReplaceFont(text);
            Assert.Same(expected, text.font);
        }
    }

    [Theory]
    [InlineData(typeof(DynamicFont))]
    [InlineData(typeof(GetGPS))]
    [InlineData(typeof(LocalStorageManager))]
    [InlineData(typeof(ErrorLogger))]
    public void Singleton_TheFirstInstanceSurvivesScenesAndLaterOnesAreDestroyed(Type type)
    {
        TestHost.Reset();
        // Next is registered with an empty setup, so the load triggers nothing beyond the scene
        // change.
        SceneManager.Register("Next", () => { });
        Component first = new GameObject("first").AddComponent(type);
        Component second = new GameObject("second").AddComponent(type);
        SceneManager.LoadScene("Next");
        Frames(1);
        Assert.True(first != null && second == null);
        // After one frame the first instance survives and the second is gone, and Inst points at
        // the first. Each tested type must therefore expose a public static field named Inst.
        Assert.Same(first, type.GetField("Inst").GetValue(null));
    }
    #endregion

    #region Logging
    [Theory]
    [InlineData(Debugger.Level.NORMAL, "Log Warning Error")]
    [InlineData(Debugger.Level.ERROR, "Error")]
    public void Debugger_ShowsTheMessagesAtOrAboveItsLevel(Debugger.Level level, string shown)
    {
        TestHost.Reset();
        var seen = new List<string>();
        // Records every log as type:message. The expected list below rebuilds entries of the same
        // form from the level names.
        Application.logMessageReceived += (message, stack, type) => seen.Add(type + ":" + message);
        Debugger.DebugLevel = level;
        try
        {
            Debugger.Log("a");
            Debugger.LogWarning("b");
            Debugger.LogError("c");
        }
        finally
        {
            Debugger.DebugLevel = Debugger.Level.NORMAL;
        }
        var expected = new List<string>();
        // Maps each level name to the message logged at that level. For example, NORMAL gives
        // Log:a, Warning:b and Error:c, while ERROR gives only Error:c.
        foreach (string t in shown.Split(' ')) expected.Add(t + ":" + (t == "Log" ? "a" : t == "Warning" ? "b" : "c"));
        Assert.Equal(expected, seen);
    }

    [Fact]
    public void BoxFlyEvent_RunsTheCallbackAtTheAnimationsEnd()
    {
        TestHost.Reset();
        var c = TestHost.Host<BoxFlyEvent>();
        c.PlayEnd(); // nothing set: nothing happens
        int ended = 0;
        // InitEvent stores the callback, and each PlayEnd after that runs it once.
        c.InitEvent(() => ended++);
        c.PlayEnd();
        Assert.Equal(1, ended);
    }
    #endregion
}
