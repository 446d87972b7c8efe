/*
 * Scrolls a renderer material's texture offset by uvAnimationRate per second, starting from
 * uvOffset.
 */
using UnityEngine;

public class ScrollingUVs : MonoBehaviour {
	
	public int materialIndex = 0;
	public bool modifySharedMaterial = false;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public Vector2 uvOffset = new Vector2(0.0f, 0.0f);
	public string textureName = "_MainTex";
	
	private Vector2 currentOffset = Vector2.zero;
	
	// Use this for initialization
	void Start () {
		currentOffset = uvOffset;
	}

	void LateUpdate() {
		currentOffset += uvAnimationRate * Time.deltaTime ;
	
		// Past ±1, each component is wrapped and keeps its sign: 1.25 becomes 0.25 and -1.25
		// becomes -0.25.
		if (currentOffset.x > 1.0f) {
			currentOffset.x %= 1.0f;
		}
		else if (currentOffset.x < -1.0f) {
			currentOffset.x %= -1.0f;
		}
		
		if (currentOffset.y > 1.0f) {
			currentOffset.y %= 1.0f;
		}
		else if (currentOffset.y < -1.0f) {
			currentOffset.y %= -1.0f;
		}
		
		if(renderer.enabled) {			
			Material material;
			// sharedMaterials edits the material shared by every renderer using it; materials
			// gives this renderer its own instance.
			if(modifySharedMaterial) {
				material = renderer.sharedMaterials[materialIndex];
			} else {
				material = renderer.materials[materialIndex];
			}
			material.SetTextureOffset(textureName, currentOffset);
		}
	}
}
