// Working replacement for UIToolkit, the sprite UI library the menu is built with: elements are
// kept by their image and touched by the example, not drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIToolkit : MonoBehaviour {
	public readonly List<UIElement> elements = new List<UIElement>();

	// Runs the elements' alpha animations in game time.
	void Update() {
		foreach (UIElement element in elements)
			element.animateAlpha();
	}
}

public struct UIEdgeOffsets {
	public int top, left, bottom, right;

	public UIEdgeOffsets(int offset) : this(offset, offset, offset, offset) {
	}

	public UIEdgeOffsets(int top, int left, int bottom, int right) {
		this.top = top;
		this.left = left;
		this.bottom = bottom;
		this.right = right;
	}
}

public class UIElement {
	public string image;
	public float alpha = 1;
	public bool disabled;
	public Vector3 scale = Vector3.one;
	public Vector3 position;
	public UIEdgeOffsets highlightedTouchOffsets;

	readonly UIToolkit toolkit;
	float alphaFrom, alphaTarget, alphaStart, alphaDuration;
	Func<float, float> alphaEasing;

	protected UIElement(UIToolkit toolkit, string image, int x, int y) {
		this.toolkit = toolkit;
		this.image = image;
		position = new Vector3(x, y, 0);
		toolkit.elements.Add(this);
	}

	public void destroy() {
		toolkit.elements.Remove(this);
	}

	// Positions are pixels from the screen's top left corner, given as fractions of the screen.
	public void positionFromTop(float top, float fromCentre) {
		position = new Vector3(Screen.width * (0.5f + fromCentre), Screen.height * top, 0);
	}

	public void positionFromTopLeft(float top, float left) {
		position = new Vector3(Screen.width * left, Screen.height * top, 0);
	}

	public void positionFromTopRight(float top, float right) {
		position = new Vector3(Screen.width * (1 - right), Screen.height * top, 0);
	}

	public void positionFromBottomLeft(float bottom, float left) {
		position = new Vector3(Screen.width * left, Screen.height * (1 - bottom), 0);
	}

	public void positionFromBottomRight(float bottom, float right) {
		position = new Vector3(Screen.width * (1 - right), Screen.height * (1 - bottom), 0);
	}

	public virtual void touch() {
	}

	// A new fade replaces the running one; a duration of 0 sets the alpha at once.
	internal void fadeAlpha(float duration, float from, float to, Func<float, float> easing) {
		alphaFrom = from;
		alphaTarget = to;
		alphaStart = Time.time;
		alphaDuration = duration;
		alphaEasing = duration > 0 ? easing : null;
		alpha = duration > 0 ? from : to;
	}

	internal void animateAlpha() {
		if (alphaEasing == null)
			return;
		float t = Math.Min((Time.time - alphaStart) / alphaDuration, 1);
		alpha = alphaFrom + (alphaTarget - alphaFrom) * alphaEasing(t);
		if (t >= 1)
			alphaEasing = null;
	}
}

public class UIButton : UIElement {
	public event Action<UIButton> onTouchUpInside;

	protected UIButton(UIToolkit toolkit, string image, int x, int y) : base(toolkit, image, x, y) {
	}

	/// <summary>
	/// highlightedImage is ignored here, so the button keeps one image. In UIToolkit the
	/// highlighted image shows while the button is held.
	/// </summary>
	public static UIButton create(UIToolkit toolkit, string image, string highlightedImage, int x, int y) {
		return new UIButton(toolkit, image, x, y);
	}

	public override void touch() {
		if (!disabled && onTouchUpInside != null)
			onTouchUpInside(this);
	}
}

// Each touch shows the next image, then fires.
public class UIStateButton : UIButton {
	readonly string[] images;
	int state;

	UIStateButton(UIToolkit toolkit, string[] images, int x, int y) : base(toolkit, images[0], x, y) {
		this.images = images;
	}

	/// <summary>
	/// highlightedImages are ignored here, unlike UIToolkit, which shows the current state's
	/// highlighted image while the button is held.
	/// </summary>
	public static UIStateButton create(UIToolkit toolkit, string[] images, string[] highlightedImages, int x, int y) {
		return new UIStateButton(toolkit, images, x, y);
	}

	public override void touch() {
		if (disabled)
			return;
		state = (state + 1) % images.Length;
		image = images[state];
		base.touch();
	}
}

public enum UISliderLayout { Horizontal }

public class UISlider : UIElement {
	public event Action<UISlider, float> onChange;
	public float value;

	UISlider(UIToolkit toolkit, string image, int x, int y) : base(toolkit, image, x, y) {
	}

	/// <summary>
	/// trackImage, layout, knobInset and continuous are ignored, and no track is made. In
	/// UIToolkit, continuous chooses whether onChange fires while the knob is dragged or only on
	/// release.
	/// </summary>
	public static UISlider create(UIToolkit toolkit, string knobImage, string trackImage, int x, int y, UISliderLayout layout, int knobInset, bool continuous) {
		return new UISlider(toolkit, knobImage, x, y);
	}

	// Moving the knob sets the value, from 0 to 1, and fires onChange.
	public void slide(float to) {
		if (disabled)
			return;
		value = Math.Clamp(to, 0, 1);
		if (onChange != null)
			onChange(this, value);
	}
}

public static class UIObjectAnimation {
	public static void alphaTo(UIElement element, float duration, float to, Func<float, float> easing) {
		element.fadeAlpha(duration, element.alpha, to, easing);
	}

	public static void alphaFromTo(UIElement element, float duration, float from, float to, Func<float, float> easing) {
		element.fadeAlpha(duration, from, to, easing);
	}
}

public static class Easing {
	public static class Linear {
		public static float easeIn(float t) {
			return t;
		}

		public static float easeOut(float t) {
			return t;
		}
	}
}
