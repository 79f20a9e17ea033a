/*
 * Builds joysticks by hand and drives them with pointer events, checking the background's
 * visibility and position and the Direction each event gives. The assembly attribute turns off
 * parallel test runs for the whole assembly, since Engine and other static state are shared
 * between tests.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JoystickTests
{
    /// <summary>
    /// Each stick gets a 100 × 100 background as a child. Settings such as MoveThreshold are
    /// changed before the first Engine.Frame.
    /// </summary>
    static T Stick<T>() where T : Joystick
    {
        var stick = new GameObject("stick", typeof(RectTransform)).AddComponent<T>();
        stick.background = (RectTransform)new GameObject("background", typeof(RectTransform)).transform;
        stick.background.sizeDelta = new Vector2(100, 100);
        stick.background.SetParent(stick.transform);
        return stick;
    }

    static PointerEventData At(float x, float y) => new PointerEventData { position = new Vector2(x, y) };

    [Fact]
    public void FloatingShowsAtTheTouchGivesTheDragAndHidesOnRelease()
    {
        var stick = Stick<FloatingJoystick>();
        Engine.Frame();
        Assert.False(stick.background.gameObject.activeSelf);

        stick.OnPointerDown(At(300, 200));
        Assert.True(stick.background.gameObject.activeSelf);
        Assert.Equal(new Vector2(300, 200), stick.background.anchoredPosition);

        // 25 pixels up from the touch, over the 50-pixel half-width, gives 0.5. The later
        // 200-pixel drag is capped at a length of 1.
        stick.OnDrag(At(300, 225));
        Assert.Equal(new Vector2(0, 0.5f), stick.Direction);
        stick.OnDrag(At(100, 200));
        Assert.Equal(new Vector2(-1, 0), stick.Direction);

        stick.OnPointerUp(At(100, 200));
        Assert.False(stick.background.gameObject.activeSelf);
        Assert.Equal(Vector2.zero, stick.Direction);
    }

    [Fact]
    public void DynamicDragsItsBackgroundPastTheThreshold()
    {
        var stick = Stick<DynamicJoystick>();
        // The -1 set here reads back as 1 after the drags.
        stick.MoveThreshold = -1;
        Engine.Frame();
        stick.OnPointerDown(At(500, 500));

        // A 40-pixel drag is 0.8 of the radius, inside the threshold, so the background stays. A
        // drag to 700 pulls it to 700 − 50 = 650.
        stick.OnDrag(At(540, 500));
        Assert.Equal(new Vector2(500, 500), stick.background.anchoredPosition);

        stick.OnDrag(At(700, 500));
        Assert.Equal(new Vector2(650, 500), stick.background.anchoredPosition);
        Assert.Equal(new Vector2(1, 0), stick.Direction);
        Assert.Equal(1f, stick.MoveThreshold);
    }

    [Fact]
    public void ExampleMovesARigidbodyWithTheStick()
    {
        var stick = Stick<VariableJoystick>();
        var player = new GameObject("player").AddComponent<JoystickPlayerExample>();
        player.rb = player.gameObject.AddComponent<Rigidbody>();
        player.variableJoystick = stick;
        player.speed = 10;
        // A touch 50 pixels up gives a direction of (0,1), which moves the player along z.
        stick.OnPointerDown(At(0, 50));

        Engine.Frame();
        Engine.Frame();

        // Two pushes of 10 × 0.02 = 0.2 give a velocity of 0.4. Because the stub body moves by its
        // velocity each frame, the position is 0.2 × 0.02 + 0.4 × 0.02 = 0.012.
        Assert.Equal(new Vector3(0, 0, 0.4f), player.rb.velocity);
        Assert.Equal(new Vector3(0, 0, 0.012f), player.transform.position);
    }
}
