// Replacement for NGUI 2's interaction: the event listener, checkbox, button tween, grid,
// draggable panel and NGUITools, doing their work at once (no animation).
using AnimationOrTween;
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Forward = 1 }
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

// Checking one under a radioButtonRoot unchecks the others there; each change is sent to eventReceiver.
public class UICheckbox : MonoBehaviour
{
	public bool startsChecked;
	public Transform radioButtonRoot;
	public bool optionCanBeNone;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool? mChecked;

	public bool isChecked
	{
		get { return mChecked ?? startsChecked; }
		set
		{
			if (value == isChecked)
				return;
			mChecked = value;
			if (value && radioButtonRoot != null)
				foreach (UICheckbox other in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
					if (other != this)
						other.isChecked = false;
			if (eventReceiver != null)
				eventReceiver.SendMessage(functionName, value);
		}
	}

	void OnClick()
	{
		if (!isChecked || radioButtonRoot == null || optionCanBeNone)
			isChecked = !isChecked;
	}
}

public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public Direction playDirection = Direction.Forward;
	public GameObject eventReceiver;
	public string callWhenFinished;

	void OnClick()
	{
		if (!enabled)
			return;
		TweenPosition tween = tweenTarget.GetComponent<TweenPosition>();
		tweenTarget.transform.localPosition = playDirection == Direction.Reverse ? tween.from : tween.to;
		eventReceiver.SendMessage(callWhenFinished);
	}
}

// Lays the active children out in a column, cellHeight apart.
public class UIGrid : MonoBehaviour
{
	public float cellHeight;

	public void Reposition()
	{
		int row = 0;
		foreach (Transform child in transform)
			if (child.gameObject.active)
				child.localPosition = new Vector3(0, -cellHeight * row++, 0);
	}
}

public class UIDraggablePanel : MonoBehaviour
{
	Vector3? startPosition;

	void Start()
	{
		startPosition = transform.localPosition;
	}

	public void ResetPosition()
	{
		if (startPosition.HasValue)
			transform.localPosition = startPosition.Value;
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		// NGUI's AddChild also resets the copy's local position, rotation and scale and skips a
		// null parent or prefab. This stub only reparents the copy and copies the layer.
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.layer = parent.layer;
		return go;
	}

	public static void DestroyImmediate(Object obj)
	{
		Object.Destroy(obj);
	}
}
