using UnityEngine;

/// <summary>
/// On the Loading object: its Renderer is shown while isLoading is true.
/// </summary>
public class LoadingScript : MonoBehaviour {

	public bool isLoading;

	void Update () {
		GetComponent<Renderer>().enabled = isLoading;
	}
}
