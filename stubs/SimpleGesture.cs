// Replacement of the Simple Gesture asset: recognises a flick in the pointer's stroke (a press, a drag mostly along one
// axis, a release) and calls the handlers of its direction. Registrations live on an object of the scene that made them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SimpleGesture : MonoBehaviour
{
    private const float MinimumLength = 50f;
    private static SimpleGesture _current;
    private readonly List<Action> _up = new List<Action>();
    private readonly List<Action> _down = new List<Action>();
    private readonly List<Action> _left = new List<Action>();
    private readonly List<Action> _right = new List<Action>();

    public static void On4AxisFlickSwipeUp(Action handler)
    {
        Current()._up.Add(handler);
    }

    public static void On4AxisFlickSwipeDown(Action handler)
    {
        Current()._down.Add(handler);
    }

    public static void On4AxisFlickSwipeLeft(Action handler)
    {
        Current()._left.Add(handler);
    }

    public static void On4AxisFlickSwipeRight(Action handler)
    {
        Current()._right.Add(handler);
    }

    private static SimpleGesture Current()
    {
        if (_current == null || !Engine.Objects.Contains(_current.gameObject))
        {
            _current = new GameObject("SimpleGesture").AddComponent<SimpleGesture>();
        }
        return _current;
    }

    private void Update()
    {
        if (Input.Pointer.Count < 2) return;
        var dx = Input.Pointer.Last().x - Input.Pointer[0].x;
        var dy = Input.Pointer.Last().y - Input.Pointer[0].y;
        var along = Math.Max(Math.Abs(dx), Math.Abs(dy));
        var across = Math.Min(Math.Abs(dx), Math.Abs(dy));
        if (along < MinimumLength || across * 2 > along) return;

        var handlers = Math.Abs(dx) > Math.Abs(dy)
            ? (dx > 0 ? _right : _left)
            : (dy > 0 ? _up : _down);
        foreach (var handler in handlers.ToList()) handler();
    }
}
