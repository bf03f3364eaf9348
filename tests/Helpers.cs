using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The engine stand-in keeps one scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a new, empty scene; the helpers play the engine's and the event system's part.</summary>
public abstract class SceneTest
{
	protected SceneTest() { Engine.Reset(); }

	protected static T Add<T>(string name, params Type[] types) where T : Component
	{
		return new GameObject(name, types).AddComponent<T>();
	}

	protected static void Down(Component c, float x = 0, float y = 0)
	{
		Engine.Send<IPointerDownHandler>(c.gameObject, h => h.OnPointerDown(new PointerEventData { position = new Vector2(x, y) }));
	}

	protected static void Drag(Component c, float x = 0, float y = 0)
	{
		Engine.Send<IDragHandler>(c.gameObject, h => h.OnDrag(new PointerEventData { position = new Vector2(x, y) }));
	}

	protected static void Up(Component c)
	{
		Engine.Send<IPointerUpHandler>(c.gameObject, h => h.OnPointerUp(new PointerEventData()));
	}

	protected static void Key(KeyCode key)
	{
		Engine.Press(key);
		Engine.Frame();
		Engine.Release(key);
		Engine.Frame();
	}
}
