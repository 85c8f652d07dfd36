// Stand-in for 2D Toolkit (tk2d): UI buttons, sprites and sprite animators, keeping what the game
// set so that the host can show it.
using UnityEngine;

public class tk2dUIItem : Component {
	public event System.Action OnClick, OnUp;

	/// <summary>A press released on the button, as the host's click.</summary>
	public void Pulsar() {
		OnUp?.Invoke();
		OnClick?.Invoke();
	}
}

public class tk2dSprite : Component {
	public string sprite = "";

	public void SetSprite(string nombre) { sprite = nombre; }
}

public class tk2dSpriteAnimator : Component {
	public string clip = "", estado = "stopped";

	public void Play() { estado = "playing"; }
	public void Play(string nombre) { clip = nombre; Play(); }
	public void Pause() { estado = "paused"; }
	public void Resume() { estado = "playing"; }
	public void Stop() { estado = "stopped"; }
}
