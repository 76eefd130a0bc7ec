/*
 * Scrolls the main texture vertically over time to animate water.
 */
using UnityEngine;

public class WaterMovement : MonoBehaviour
{
	public Renderer rend;
	public float scrollSpeed = 0.5f;

	void Start()
	{
		rend = GetComponent<Renderer>();
	}

	void Update()
	{
		// At speed 0.5, the offset reaches 2 after 4 seconds.
		float offset = Time.time * scrollSpeed;
		rend.material.SetTextureOffset ("_MainTex", new Vector2 (0f, offset));
	}
}
